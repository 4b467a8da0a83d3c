// Starts the game afresh for each test: no saved prefs, no signed-in player, the example's scenes.
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class TestGame
{
	public static void Reset(string scene = null)
	{
		Host.Reset();
		foreach (var name in new[] { "UNITY_PREFS_FILE", "GPG_PLAYER_ID", "GPG_PLAYER_NAME", "GCM_REGISTRATION_ID", "GCM_MESSAGE", "DEVICE_EMAIL" })
			Environment.SetEnvironmentVariable(name, null);
		// No web server unless the test starts one: the game's requests are refused on this machine.
		Environment.SetEnvironmentVariable("UNITY_WWW_HOST", "127.0.0.1:1");
		PlayerPrefs.Reload();
		PlayerPrefs.DeleteAll();
		PlayGameServices.Forget();
		Scenes.Register();
		GameConstants.MyProfileImg = null;
		GameConstants.hasLevelUp = false;
		GameConstants.isURLOpened = false;
		GoogleCloudMessaging.Forget();
		// A new launch: the sound manager of the last one is gone.
		typeof(SoundManager).GetField("INSTANCE", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
		Application.openedURLs.Clear();
		if (scene != null) Host.StartScene(scene);
	}

	/// <summary>Runs the game for the given seconds of real time.</summary>
	public static void Run(float seconds) { Host.Run(seconds, Program.FrameTime); }

	/// <summary>Runs frames until the condition holds, for at most the given seconds of real time.</summary>
	public static bool RunUntil(Func<bool> condition, float seconds = 10f)
	{
		var clock = System.Diagnostics.Stopwatch.StartNew();
		while (clock.Elapsed.TotalSeconds < seconds)
		{
			if (condition()) return true;
			Host.Frame(Program.FrameTime);
			Thread.Sleep(2);
		}
		return condition();
	}

	public static T Find<T>(string objectName) where T : Component { return GameObject.Find(objectName).GetComponent<T>(); }

	/// <summary>How many of the script's coroutines are in one of the named methods now.</summary>
	public static int Running(MonoBehaviour script, params string[] methods)
	{
		var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
		int count = 0;
		foreach (var co in (System.Collections.IEnumerable)typeof(MonoBehaviour).GetField("coroutines", flags).GetValue(script))
		{
			var stack = (System.Collections.IEnumerable)co.GetType().GetField("stack", flags).GetValue(co);
			bool done = (bool)co.GetType().GetField("done", flags).GetValue(co);
			foreach (var routine in stack)
				if (!done && Array.Exists(methods, m => routine.GetType().Name.StartsWith("<" + m + ">"))) count++;
		}
		return count;
	}

	/// <summary>What the game prints while the action runs.</summary>
	public static string Output(Action action)
	{
		var old = Console.Out;
		var text = new StringWriter();
		Console.SetOut(text);
		try { action(); }
		finally { Console.SetOut(old); }
		return text.ToString();
	}
}

/// <summary>A test with a web back-ends' replacement of its own, in a fresh folder.</summary>
public abstract class WithBackend : IDisposable
{
	protected readonly WebBackend backend = new WebBackend(Path.Combine(Path.GetTempPath(), "backend-test-" + Guid.NewGuid().ToString("N")));

	public void Dispose() { backend.Dispose(); Directory.Delete(backend.folder, true); }
}
