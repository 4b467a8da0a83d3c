/*
 * Plays bot matches from the game-play scene to the game-over screen and checks innings, target,
 * winner, coins and rematches. Odd innings are the player's, who bats by tapping; even innings are
 * the bot's. Each test sets the shared GameConstants fields before starting a scene, as the match
 * reads them when it begins.
 */
using UnityEngine;
using Xunit;

public class BotMatchTests
{
	/// <summary>A bot match as the challenge room starts one when no opponent comes: 50 coins bet.</summary>
	static bowlerForBot StartBotMatch(int seed)
	{
		TestGame.Reset("Intro");
		UnityEngine.Random.InitState(seed);
		TestGame.Run(0.1f);
		GameConstants.myName = "Ravi";
		GameConstants.oppName = "Steve";
		// The profile image is read from this URL; the first test expects the loaded texture to be
		// named after it.
		GameConstants.MyProfileImg = new WWW("http://photos.example/ravi.png");
		GameConstants.gameModeID = GameModeName.Bot;
		GameConstants.roomBet = 50;
		GameConstants.isTestMatch = true;
		Host.StartScene("GamePlay_bot");
		TestGame.Run(0.1f);
		return TestGame.Find<bowlerForBot>("Bowler");
	}

	[Fact]
	public void AWholeMatchPlaysFourInningsAndPaysThePotToTheWinner()
	{
		var bowling = StartBotMatch(11);
		var batting = TestGame.Find<batsmanForBot>("BatsmanStrike");
		Assert.Equal(GameConstants.MyProfileImg.url, TestGame.Find<InGamePlayerData>("PlayerData").Profile_MyPic.material.mainTexture.name);
		int coins = GameConstants.MyCoins, player = 0, bot = 0;
		// Four innings of six balls each; the loop stops early if the match leaves the scene. In
		// the fourth innings the label must ask for the target plus one.
		for (int inning = 1; inning <= 4 && Application.loadedLevelName == "GamePlay_bot"; inning++)
		{
			Assert.Equal(inning, GameConstants.InningNo);
			Assert.Equal(inning % 2 == 0, BotFunctionality.isBotOn);
			if (inning == 4)
				Assert.Equal("Need " + (PlayerPrefs.GetInt("TargetRunBot") + 1) + " runs in 6 balls", batting.test_StatsRemaining.text);
			for (int ball = 0; ball < 6; ball++)
			{
				TestGame.RunUntil(() => Application.loadedLevelName != "GamePlay_bot" || bowling.bowler.GetInteger("BallID") != 0, 30);
				if (Application.loadedLevelName != "GamePlay_bot") break;
				// Only the player's innings get a tap; the bot bats by itself, so those balls just
				// run.
				if (inning % 2 == 1) { Input.Tap(Screen.width * 0.75f); Host.Frame(Program.FrameTime); }
				Host.Run(3f, Program.FrameTime);
			}
			if (inning % 2 == 1) player += batting.TotalRunScored; else bot += batting.TotalRunScored;
			TestGame.RunUntil(() => Application.loadedLevelName != "GamePlay_bot" || GameConstants.InningNo != inning, 30);
			// After the third innings, when the player leads, the stored target equals the lead;
			// for example 14 runs against 9 gives 5.
			if (inning == 3 && player >= bot) Assert.Equal(player - bot, PlayerPrefs.GetInt("TargetRunBot"));
		}
		Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "GameOver", 30));
		TestGame.Run(0.1f);
		Assert.True(player > 0 && bot > 0);
		bool won = player > bot;
		Assert.Equal(won ? "Ravi" : "Steve", GameConstants.winnerName);
		Assert.Equal(won ? "You Win!" : "You Lose!", TestGame.Find<GameOverManager>("Main Camera").matchResult.text);
		// Both players bet 50, so the winner gains 100 back and the loser has lost 50.
		Assert.Equal(coins - 50 + (won ? 100 : 0), GameConstants.MyCoins);
	}

	[Fact]
	public void TheBotIsNamedFromAnyNameOfItsList()
	{
		// With a one-name list, the generated profile can only take that name.
		TestGame.Reset("Intro");
		TestGame.Run(0.1f);
		Host.StartScene("MainMenu");
		TestGame.Run(0.1f);
		var bots = TestGame.Find<MainMenuManager>("Main Camera").botProfiles;
		bots.botNames = new System.Collections.Generic.List<string> { "Dale" };
		bots.GenerateProfile();
		Assert.Equal("Dale", GameConstants.oppName);
	}

	[Fact]
	public void ALastInningsThatEndsLevelIsADrawAndTheBetComesBack()
	{
		var bowling = StartBotMatch(5);
		var batting = TestGame.Find<batsmanForBot>("BatsmanStrike");
		int coins = GameConstants.MyCoins;
		// The final innings is set up with the target of 9 already scored and all six balls
		// bowled, so the next MoveBowler ends the match level.
		GameConstants.InningNo = 4;
		PlayerPrefs.SetInt("TargetRunBot", 9);
		batting.TotalRunScored = 9;
		BowlerFunctionality.ballCount = 6;
		bowling.MoveBowler();
		TestGame.Run(0.2f);
		Assert.Equal("GameOver", Application.loadedLevelName);
		Assert.Equal("It's a Tie!", TestGame.Find<GameOverManager>("Main Camera").matchResult.text);
		// The balance read after the match started is unchanged at game over.
		Assert.Equal(coins, GameConstants.MyCoins);
	}

	[Fact]
	public void TheBotAcceptsRematchesUpToItsFrequency()
	{
		StartBotMatch(2);
		// With a rematch frequency of 1, the first rematch against this bot is accepted and
		// returns to the bot scene.
		GameConstants.BotRematchFrequency = 1;
		GameConstants.RematchesThisBot = 0;
		GameConstants.matchStatus = "normal";
		GameConstants.winnerName = "Steve";
		Host.StartScene("GameOver");
		TestGame.Run(2f);
		TestGame.Find<GameOverManager>("Main Camera").Rematch();
		Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "GamePlay_bot", 5));

		// The mode is set again before the second game-over scene; this rematch goes past the
		// frequency, so the opponent refuses and the game returns to the main menu.
		GameConstants.gameModeID = GameModeName.Bot;
		Host.StartScene("GameOver");
		TestGame.Run(2f);
		var over = TestGame.Find<GameOverManager>("Main Camera");
		over.Rematch();
		TestGame.Run(0.7f);
		Assert.True(over.dontwanttoplayOpp.activeSelf);
		Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "MainMenu", 5));
	}
}
