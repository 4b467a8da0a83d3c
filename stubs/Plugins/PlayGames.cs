// Stand-in for Prime31's Play Games plug-in: sign-in of the player that the settings
// GPG_PLAYER_ID and GPG_PLAYER_NAME name (failing without one), leaderboard scores kept in memory,
// and the real-time room (GPGMultiplayer, in Room.cs). Callbacks arrive on the next frame, as the
// plug-in's native callbacks do.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GPGLeaderboardTimeScope { Unknown, AllTime, Week, Today }

public class GPGPlayerInfo
{
	public string playerId;
	public string name;
	public override string ToString() { return "GPGPlayerInfo " + playerId + " " + name; }
}

public static class GPGManager
{
	public static event Action<string> authenticationSucceededEvent;
	public static event Action<string> authenticationFailedEvent;
	public static event Action userSignedOutEvent;
	public static event Action<string, string> submitScoreFailedEvent;
	public static event Action<string, Dictionary<string, object>> submitScoreSucceededEvent;

	internal static void AuthenticationSucceeded(string id) { authenticationSucceededEvent?.Invoke(id); }
	internal static void AuthenticationFailed(string error) { authenticationFailedEvent?.Invoke(error); }
	internal static void UserSignedOut() { userSignedOutEvent?.Invoke(); }
	internal static void SubmitScoreSucceeded(string id, Dictionary<string, object> result) { submitScoreSucceededEvent?.Invoke(id, result); }
	internal static void SubmitScoreFailed(string id, string error) { submitScoreFailedEvent?.Invoke(id, error); }
}

public static class PlayGameServices
{
	static bool signedIn;
	/// <summary>The best score submitted to each leaderboard.</summary>
	public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();

	static string PlayerId { get { return Environment.GetEnvironmentVariable("GPG_PLAYER_ID"); } }

	public static void init(string clientId, bool requestAppStateScope, bool fetchMetadataAfterAuthentication, bool pauseUnityWhileShowingFullScreenViews)
	{
		Debug.Log("[PlayGameServices] init " + clientId);
	}

	public static bool isSignedIn() { return signedIn; }

	public static void authenticate()
	{
		string id = PlayerId;
		Host.Post(() =>
		{
			signedIn = !string.IsNullOrEmpty(id);
			if (signedIn) GPGManager.AuthenticationSucceeded(id);
			else GPGManager.AuthenticationFailed("SIGN_IN_FAILED: no player is set (GPG_PLAYER_ID)");
		});
	}

	public static void signOut()
	{
		signedIn = false;
		Host.Post(GPGManager.UserSignedOut);
	}

	public static GPGPlayerInfo getLocalPlayerInfo()
	{
		return new GPGPlayerInfo { playerId = PlayerId, name = Environment.GetEnvironmentVariable("GPG_PLAYER_NAME") ?? PlayerId };
	}

	public static void submitScore(string leaderboardId, long score)
	{
		Host.Post(() =>
		{
			if (!signedIn) { GPGManager.SubmitScoreFailed(leaderboardId, "not signed in"); return; }
			scores[leaderboardId] = Math.Max(score, scores.TryGetValue(leaderboardId, out var old) ? old : 0);
			GPGManager.SubmitScoreSucceeded(leaderboardId, new Dictionary<string, object> { { "score", scores[leaderboardId] } });
		});
	}

	public static void showLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope)
	{
		Debug.Log("[PlayGameServices] leaderboard " + leaderboardId + " (" + timeScope + "): "
			+ (scores.TryGetValue(leaderboardId, out var s) ? s.ToString() : "no score"));
	}

	/// <summary>Signs the player out, as a fresh device would be (for a new launch).</summary>
	public static void Forget() { signedIn = false; }
}
