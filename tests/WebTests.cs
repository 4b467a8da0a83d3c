/*
 * Signs in and registers a player against the WithBackend server. Start sets the identity, name
 * and email as environment variables before the scene loads.
 */
using System;
using System.IO;
using System.Text.Json;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WebTests : WithBackend
{
	void Start(string scene)
	{
		TestGame.Reset();
		Environment.SetEnvironmentVariable("UNITY_WWW_HOST", backend.address);
		Environment.SetEnvironmentVariable("GPG_PLAYER_ID", "p42");
		Environment.SetEnvironmentVariable("GPG_PLAYER_NAME", "Anil Kumble");
		Environment.SetEnvironmentVariable("DEVICE_EMAIL", "anil@mail.example");
		Host.StartScene(scene);
	}

	[Fact]
	public void SignInFetchesThePhotoAndOpensTheJerseys()
	{
		Start("MainMenu");
		var menu = TestGame.Find<MainMenuManager>("Main Camera");
		// A sign-in that fails first: the tap after it signs in once.
		Environment.SetEnvironmentVariable("GPG_PLAYER_ID", null);
		menu.MultiplayerMode("Menu");
		TestGame.Run(0.1f);
		Environment.SetEnvironmentVariable("GPG_PLAYER_ID", "p42");
		string shown = TestGame.Output(() =>
		{
			menu.MultiplayerMode("Menu");
			Assert.True(TestGame.RunUntil(() => GameConstants.MyProfileImg != null && GameConstants.MyProfileImg.isDone));
		});
		Assert.Equal(1, shown.Split("authenticationSucceededEvent:").Length - 1);
		// The photo link is built from the backend address and the player ID. The name label shows
		// the player name cut to its first seven characters.
		Assert.Equal("http://" + backend.address + "/photos/p42.png", GameConstants.myProfileImgLink);
		TestGame.Run(0.2f);
		// After sign-in, the multiplayer uniforms panel opens.
		Assert.True(menu.PanelMultiplayerUniforms.gameObject.activeSelf);
		Assert.Equal("Anil Ku", menu.myPlayerName.text);
		Assert.Equal(20, GameConstants.backID);
	}

	[Fact]
	public void ThePlayersSignUpIsKept()
	{
		Start("Intro");
		GameConstants.PNSRegistrationID = "reg-9";
		GameConstants.MyPlayerID = "p42";
		GameConstants.myName = "Anil Kumble";
		TestGame.Find<SendEmailData>("PNS").SendMyData();
		string file = Path.Combine(backend.folder, "players", "p42.json");
		// EmailDataSent turns true once sending completes. The players file then holds the
		// register mode, the Google name, the registration ID and the address from DEVICE_EMAIL.
		Assert.True(TestGame.RunUntil(() => GameConstants.EmailDataSent));
		var kept = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file));
		Assert.Equal("register", kept["contestMode"]);
		Assert.Equal("Anil Kumble", kept["googleName"]);
		Assert.Equal("reg-9", kept["registration_id"]);
		Assert.Equal("anil@mail.example", kept["emailAddress"]);
	}
}
