/*
 * Drives the shop, free coins, settings, feedback, prize sign-in and push registration against the
 * WithBackend server. The game reaches that server's address through UNITY_WWW_HOST, and the
 * server's folder holds the files the game's requests leave behind. Tests read those files and the
 * captured output to see what was sent or shown. Menu loads MainMenu and returns its manager so a
 * test can open panels from it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StoreAndServicesTests : WithBackend
{
	static MainMenuManager Menu()
	{
		Host.StartScene("MainMenu");
		TestGame.Run(0.1f);
		return TestGame.Find<MainMenuManager>("Main Camera");
	}

	[Fact]
	public void APurchaseIsRefusedWithTheAlertAndNoCoins()
	{
		TestGame.Reset("Intro");
		TestGame.Run(0.1f);
		Menu().Shop();
		TestGame.Run(0.1f);
		int coins = GameConstants.MyCoins;
		var store = TestGame.Find<StoreScreen>("StorePanel");
		// Both purchases are tried with no store reachable. Each must log its own alert, which is
		// counted by splitting the captured output.
		string shown = TestGame.Output(() => { store.Buy10000Coins(); store.BuyRemoveAds(); TestGame.Run(0.2f); });
		Assert.Equal(2, shown.Split("[Alert] Error: Could not connect to store").Length - 1);
		Assert.Equal(coins, GameConstants.MyCoins);
		Assert.Equal(0, GameConstants.RemoveAds);
		// The first price label still reads $0.99 without a store connection.
		Assert.Equal("$0.99", store.dynamicPrices[0].text);
	}

	[Fact]
	public void FreeCoinsComeOnceInFourHoursWithTheBadgeAndTheCountdown()
	{
		TestGame.Reset("Intro");
		TestGame.Run(0.1f);
		GameConstants.FreeSpinsAvailable = false;
		var menu = Menu();
		// ShopBadge cannot be found until the shop has been opened with free coins available.
		Assert.Null(GameObject.Find("ShopBadge"));
		menu.Shop();
		TestGame.Run(0.1f);
		int coins = GameConstants.MyCoins;
		Assert.True(GameConstants.FreeCoinsAvailable);
		var badge = GameObject.Find("ShopBadge");
		Assert.True(badge.activeSelf);
		TestGame.Find<StoreScreen>("StorePanel").SelectWidget("BTN_FreeCoins");
		TestGame.Run(0.1f);
		var free = TestGame.Find<StoreFreeScript>("FreeCoins");
		free.FreeCoins();
		// Claiming adds 100 coins, and going back from the store hides the badge.
		Assert.Equal(coins + 100, GameConstants.MyCoins);
		TestGame.Find<StoreScreen>("StorePanel").StoreBackButtons("Btn_Back");
		TestGame.Run(0.1f);
		Assert.False(badge.activeSelf);

		menu.Shop();
		TestGame.Run(0.1f);
		Assert.False(GameConstants.FreeCoinsAvailable);
		TestGame.Find<StoreScreen>("StorePanel").SelectWidget("BTN_FreeCoins");
		TestGame.Run(0.1f);
		// Once the coins are claimed, the offer and its video button stay off on the next visit.
		Assert.False(TestGame.Find<StoreFreeScript>("FreeCoins").Btn_Video.gameObject.activeSelf);
		// Taken at the last hour's 59th minute: the countdown borrows its hour from the minutes.
		while (DateTime.Now.Second > 57) System.Threading.Thread.Sleep(200);
		int minute = DateTime.Now.Minute;
		// Marks the last claim at minute 59 of the previous hour. If the current minute is 10, the
		// hour and minute labels joined read 03:48: because 238 minus 10 is 228.
		PlayerPrefs.SetInt("CurrentHour", (DateTime.Now.Hour + 23) % 24);
		PlayerPrefs.SetInt("CurrentMinute", 59);
		Host.Frame(Program.FrameTime);
		var timer = TestGame.Find<WaVTimer>("FreeCoins");
		Assert.Equal($"{(238 - minute) / 60:00}:{(238 - minute) % 60:00}:", timer.hour.text + timer.minute.text);
		TestGame.Find<StoreScreen>("StorePanel").StoreBackButtons("Btn_Back");
		TestGame.Run(0.1f);

		// Setting CurrentHour four hours back makes free coins available again, and the badge
		// shows when the shop reopens.
		PlayerPrefs.SetInt("CurrentHour", DateTime.Now.Hour - 4);
		menu.Shop();
		TestGame.Run(0.1f);
		Assert.True(GameConstants.FreeCoinsAvailable);
		Assert.True(badge.activeSelf);
	}

	[Fact]
	public void SoundTurnedOffInSettingsStaysOffInTheNextScene()
	{
		TestGame.Reset("Intro");
		TestGame.Run(0.1f);
		Menu().Settings();
		TestGame.Run(0.1f);
		// Sound turns sounds off, and the next scene's SoundMan AudioSource must start at volume
		// 0.
		TestGame.Find<SettingsScreen>("SettingsPanel").Sound();
		Assert.False(GameConstants.soundsEnabled);
		Host.StartScene("GameOver");
		TestGame.Run(0.1f);
		var source = GameObject.Find("SoundMan").GetComponent<AudioSource>();
		Assert.Equal(0f, source.volume);
	}

	[Fact]
	public void FeedbackIsSentWithItsFieldsAndNotWhileEmpty()
	{
		TestGame.Reset("Intro");
		Environment.SetEnvironmentVariable("UNITY_WWW_HOST", backend.address);
		TestGame.Run(0.1f);
		GameConstants.gameModeID = GameModeName.Practice;
		Host.StartScene("GameOver");
		TestGame.Run(0.1f);
		TestGame.Find<GameOverManager>("Main Camera").OpenFeedbackForm();
		TestGame.Run(0.1f);
		var form = TestGame.Find<FeedbackScript>("FeedbackForm");
		// Submit stays disabled while the feedback is empty or still holds the prompt text. It is
		// enabled once both feedback and email are filled in.
		Assert.False(form.submitButton.collider.enabled);
		form.feedbackText.value = "Please give us your feedback to make this game better.";
		TestGame.Run(0.1f);
		Assert.False(form.submitButton.collider.enabled);
		form.feedbackText.value = "More grounds please";
		form.emailText.value = "fan@mail.example";
		TestGame.Run(0.1f);
		Assert.True(form.submitButton.collider.enabled);
		form.Feedback();
		Assert.True(TestGame.RunUntil(() => form.feedbackRecievedPopup.activeSelf));
		// Single requires feedback.jsonl to hold exactly one line, so the submit sent one record
		// with the form's fields and the fixed game_id.
		var sent = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllLines(Path.Combine(backend.folder, "feedback.jsonl")).Single());
		Assert.Equal("More grounds please", sent["feedback"]);
		Assert.Equal("fan@mail.example", sent["email_id"]);
		Assert.Equal("cb_multiplr_android", sent["game_id"]);
	}

	[Fact]
	public void ThePrizeSignInSendsThePlayersEmail()
	{
		// A settings file carrying a prize_popup makes the Intro scene show PrizesPopup.
		File.WriteAllText(Path.Combine(backend.folder, "settings.json"), "{\"result\":{\"prizes\":{\"prize_popup\":\"http://prizes.example/popup.png\"}}}");
		TestGame.Reset();
		Environment.SetEnvironmentVariable("UNITY_WWW_HOST", backend.address);
		Environment.SetEnvironmentVariable("GPG_PLAYER_ID", "p9");
		Environment.SetEnvironmentVariable("DEVICE_EMAIL", "nine@mail.example");
		Host.StartScene("Intro");
		var prizes = TestGame.Find<PrizesSignIn>("PrizesPopup");
		Assert.True(TestGame.RunUntil(() => prizes.popup.activeSelf));
		prizes.GPlusSignin();
		string file = Path.Combine(backend.folder, "players", "p9.json");
		// Signing in must write players/p9.json, named after GPG_PLAYER_ID, and close the popup.
		// The file's emailAddress comes from DEVICE_EMAIL.
		Assert.True(TestGame.RunUntil(() => File.Exists(file) && !prizes.popup.activeSelf));
		Assert.Equal("nine@mail.example", JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))["emailAddress"]);
	}

	[Fact]
	public void PushRegistrationIsSentAndAMessageOpensItsLinkOnce()
	{
		TestGame.Reset();
		Environment.SetEnvironmentVariable("UNITY_WWW_HOST", backend.address);
		Environment.SetEnvironmentVariable("GCM_REGISTRATION_ID", "reg-5");
		Environment.SetEnvironmentVariable("GCM_MESSAGE", "{\"badge\":\"2\",\"message\":\"Prize day\",\"open_url\":\"http://prizes.example/today\"}");
		Host.StartScene("Intro");
		// Registration writes devices/reg-5.json, named after GCM_REGISTRATION_ID, and stores the
		// ID in PNSRegistrationID.
		Assert.True(TestGame.RunUntil(() => File.Exists(Path.Combine(backend.folder, "devices", "reg-5.json"))));
		Assert.Equal("reg-5", GameConstants.PNSRegistrationID);
		GoogleCloudMessaging.Forget();
		// Losing focus triggers handling of the GCM_MESSAGE payload. Its badge and link must be
		// logged once, and open_url must be opened exactly once.
		string shown = TestGame.Output(() => { Host.Broadcast("OnApplicationFocus", false); TestGame.Run(0.2f); });
		Assert.Equal(1, shown.Split("Badge: 2 URL").Length - 1);
		Assert.Equal(new[] { "http://prizes.example/today" }, Application.openedURLs.Where(u => u.Contains("prizes")).ToArray());
	}
}
