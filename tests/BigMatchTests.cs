/*
 * Drives whole big-match games through the menus and the Host frame loop, then checks the result,
 * the unlocked matches, pause and exit, and the shot chosen for a tap. StartBigMatch goes from a
 * seeded Intro to a running match and returns its bowler. PlayUntilOver then waits for each
 * delivery and either taps to bat or lets it pass, until the game leaves the match scene. The
 * fixed seeds give each test the same balls on every run, which the exact run and wicket counts
 * depend on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BigMatchTests
{
	/// <summary>
	/// The menu calls come in the order its buttons would: mode, match ID, then the match (teams,
	/// overs, target runs, wickets), then play; each match argument is a string, as the menu takes
	/// them.
	/// </summary>
	static BigMatchBowler StartBigMatch(string overs, string runs, string wickets, int seed)
	{
		TestGame.Reset("Intro");
		UnityEngine.Random.InitState(seed);
		TestGame.Run(0.1f);
		GameConstants.tutorialShown = true;
		Host.StartScene("MainMenu");
		TestGame.Run(0.1f);
		var menu = TestGame.Find<MainMenuManager>("Main Camera");
		menu.BigMatchesMode();
		menu.SetBigMatchID("Scn1");
		menu.StartBigMatch("IND", "AUS", overs, runs, wickets, "test");
		menu.PlayBigMatch();
		TestGame.Run(0.1f);
		return TestGame.Find<BigMatchBowler>("Bowler");
	}

	/// <summary>
	/// Each pass waits for the bowler's "BallID" parameter to turn non-zero, which marks a delivery
	/// under way, or for the scene to change; the assertion fails if neither happens within the
	/// limit.
	/// </summary>
	static void PlayUntilOver(BigMatchBowler bowling, bool tap)
	{
		while (Application.loadedLevelName == "GamePlay_BigMatches")
		{
			Assert.True(TestGame.RunUntil(() => Application.loadedLevelName != "GamePlay_BigMatches" || bowling.bowler.GetInteger("BallID") != 0, 30));
			// A tap at three quarters of the screen width, on the right half, is the batting
			// input; it is given one frame to be read before the ball plays out.
			if (tap && Application.loadedLevelName == "GamePlay_BigMatches") { Input.Tap(Screen.width * 0.75f); Host.Frame(Program.FrameTime); }
			Host.Run(0.5f, Program.FrameTime);
		}
		// The extra tenth of a second lets the next scene start, so the game-over screen can be
		// found.
		TestGame.Run(0.1f);
	}

	[Fact]
	public void ReachingTheTargetWinsAndUnlocksTheNextMatch()
	{
		// 3 overs to make 6 runs with 10 wickets; with seed 4, tapping on every ball reaches the
		// target. The win must set toggle 1, and the next match, ID 2, must be the only newly
		// selectable one.
		var bowling = StartBigMatch("3", "6", "10", 4);
		PlayUntilOver(bowling, true);
		Assert.True(GameConstants.wasbigMatchWon);
		Assert.Equal("MATCH WON!", TestGame.Find<GameOverManager>("Main Camera").bigMatchResult.text);
		Assert.Equal(1, PlayerPrefs.GetInt("BigMatchToggles1"));
		TestGame.Find<GameOverManager>("Main Camera").PlayNextBigMatch();
		TestGame.Run(0.2f);
		var menu = TestGame.Find<MainMenuManager>("Main Camera");
		Assert.True(menu.BigMatchSelections[1].isEnabled);
		Assert.False(menu.BigMatchSelections[2].isEnabled);
		Assert.Equal(2, GameConstants.bigMatchID);
		Assert.True(menu.PanelBigMatchBoard.gameObject.activeSelf);
	}

	[Fact]
	public void ATargetReachedWithTheLastBallWins()
	{
		// One over for one run: with seed 8 the first five balls score nothing, as the assertion
		// on totalRunsScored confirms, so the run that wins comes from the sixth ball.
		var bowling = StartBigMatch("1", "1", "10", 8);
		Assert.True(TestGame.RunUntil(() => BigMatchBowler.ballCount == 6, 60));
		Assert.Equal(0, bowling.bigBatsman.totalRunsScored);
		PlayUntilOver(bowling, true);
		Assert.True(GameConstants.wasbigMatchWon);
		Assert.Equal("MATCH WON!", TestGame.Find<GameOverManager>("Main Camera").bigMatchResult.text);
		Assert.Equal(1, PlayerPrefs.GetInt("BigMatchToggles1"));
	}

	[Fact]
	public void TheOversRunningOutLosesTheMatch()
	{
		// Without taps every one of the six balls costs a wicket, and the over runs out long
		// before 100 runs.
		var bowling = StartBigMatch("1", "100", "10", 5);
		int wicketsBefore = bowling.myWickets;
		PlayUntilOver(bowling, false);
		Assert.False(GameConstants.wasbigMatchWon);
		Assert.True(GameConstants.bBigMatchOverLose);
		Assert.Equal(wicketsBefore + 6, bowling.myWickets);
		Assert.Equal("MATCH LOST!", TestGame.Find<GameOverManager>("Main Camera").bigMatchResult.text);
	}

	[Fact]
	public void LosingTheWicketsTheMatchAllowsLosesIt()
	{
		// Two overs but only two wickets: without taps the second wicket ends the match, so the
		// wicket-loss flag is set and the over-loss flag is not.
		var bowling = StartBigMatch("2", "100", "2", 6);
		int wicketsBefore = bowling.myWickets;
		PlayUntilOver(bowling, false);
		Assert.Equal(wicketsBefore + 2, bowling.myWickets);
		Assert.True(GameConstants.bBigMatchWicketLose);
		Assert.False(GameConstants.bBigMatchOverLose);
		Assert.False(GameConstants.wasbigMatchWon);
		Assert.Equal("MATCH LOST!", TestGame.Find<GameOverManager>("Main Camera").bigMatchResult.text);
	}

	[Fact]
	public void TheOverLabelCountsTheOversAndTheNonStrikerRunsOnceADelivery()
	{
		var bowling = StartBigMatch("2", "100", "10", 9);
		Assert.True(TestGame.RunUntil(() => bowling.bowler.GetInteger("BallID") != 0));
		// TestGame.Running counts NonStrikerAction routines waiting on SetIdle: one second into a
		// delivery there is exactly one, and 4.5 s later none, so deliveries do not pile them up.
		Host.Run(1f, Program.FrameTime);
		Assert.Equal(1, TestGame.Running(bowling, "NonStrikerAction", "SetIdle"));
		Host.Run(4.5f, Program.FrameTime);
		Assert.Equal(0, TestGame.Running(bowling, "NonStrikerAction", "SetIdle"));
		PlayUntilOver(bowling, true);
		Assert.True(GameConstants.bBigMatchOverLose);
		// After two overs the over label reads "2".
		Assert.Equal("2", bowling.overText.text);
	}

	[Fact]
	public void LeavingThroughTheBackKeyLeavesTheNextMatchsTapsFree()
	{
		var bowling = StartBigMatch("2", "100", "10", 3);
		// Escape opens the warning popup and pauses the game with a time scale of 0.
		Input.PressKey(KeyCode.Escape);
		Host.Frame(Program.FrameTime);
		Assert.True(bowling.bigBatsman.Warning.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		// Leaving must restore a time scale of 0.9 and clear the static popUpOn flag, which
		// otherwise outlives the scene into the next match.
		bowling.bigBatsman.LeaveGame();
		Host.Frame(Program.FrameTime);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(0.9f, Time.timeScale);
		Assert.False(BigMatchBatsman.popUpOn);
	}

	[Fact]
	public void ALeftHandShotIsTakenFromTheBigMatchsOwnDelivery()
	{
		var bowling = StartBigMatch("2", "100", "10", 7);
		var batting = bowling.bigBatsman;
		Assert.True(TestGame.RunUntil(() => bowling.bowler.GetInteger("BallID") != 0));
		// FastShotSelection_Left is private, so it is reached through reflection; it gives the
		// left-hand shot numbers for a ball ID.
		var left = typeof(BigMatchBatsman).GetMethod("FastShotSelection_Left", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		// Each table is kept as a copy, so later calls cannot change one already taken.
		int[] Table(int ball) => (int[])((int[])left.Invoke(batting, new object[] { ball })).Clone();
		int[] own = Table(BigMatchBowler.ballID);
		// A delivery of another mode left behind, whose left-hand shots differ from this one's.
		BowlerFunctionality.ballId = System.Linq.Enumerable.Range(1, 6).First(b => !Table(b).Intersect(own).Any());
		// A tap at a quarter of the screen width, on the left half, asks for a left-hand shot; the
		// shot must come from the big match's own ball and not from the ball left in
		// BowlerFunctionality.ballId.
		Input.Tap(Screen.width * 0.25f);
		Host.Frame(Program.FrameTime);
		Assert.Contains(BigMatchBatsman.shotNum, own);
	}
}
