// The game's scenes, as the engine would load them from its scene files: each component of the
// game on the object whose name the scripts look up, the inspector values the game cannot run
// without, and every other reference a blank object (SceneBuilder.FillScene).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>The flight of the ball in the gameplay scene now loaded.</summary>
	public static Flight flight;

	/// <summary>
	/// The keys are the names Application.LoadLevel takes, and a scene's position among them is the
	/// index Host passes to OnLevelWasLoaded.
	/// </summary>
	public static void Register()
	{
		Host.Scenes["Intro"] = Intro;
		Host.Scenes["MainMenu"] = MainMenu;
		Host.Scenes["GamePlay"] = GamePlay;
		Host.Scenes["GamePlay_bot"] = GamePlayBot;
		Host.Scenes["GamePlay_BigMatches"] = GamePlayBigMatches;
		Host.Scenes["GameOver"] = GameOver;
	}

	static void Intro()
	{
		// SoundMan is built only when no object of that name survived the previous scene, so a
		// return to Intro does not add a second one.
		if (GameObject.Find("SoundMan") == null)
		{
			SceneBuilder.Add<SoundManager>("SoundMan");
			SceneBuilder.Add<AudioSource>("SoundMan");
		}
		SceneBuilder.Add<GameConstants>("GameConstants");
		SceneBuilder.Add<DeviceSize>("DeviceSize");
		SceneBuilder.Add<InitIAB>("IAB");
		SceneBuilder.Add<InitIAB_Combo>("IAB");
		// The PNS object and its SendEmailData are reused when they survived the last load and are
		// made otherwise; either way, the one instance is shared by PNS, Intro and PrizesSignIn.
		var pns = GameObject.Find("PNS")?.GetComponent<PNS>() ?? SceneBuilder.Add<PNS>("PNS");
		var sendEmail = pns.sendEmail = pns.GetComponent<SendEmailData>() ?? SceneBuilder.Add<SendEmailData>("PNS");
		var intro = SceneBuilder.Add<Intro>("Main Camera");
		var prizes = SceneBuilder.Add<PrizesSignIn>("PrizesPopup");
		intro.pns = pns;
		intro.sendEmail = prizes.sendEmail = sendEmail;
		intro.prizeSignIn = prizes;
		prizes.introManager = intro;
		// References that are still unset get blank objects here, so Panels must come after it:
		// ExitPopUp, NoNetPopUp and the prizes popup exist only once FillScene has run.
		SceneBuilder.FillScene();
		Panels(intro.ExitPopUp, intro.NoNetPopUp, prizes.popup);
		prizes.popup.SetActive(false);
	}

	static void MainMenu()
	{
		var menu = SceneBuilder.Add<MainMenuManager>("Main Camera");
		var connection = SceneBuilder.Add<PlayerConnection>("Main Camera");
		connection.mainMenu = menu;
		menu.botProfiles = SceneBuilder.Add<BotProfiles>("BotProfiles");
		menu.botProfiles.botNames = new List<string> { "Rahul", "Steve", "Imran", "Kane", "Dale" };
		menu.sendEmail = SceneBuilder.Add<SendEmailData>("Main Camera");
		var colors = SceneBuilder.Add<PlayerColors>("ColorScripts");
		colors.mainMenu = menu;
		Jerseys(colors.JerseyColors, colors.StripeColors);
		SceneBuilder.Add<ValueInitializer>("ValueInitializer");
		CoinAndXPLabels();
		SceneBuilder.Add<UpdateShopNotification>("ShopBadge");
		var yoyo = SceneBuilder.Add<PrizesYoyo>("PrizesYoyo");
		SceneBuilder.Add<UITexture>("PrizesYoyo");
		yoyo.sendEmail = menu.sendEmail;
		yoyo.yoyoMain = SceneBuilder.Child(yoyo.gameObject, "yoyoMain");
		yoyo.yoyoMain.AddComponent<Animation>();
		menu.BigMatchSelections = new List<UIButton>();
		menu.BigMatchGlowMovements = new List<TweenRotation>();
		// Thirty buttons, BigMatch1 to BigMatch30, each with a lock sprite that has a collider and
		// a Glow child whose rotation tween is listed in the same order as the buttons.
		for (int i = 0; i < 30; i++)
		{
			var button = SceneBuilder.Child(menu.gameObject, "BigMatch" + (i + 1)).AddComponent<UIButton>();
			var lockSprite = SceneBuilder.Child(button.gameObject, "BtnPlay-Lock");
			lockSprite.AddComponent<UISprite>();
			lockSprite.AddComponent<Collider>();
			menu.BigMatchSelections.Add(button);
			// A copy per iteration: otherwise the closures would all share i and see 30 once the
			// loop ends.
			int match = i + 1;
			// Button 12, for one, sets the id Scn12 and starts PAK against SA with 3 overs, 34
			// runs and 2 wickets, taken from BigMatch(12).
			button.onClick.Add(() => { menu.SetBigMatchID("Scn" + match); menu.StartBigMatch(BigMatch(match)[0], BigMatch(match)[1], BigMatch(match)[2], BigMatch(match)[3], BigMatch(match)[4], "Big match " + match); });
			menu.BigMatchGlowMovements.Add(SceneBuilder.Child(button.gameObject, "Glow").AddComponent<TweenRotation>());
		}
		menu.settingsPrefab = SettingsPrefab();
		menu.storePrefab = StorePrefab();
		SceneBuilder.FillScene();
		// As in Intro, pop-ups get their panels only after FillScene has created any that were
		// unset.
		Panels(connection.notEnoughCoin, menu.NonetworkPopUp, yoyo.yoyoMain, GameObject.Find("ShopBadge"));
		// The menu opens on the game modes; the other panels and pop-ups wait for their buttons.
		foreach (var panel in new[] { menu.PanelPracticeBowler, menu.PanelPracticeUniforms, menu.PanelChallengeRooms, menu.PanelMultiplayerUniforms, menu.PanelChallengeMatch, menu.PanelBigMatches, menu.PanelBigMatchBoard })
			panel.gameObject.SetActive(false);
	}

	static void GameOver()
	{
		var over = SceneBuilder.Add<GameOverManager>("Main Camera");
		over.requestDeclineTxt = new[] { "Not now!", "Maybe later.", "I have to go.", "Enough for today." };
		over.requestAcceptance = new[] { "Let's play again!", "Rematch?", "One more!", "Again!" };
		over.levelUpPopUp = SceneBuilder.Child(over.gameObject, "levelUpPopUp");
		SceneBuilder.Child(over.levelUpPopUp, "LevelUpBG");
		SceneBuilder.Child(over.levelUpPopUp, "LevelUpBoard").AddComponent<Animation>();
		over.sendEmail = SceneBuilder.Add<SendEmailData>("Main Camera");
		over.FeedbackForm = SceneBuilder.Child(over.gameObject, "FeedbackForm");
		var feedback = over.FeedbackForm.AddComponent<FeedbackScript>();
		feedback.inputText = SceneBuilder.Child(over.FeedbackForm, "FeedbackText").AddComponent<UILabel>();
		feedback.emailInputText = SceneBuilder.Child(over.FeedbackForm, "EmailText").AddComponent<UILabel>();
		// Each UIInput sits on its label's object and points at that label, which is how the type
		// command finds it: type FeedbackText or type EmailText.
		feedback.feedbackText = feedback.inputText.gameObject.AddComponent<UIInput>();
		feedback.feedbackText.label = feedback.inputText;
		feedback.emailText = feedback.emailInputText.gameObject.AddComponent<UIInput>();
		feedback.emailText.label = feedback.emailInputText;
		feedback.submitButton = SceneBuilder.Child(over.FeedbackForm, "SubmitButton").AddComponent<UIButton>();
		feedback.submitButton.gameObject.AddComponent<Collider>();
		// The form is hidden before FillScene; the received pop-up and the coin warning are hidden
		// only afterwards, once FillScene has made them.
		over.FeedbackForm.SetActive(false);
		Profiles();
		CoinAndXPLabels();
		over.settingsPrefab = SettingsPrefab();
		over.storePrefab = StorePrefab();
		SceneBuilder.FillScene();
		Panels(over.levelUpPopUp, over.FeedbackForm, feedback.feedbackRecievedPopup, over.notEnoughCoins, over.dontwanttoplayOpp, over.myChat, over.OppChat);
		feedback.feedbackRecievedPopup.SetActive(false);
		over.notEnoughCoins.SetActive(false);
	}

	/// <summary>The coin balance and XP level labels that UpdateCoins and UpdateXP keep up to date.</summary>
	static void CoinAndXPLabels()
	{
		SceneBuilder.Add<UpdateCoins>("CoinLabel");
		SceneBuilder.Add<UILabel>("CoinLabel");
		SceneBuilder.Add<UpdateXP>("XPLabel");
		SceneBuilder.Add<UILabel>("XPLabel");
	}

	static GameObject SettingsPrefab()
	{
		// Built anew in each scene that uses it, and filled by SceneBuilder.Fill rather than by
		// FillScene.
		var prefab = SceneBuilder.Prefab("SettingsPanel");
		prefab.AddComponent<UIPanel>();
		prefab.AddComponent<SettingsScreen>();
		SceneBuilder.Fill(prefab);
		return prefab;
	}

	static GameObject StorePrefab()
	{
		var prefab = SceneBuilder.Prefab("StorePanel");
		prefab.AddComponent<UIPanel>();
		var store = prefab.AddComponent<StoreScreen>();
		// 0 the store's front page, 1 coins, 2 free coins, 3 spins, 4 the spin wheel: the front page shows first.
		foreach (var name in new[] { "StoreMain", "StoreCoins", "StoreFreeCoins", "StoreSpins", "StoreWheel" })
			store.ShopWidgets.Add(SceneBuilder.Child(prefab, name));
		// Seven price labels, Price0 to Price6, kept in dynamicPrices in that order.
		for (int i = 0; i < 7; i++) store.dynamicPrices.Add(SceneBuilder.Child(prefab, "Price" + i).AddComponent<UILabel>());
		prefab.AddComponent<StoreHelper>().storeScreen = store;
		// The indexes follow the list above: 2 is StoreFreeCoins and 4 is StoreWheel.
		var free = SceneBuilder.Child(store.ShopWidgets[2], "FreeCoins");
		free.AddComponent<StoreFreeScript>();
		free.AddComponent<WaVTimer>();
		SceneBuilder.Child(store.ShopWidgets[4], "SpinWheel").AddComponent<SpinWheelEffect>();
		SceneBuilder.Fill(prefab);
		// Runs after Fill: every widget but the front page at index 0 gets its own panel and
		// starts hidden, so only the front page shows.
		foreach (var widget in store.ShopWidgets.Skip(1)) { widget.AddComponent<UIPanel>(); widget.SetActive(false); }
		return prefab;
	}

	/// <summary>A big match's board, as its button in the menu holds it: my country, their country, overs, runs, wickets.</summary>
	public static string[] BigMatch(int match)
	{
		string[] countries = { "IND", "AUS", "ENG", "PAK", "SA", "SL", "NZ", "WI" };
		// My country steps through the eight in order, and the opponent is always the next one,
		// wrapping from WI back to IND at match 8; overs are 2 for matches 1 to 10, 3 for 11 to 20
		// and 4 for 21 to 30; runs are 10 + 2 × match; wickets are 3 up to match 10, then 2. Match
		// 1 gives IND, AUS, 2, 12, 3; match 30 gives SL, NZ, 4, 70, 2.
		return new[] { countries[(match - 1) % 8], countries[match % 8], (2 + (match - 1) / 10).ToString(), (10 + 2 * match).ToString(), (match <= 10 ? 3 : 2).ToString() };
	}

	/// <summary>The sixteen teams' jersey and stripe colours.</summary>
	static void Jerseys(List<Color> jerseys, List<Color> stripes)
	{
		// A blue-to-red ramp: i = 0 gives jersey (0, 0.5, 1) and stripe (1, 0.5, 0), and i = 8
		// gives grey (0.5, 0.5, 0.5) for both; the stripe is always the jersey with red and blue
		// swapped.
		for (int i = 0; i < 16; i++)
		{
			jerseys.Add(new Color(i / 16f, 0.5f, 1f - i / 16f));
			stripes.Add(new Color(1f - i / 16f, 0.5f, i / 16f));
		}
	}

	/// <summary>The four bowlers' rigs (fast, medium, leg spin, off spin), each with its ball named "ball" and its shadow.</summary>
	static GameObject[] Rigs(GameObject bowler, out GameObject[] balls, out GameObject[] shadows)
	{
		var rigs = new GameObject[4];
		balls = new GameObject[4];
		shadows = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			rigs[i] = SceneBuilder.Child(bowler, "BowlerRig" + i);
			rigs[i].AddComponent<Animator>();
			// All four balls are named ball, the one name checkColBot's OnTriggerEnter reacts to;
			// they hang from the bowler rather than from their rigs, and they start inactive.
			balls[i] = SceneBuilder.Child(bowler, "ball");
			balls[i].AddComponent<Collider>();
			balls[i].SetActive(false);
			shadows[i] = SceneBuilder.Child(bowler, "ballShadow" + i);
		}
		return rigs;
	}

	/// <summary>The bowling end and the batting end as the gameplay scenes share them.</summary>
	static void Pitch(BowlerFunctionality bowler, GameObject batsmanObject, CheckCollsionBall bat)
	{
		// The bowler's arrays are built once, and the bat below is given the same array instances,
		// so both see the same balls and shadows.
		bowler.bowlerTypes = Rigs(bowler.gameObject, out bowler.currBall, out bowler.currShadow);
		bowler.runTextP = Sprites(bowler.gameObject, "runTextP");
		bowler.runTextM = Sprites(bowler.gameObject, "runTextM");
		// These four fields are set by name through reflection; a name with no public field on
		// BowlerFunctionality makes GetField return null and SetValue throw.
		foreach (var name in new[] { "test_runLabel01", "test_runLabel02", "test_P2RunLabel01", "test_P2RunLabel02" })
			typeof(BowlerFunctionality).GetField(name).SetValue(bowler, SceneBuilder.Child(bowler.gameObject, name).AddComponent<UILabel>().gameObject);
		bat.currball = bowler.currBall;
		bat.currballShadow = bowler.currShadow;
		var colors = SceneBuilder.Add<PlayerColors>("ColorScripts");
		Jerseys(colors.JerseyColors, colors.StripeColors);
		// The multiplayer uniform picker gets the same sixteen colours as PlayerColors.
		var uniforms = SceneBuilder.Add<UniformSelectionForMultiplayer>("ColorScripts");
		Jerseys(uniforms.JerseyColors, uniforms.StripeColors);
		SceneBuilder.Add<cleanBowled>("Stump_strike");
		SceneBuilder.Add<ballCollect>("Keeper");
		var ground = SceneBuilder.Add<GroundChange>("Ground");
		for (int i = 0; i < 4; i++) ground.Grounds.Add(new Sprite());
		Profiles();
	}

	/// <summary>Pop-ups are NGUI panels, which the example's screen command lists when shown.</summary>
	static void Panels(params GameObject[] popups)
	{
		// A popup that already has a UIPanel is left as it is, so each one ends up with exactly
		// one panel.
		foreach (var popup in popups) if (popup.GetComponent<UIPanel>() == null) popup.AddComponent<UIPanel>();
	}

	/// <summary>The players' profile panels, opened by their buttons.</summary>
	static void Profiles()
	{
		var data = SceneBuilder.Add<InGamePlayerData>("PlayerData");
		data.myProfile = SceneBuilder.Child(data.gameObject, "myProfile").AddComponent<UIPanel>();
		data.oppProfile = SceneBuilder.Child(data.gameObject, "oppProfile").AddComponent<UIPanel>();
		data.myProfile.gameObject.SetActive(false);
		data.oppProfile.gameObject.SetActive(false);
	}

	static Transform[] Sprites(GameObject parent, string name)
	{
		// Six children, name0 to name5, each with a sprite; their transforms are returned in that
		// order.
		return Enumerable.Range(0, 6).Select(i => { var go = SceneBuilder.Child(parent, name + i); go.AddComponent<UISprite>(); return go.transform; }).ToArray();
	}

	static void GamePlay()
	{
		var bowler = SceneBuilder.Add<BowlerFunctionality>("Bowler");
		var batsman = SceneBuilder.Add<BatsManFunctionality>("BatsmanStrike");
		var bat = SceneBuilder.Add<CheckCollsionBall>("BatCollider");
		Pitch(bowler, batsman.gameObject, bat);
		SceneBuilder.Add<MultiplayerSetting>("ScriptObject");
		SceneBuilder.Add<changeHost>("scriptObject2");
		SceneBuilder.FillScene();
		Panels(batsman.PractiseWarning, batsman.multiWarning, bowler.tapToBat, bowler.practiseStart, bowler.interFacepanel, bowler.interFacepanel2);
		// The tutorial's pop-ups wait for the game to show them.
		bowler.tapToBat.SetActive(false);
		bowler.tapToBat_Multiplayer.SetActive(false);
		// Flight gets getters rather than values, so it reads the animators and the ball each time
		// and sees whatever the scripts assign after this builder returns.
		flight = new Flight(() => bowler.bowler, () => batsman.batsman, () => bowler.ball, bat.gameObject, GameObject.Find("Stump_strike"));
	}

	static void GamePlayBigMatches()
	{
		// The helper wakes first: the bowler reads its figures in its own Awake.
		var helper = SceneBuilder.Add<BigMatchHelper>("Bowler");
		var bowler = SceneBuilder.Add<BigMatchBowler>("Bowler");
		bowler.bigHelper = helper;
		var batsman = bowler.bigBatsman = SceneBuilder.Add<BigMatchBatsman>("Bowler");
		batsman.m_oBall = bowler;
		var bat = SceneBuilder.Add<CheckCollsionBall>("BatCollider");
		bat.bigMatchBatsman = batsman;
		bat.bigBowler = bowler;
		var colors = bowler.playerCols = SceneBuilder.Add<PlayerColors>("ColorScripts");
		Jerseys(colors.JerseyColors, colors.StripeColors);
		bowler.bowlerTypes = Rigs(bowler.gameObject, out bowler.currBall, out bowler.currShadow);
		// The first rig's ball and shadow start as the current ones.
		bowler.ball = bowler.currBall[0];
		bowler.ballShadow = bowler.currShadow[0];
		bowler.runText = Sprites(bowler.gameObject, "runText");
		bat.currball = bowler.currBall;
		bat.currballShadow = bowler.currShadow;
		SceneBuilder.Add<cleanBowled>("Stump_strike");
		SceneBuilder.Add<ballCollect>("Keeper");
		SceneBuilder.Add<GamePause>("PauseMenu");
		// The pause menu's panel is added to the GamePause object itself and is hidden after
		// FillScene.
		batsman.PauseMenu = GameObject.Find("PauseMenu").AddComponent<UIPanel>();
		SceneBuilder.FillScene();
		Panels(batsman.Warning, bowler.tapToBat, bowler.bowlerNotification);
		bowler.bowlerNotification.SetActive(false);
		bowler.tapToBat.SetActive(false);
		batsman.PauseMenu.gameObject.SetActive(false);
		flight = new Flight(() => bowler.bowler, () => batsman.batsman, () => bowler.ball, bat.gameObject, GameObject.Find("Stump_strike"));
	}

	static void GamePlayBot()
	{
		var bowler = SceneBuilder.Add<bowlerForBot>("Bowler");
		var batsman = SceneBuilder.Add<batsmanForBot>("BatsmanStrike");
		var bot = SceneBuilder.Add<BotFunctionality>("BatsmanStrike");
		bot.batsman = batsman;
		// The bot's reaction windows, base ± error seconds after the delivery starts.
		bot.botForFast = bot.botForMed = bot.botForLeg = bot.botForOff = 0.8f;
		// With every base at 0.8 s, the windows run from 0.3–1.3 s at Puny's 0.5 error down to
		// 0.7–0.9 s at Master's 0.1.
		bot.newBotForFast = bot.newBotForMed = bot.newBotForLeg = bot.newBotForOff = 0.8f;
		bot.errorForPuny = 0.5f; bot.errorForEasy = 0.4f; bot.errorForMed = 0.3f; bot.errorForHard = 0.2f; bot.errorForMaster = 0.1f;
		bot.newErrorForEasy = 0.4f; bot.newErrorForMedium = 0.3f; bot.newErrorForHard = 0.2f;
		// checkColBot is the bot scene's CheckCollsionBall, so Pitch can wire it the same way.
		var bat = SceneBuilder.Add<checkColBot>("BatCollider");
		Pitch(bowler, batsman.gameObject, bat);
		SceneBuilder.FillScene();
		Panels(batsman.botWarning);
		flight = new Flight(() => bowler.bowler, () => batsman.batsman, () => bowler.ball, bat.gameObject, GameObject.Find("Stump_strike"));
	}
}
