// The start: loads the Intro scene and plays the engine's part, running frames in real time (30 a
// second) and taking one command a line from standard input at a frame (see the README): click,
// tap, key, type, wait, screen, pause, resume, quit.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// One thirtieth of a second: both the deltaTime given to every frame and the pace the loop
	/// keeps against the wall clock.
	/// </summary>
	public const float FrameTime = 1f / 30f;

	public static void Main(string[] args)
	{
		// Invariant culture on this thread and on every new one, so numbers parse and print with a
		// dot whatever the machine's locale, in the scripts as well as in the wait command.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		if (Environment.GetEnvironmentVariable("UNITY_PREFS_FILE") == null)
			Environment.SetEnvironmentVariable("UNITY_PREFS_FILE", "playerprefs.json");
		string folder = Environment.GetEnvironmentVariable("BACKEND_DIR") ?? "backend-data";
		// Back-end-only mode: the second argument, else 0, goes to WebBackend, and the thread then
		// sleeps forever, so the game below never starts.
		if (args.Length > 0 && args[0] == "backend")
		{
			var alone = new WebBackend(folder, args.Length > 1 ? int.Parse(args[1]) : 0);
			Console.WriteLine("Web back-ends on " + alone.address + ", folder " + alone.folder);
			Thread.Sleep(Timeout.Infinite);
		}
		if (Environment.GetEnvironmentVariable("BACKEND") == "off" && string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITY_WWW_HOST")))
		{
			// No web back-ends: every request is refused on this machine, as offline.
			Environment.SetEnvironmentVariable("UNITY_WWW_HOST", "127.0.0.1:1");
		}
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITY_WWW_HOST")))
		{
			var backend = new WebBackend(folder);
			Environment.SetEnvironmentVariable("UNITY_WWW_HOST", backend.address);
			Console.WriteLine("[WebBackend] on " + backend.address + ", folder " + backend.folder);
		}
		Scenes.Register();
		Host.StartScene("Intro");
		// Lines are read on a background thread so the frame loop never blocks on the console;
		// CompleteAdding at end of input lets the loop end once every queued line has been taken.
		var commands = new BlockingCollection<string>();
		new Thread(() =>
		{
			string read;
			while ((read = Console.ReadLine()) != null) commands.Add(read);
			commands.CompleteAdding();
		}) { IsBackground = true }.Start();
		var clock = Stopwatch.StartNew();
		double waitUntil = 0;
		for (long frame = 1; !Host.quit; frame++)
		{
			string command = null;
			// During a wait no line is taken, but frames keep running; at most one line is
			// consumed per frame.
			if (clock.Elapsed.TotalSeconds >= waitUntil)
			{
				if (commands.TryTake(out string line))
				{
					line = line.Trim();
					if (line.Length > 0 && !line.StartsWith("#"))
					{
						Console.WriteLine("> " + line);
						// A wait only moves the deadline: wait 2.5 read at 10 s makes the loop
						// take nothing until 12.5 s, and the frame that reads it runs with no
						// command.
						if (line.StartsWith("wait ")) waitUntil = clock.Elapsed.TotalSeconds + double.Parse(line.Substring(5), CultureInfo.InvariantCulture);
						else command = line;
					}
				}
				else if (commands.IsCompleted) break;
			}
			Host.Frame(FrameTime, command == null ? null : () => Run(command));
			// Keeps real-time pace: frame 30 should end at 1000 ms, so at 950 ms elapsed it sleeps
			// 50 ms; a late frame does not sleep, and no frames are skipped to catch up.
			int ahead = (int)(frame * FrameTime * 1000 - clock.ElapsedMilliseconds);
			if (ahead > 0) Thread.Sleep(ahead);
		}
		PlayerPrefs.Save();
	}

	/// <summary>Carries out one command in its frame, after the Starts and before Update, as the engine passes input.</summary>
	public static void Run(string line)
	{
		// Splits once: the first word picks the command and the rest, spaces included, is its
		// argument.
		string[] words = line.Split(' ', 2);
		string rest = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "click": Click(rest); break;
			// Any argument other than right taps the left quarter of the screen.
			case "tap": Input.Tap(rest == "right" ? Screen.width * 0.75f : Screen.width * 0.25f); break;
			case "key": Input.PressKey(KeyCode.Escape); break;
			case "type": Type(rest); break;
			case "screen": Print(); break;
			case "pause": Host.Broadcast("OnApplicationPause", true); Host.Broadcast("OnApplicationFocus", false); break;
			case "resume": Host.Broadcast("OnApplicationPause", false); Host.Broadcast("OnApplicationFocus", true); break;
			case "quit": Application.Quit(); break;
			default: Console.WriteLine("Unknown command: " + words[0]); break;
		}
	}

	/// <summary>A button press: the public method of the active component, with its arguments.</summary>
	static void Click(string text)
	{
		// Expects Type.Method followed by the values; the component is the first on an active
		// object whose class name matches and which, if it is a Behaviour, is enabled.
		string[] parts = text.Split(' ', 2);
		string[] target = parts[0].Split('.');
		var component = Host.objects.Where(o => o.activeInHierarchy)
			.SelectMany(o => o.GetComponents<Component>())
			.FirstOrDefault(c => c.GetType().Name == target[0] && (!(c is Behaviour b) || b.enabled));
		if (component == null) { Console.WriteLine("No active " + target[0]); return; }
		// Overloads are not told apart: the first public method with that name is the one called.
		var method = component.GetType().GetMethods().FirstOrDefault(m => m.Name == target[1]);
		if (method == null) { Console.WriteLine("No method " + text); return; }
		var ps = method.GetParameters();
		// Values are split into at most as many pieces as there are parameters, so the last piece
		// keeps its spaces: with one string parameter, a b c arrives whole.
		string[] values = parts.Length > 1 ? parts[1].Split(' ', Math.Max(ps.Length, 1)) : new string[0];
		// Missing trailing values fall back to the parameter's declared default.
		object[] call = ps.Select((p, i) => i < values.Length ? Convert.ChangeType(values[i], p.ParameterType, CultureInfo.InvariantCulture) : p.DefaultValue).ToArray();
		Host.Call(component, method.Name, call);
	}

	static void Type(string text)
	{
		string[] parts = text.Split(' ', 2);
		// The input is found by the name of its label's object, and only while its own object is
		// active; setting value skips any typing.
		var input = Host.objects.SelectMany(o => o.GetComponents<Component>()).OfType<UIInput>()
			.FirstOrDefault(i => i.label != null && i.label.gameObject.name == parts[0] && i.gameObject.activeInHierarchy);
		if (input == null) { Console.WriteLine("No input labelled " + parts[0]); return; }
		input.value = parts.Length > 1 ? parts[1] : "";
	}

	/// <summary>The scene's name, its active panels and the text of every active label.</summary>
	public static void Print()
	{
		Console.WriteLine("Scene: " + Application.loadedLevelName);
		foreach (var go in Host.objects.Where(o => o.activeInHierarchy))
		{
			if (go.GetComponent<UIPanel>() != null) Console.WriteLine("  [panel] " + go.name);
			var label = go.GetComponent<UILabel>();
			if (label != null && label.text != "") Console.WriteLine("  " + go.name + ": " + label.text.Replace("\n", " "));
		}
	}
}
