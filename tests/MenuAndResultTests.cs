/*
 * Drives the XP counter, the daily free spin, interstitial pacing and ball-data packing through
 * game scenes and the shared GameConstants. It then checks what the GameOver screen, the ad output
 * and MultiplayerSetting make of that state. Each test resets first because GameConstants and
 * PlayerPrefs carry values from one scene to the next.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuAndResultTests
{
	/// <summary>
	/// Sets the static fields that GameOverManager reads before GameOver loads. A winner equal to
	/// myName counts as a win for this player, and the short run lets the scene start.
	/// </summary>
	static void BotMatchOver(string winner)
	{
		GameConstants.gameModeID = GameModeName.Bot;
		GameConstants.matchStatus = "normal";
		GameConstants.winnerName = winner;
		Host.StartScene("GameOver");
		TestGame.Run(0.1f);
	}

	[Fact]
	public void AWinThatReachesTheRequiredXPShowsTheLevelUp()
	{
		TestGame.Reset("Intro");
		TestGame.Run(0.1f);
		GameConstants.MyXPPoints = 250;
		PlayerXPCounter.MatchWin(GameConstants.MyXPLevel, GameConstants.MyXPPoints);
		Assert.True(GameConstants.hasLevelUp);
		Assert.Equal(2, GameConstants.MyXPLevel);
		// Starting from 250 points, a win adds WinXP and the level-up takes 304 off, leaving the
		// remainder as points. The new requirement must then be above 304.
		Assert.Equal(250 + PlayerXPCounter.WinXP - 304, GameConstants.MyXPPoints);
		Assert.True(PlayerXPCounter.currentRequiredXP > 304);

		BotMatchOver(GameConstants.myName);
		var over = TestGame.Find<GameOverManager>("Main Camera");
		Assert.True(over.levelUpPopUp.activeSelf);
		Assert.Equal("2", over.xpLevelCount.text);
		// Showing the pop-up clears hasLevelUp, so the same level-up is not shown twice.
		Assert.False(GameConstants.hasLevelUp);
	}

	[Fact]
	public void ALossAddsXPWithoutALevel()
	{
		TestGame.Reset("Intro");
		TestGame.Run(0.1f);
		PlayerXPCounter.MatchLose();
		Assert.Equal(1, GameConstants.MyXPLevel);
		Assert.Equal(PlayerXPCounter.LoseXP, GameConstants.MyXPPoints);
		Assert.False(GameConstants.hasLevelUp);
		BotMatchOver(GameConstants.oppName);
		Assert.False(TestGame.Find<GameOverManager>("Main Camera").levelUpPopUp.activeSelf);
	}

	[Fact]
	public void TheDailyCheckGivesOneFreeSpinADay()
	{
		TestGame.Reset("Intro");
		TestGame.Run(0.1f);
		Assert.True(GameConstants.FreeSpinsAvailable);
		GameConstants.FreeSpinsAvailable = false;
		// Reloading Intro on the same day leaves the taken spin off. Backdating DailyRewardLastDay
		// to yesterday makes the next load grant the spin again.
		Host.StartScene("Intro");
		TestGame.Run(0.1f);
		Assert.False(GameConstants.FreeSpinsAvailable);

		PlayerPrefs.SetString("DailyRewardLastDay", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
		Host.StartScene("Intro");
		TestGame.Run(0.1f);
		Assert.True(GameConstants.FreeSpinsAvailable);
	}

	[Fact]
	public void EveryIntersFrequencyGameEndsShowOneInterstitialUnlessAdsAreRemoved()
	{
		TestGame.Reset();
		GameConstants.intersFrequency = 2;
		// Counts "interstitial shown" in the output of four game-end events by splitting on it.
		// With intersFrequency 2 that gives two, and RemoveAds set to 1 suppresses all of them.
		int Shown() => TestGame.Output(() => { for (int i = 0; i < 4; i++) AdMaker.InterstitialEventOccured(); }).Split("interstitial shown").Length - 1;
		Assert.Equal(2, Shown());
		GameConstants.RemoveAds = 1;
		Assert.Equal(0, Shown());
	}

	[Fact]
	public void BallDataSurvivesTheTripBetweenDevices()
	{
		TestGame.Reset();
		GameConstants.gameModeID = GameModeName.MultiPlayer;
		Host.StartScene("GamePlay");
		TestGame.Run(0.1f);
		var sender = TestGame.Find<MultiplayerSetting>("ScriptObject");
		var sent = sender.ballData = new BallData { mp_version_number = 1, bd_bowlerType = 3, bd_ballNo = 4, bd_ballType = 7, bd_batsmanStroke = 16,
			bd_ballDirection = 16, bd_runs = 6, bd_total = 22, bd_time_Stroke = 0.8f, bd_time_Direction = 1.25f, bd_time_Runs = 1.5f, bd_time_Wicket = 0f, bd_wicket = true };
		var bytes = (byte[])typeof(MultiplayerSetting).GetMethod("getBytes", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sender, new object[] { sent });
		// Clearing first means the equality can only pass if DoItforMultiplayer rebuilt every
		// field from the bytes.
		sender.clearBallData();
		sender.DoItforMultiplayer("host", bytes);
		Assert.Equal(sent, sender.ballData);
	}
}
