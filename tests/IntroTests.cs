/*
 * Starts the game from the Intro scene against a local back-end that serves the remote settings
 * from a file, and checks which values reach GameConstants. It also checks that a tap leads to the
 * main menu. The coin balance is checked across two launches that share one prefs file.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class IntroTests : WithBackend
{
	/// <summary>The game starts with these remote settings kept by the web back-ends' replacement.</summary>
	void StartWithSettings(string json)
	{
		// The settings are written before the game starts, so the first request already finds
		// them.
		File.WriteAllText(Path.Combine(backend.folder, "settings.json"), json);
		TestGame.Reset();
		Environment.SetEnvironmentVariable("UNITY_WWW_HOST", backend.address);
		Host.StartScene("Intro");
	}

	[Fact]
	public void RemoteSettingsReachTheGame()
	{
		// The frequency key keeps its trailing space; it is this key that sets intersFrequency to
		// 5.
		StartWithSettings("{\"result\":{\"interstitial_freq \":\"5\",\"prizes\":{\"prize_popup\":\"http://prizes.example/popup.png\"},\"extras\":{\"practice_coins\":\"7\",\"rematch_freq\":\"1\"}}}");
		Assert.True(TestGame.RunUntil(() => GameConstants.intersFrequency == 5));
		TestGame.Run(0.5f);
		Assert.Equal(7, GameConstants.PracticeModeCoinMultiplier);
		Assert.Equal(1, GameConstants.BotRematchFrequency);
		Assert.True(GameConstants.prizesActive);
	}

	[Fact]
	public void RemoteSettingsThatAreNotNumbersOrHaveNoPrizePopupKeepTheDefaults()
	{
		StartWithSettings("{\"result\":{\"interstitial_freq \":\"often\",\"extras\":{\"practice_coins\":\"many\",\"rematch_freq\":\"x\"},\"prizes\":{\"prize_signin_yoyo\":\"http://prizes.example/yoyo.png\"}}}");
		// The BotRematchFrequency pref appearing shows that the settings have been handled.
		Assert.True(TestGame.RunUntil(() => PlayerPrefs.HasKey("BotRematchFrequency")));
		// Values that are not numbers leave the defaults; the only prize given is not prize_popup,
		// so prizes stay inactive.
		Assert.Equal(3, GameConstants.intersFrequency);
		Assert.Equal(GameConstants.DEFAULT_PRACTICE_MODE_COIN_MULTIPLIER, GameConstants.PracticeModeCoinMultiplier);
		Assert.Equal(GameConstants.DEFAULT_BOT_REMATCH_FREQUENCY, GameConstants.BotRematchFrequency);
		Assert.False(GameConstants.prizesActive);
	}

	[Fact]
	public void TapToContinueOpensTheMainMenu()
	{
		TestGame.Reset("Intro");
		TestGame.Run(0.2f);
		TestGame.Find<Intro>("Main Camera").TapToContinue();
		TestGame.Run(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(TestGame.Find<UIPanel>("PanelGameMode").gameObject.activeInHierarchy);
	}

	[Fact]
	public void FirstLaunchGrants350CoinsAndALaterLaunchKeepsTheBalance()
	{
		TestGame.Reset();
		// A temp path whose file is deleted at once gives a prefs file that does not exist yet, so
		// the first launch sees no saved coins and grants 350.
		string file = Path.GetTempFileName();
		File.Delete(file);
		Environment.SetEnvironmentVariable("UNITY_PREFS_FILE", file);
		PlayerPrefs.Reload();
		Host.StartScene("Intro");
		TestGame.Run(0.2f);
		Assert.Equal(350, GameConstants.MyCoins);
		GameConstants.MyCoins = 120;

		// Host.Reset and a reload from the same file act as a second launch; the 120 saved earlier
		// must come back instead of a new grant.
		Host.Reset();
		PlayerPrefs.Reload();
		Host.StartScene("Intro");
		TestGame.Run(0.2f);
		Assert.Equal(120, GameConstants.MyCoins);
		File.Delete(file);
	}
}
