/*
 * Starts practice innings from Intro with a seeded random state, then taps deliveries to check
 * scoring, overs, the non-striker, the bat and ball timing steps, and the pause on the back key.
 * StartPractice walks the menus and returns the BowlerFunctionality that TapNextDelivery then
 * drives. The same seed gives the same deliveries, so a test can expect fixed outcomes.
 */
using UnityEngine;
using Xunit;

public class PracticeTests
{
	static BowlerFunctionality StartPractice(string bowler, int seed)
	{
		TestGame.Reset("Intro");
		// Seeding before the first frame fixes every later UnityEngine.Random draw in the run.
		UnityEngine.Random.InitState(seed);
		TestGame.Run(0.1f);
		TestGame.Find<Intro>("Main Camera").TapToContinue();
		TestGame.Run(0.1f);
		var menu = TestGame.Find<MainMenuManager>("Main Camera");
		menu.PracticeMode();
		// Calls the public MainMenuManager method named by bowler, such as Bowler_Fast, to choose
		// the bowler.
		typeof(MainMenuManager).GetMethod(bowler).Invoke(menu, null);
		TestGame.Run(0.1f);
		var bowling = TestGame.Find<BowlerFunctionality>("Bowler");
		bowling.okPressed();
		bowling.HideTutorial();
		return bowling;
	}

	/// <summary>Runs to the next delivery's BallID and taps then; false when the innings ended first.</summary>
	static bool TapNextDelivery(BowlerFunctionality bowling)
	{
		// The wait ends on either condition, so the next check tells an ended innings apart from a
		// coming delivery.
		if (!TestGame.RunUntil(() => Application.loadedLevelName != "GamePlay" || bowling.bowler.GetInteger("BallID") != 0)) return false;
		if (Application.loadedLevelName != "GamePlay") return false;
		Input.Tap(Screen.width * 0.75f);
		Host.Frame(Program.FrameTime);
		return true;
	}

	[Fact]
	public void AnInningsScoresByTheShotAndItsTimingUntilBowledAndIsPaidAsCoins()
	{
		var bowling = StartPractice("Bowler_Fast", 7);
		var batting = TestGame.Find<BatsManFunctionality>("BatsmanStrike");
		int expected = 0;
		for (int ball = 1; ball <= 3; ball++)
		{
			Assert.True(TapNextDelivery(bowling));
			Host.Run(1.5f, Program.FrameTime);
			Assert.Equal(0, CheckCollsionBall.batTimer);
			// Calls GiveRun again with the stored shotNum to get the runs that shot scored. The
			// run label and the running total must agree with the sum.
			int runs = batting.GiveRun(BatsManFunctionality.shotNum);
			expected += runs;
			Assert.Equal(runs.ToString(), batting.runtxtP[ball - 1].text);
			Assert.Equal(expected, batting.TotalRunScored);
		}
		int coins = GameConstants.MyCoins;
		Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "GameOver", 30));
		TestGame.Run(0.1f);
		Assert.Equal(expected, PlayerPrefs.GetInt("PractiseModeRun"));
		Assert.Equal(expected.ToString(), TestGame.Find<UILabel>("PractiseModeRun").text);
		// Coins earned are the innings runs times PracticeModeCoinMultiplier. Only the fast
		// bowler's high score changes, and the leg-spin score stays 0.
		Assert.Equal(coins + expected * GameConstants.PracticeModeCoinMultiplier, GameConstants.MyCoins);
		Assert.Equal(expected, GameConstants.HighScore_Fast);
		Assert.Equal(0, GameConstants.HighScore_Leg);
	}

	[Fact]
	public void ASixthBallEndsTheOverAndTheNextStartsANewOne()
	{
		var bowling = StartPractice("Bowler_LegSpin", 3);
		for (int ball = 1; ball <= 6; ball++)
		{
			Assert.True(TapNextDelivery(bowling));
			Host.Run(4f, Program.FrameTime);
		}
		Assert.Equal("1", bowling.overTxtP.text);
		Assert.Equal("0", bowling.ballNumtxtP.text);
		// The sixth run label keeps its BallScore sprite until the new over's first delivery. That
		// delivery resets ballCount to 1 and the sprite to BallScoreBG.
		Assert.Equal("BallScore", bowling.runTextP[5].GetComponent<UISprite>().spriteName);
		Assert.True(TapNextDelivery(bowling));
		Assert.Equal(1, BowlerFunctionality.ballCount);
		Assert.Equal("BallScoreBG", bowling.runTextP[5].GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void TheNonStrikerRunsOnceADelivery()
	{
		var bowling = StartPractice("Bowler_LegSpin", 4);
		Assert.True(TapNextDelivery(bowling));
		Host.Run(1f, Program.FrameTime);
		Assert.Equal(1, TestGame.Running(bowling, "NonStrikerAction", "SetToIdl"));
		Host.Run(4.5f, Program.FrameTime);
		Assert.Equal(0, TestGame.Running(bowling, "NonStrikerAction", "SetToIdl"));
	}

	[Fact]
	public void TheBatTimingStepsAtTheirEdgesAndTheBallTimeInWholeSeconds()
	{
		var bowling = StartPractice("Bowler_Fast", 1);
		// Moves bowlStartTime back so the elapsed time is exactly the given seconds. The step is 0
		// up to 1.09 s, 1 at 1.11 s, 2 at 1.31 s and 4 at 1.89 s, and it stays at 5 from 1.91 s
		// on, as at 3.2 s.
		int StepAt(float seconds) { bowling.bowlStartTime = Time.time - seconds; return BatTime.GetBatTime(); }
		Assert.Equal(0, StepAt(0.3f));
		Assert.Equal(0, StepAt(1.09f));
		Assert.Equal(1, StepAt(1.11f));
		Assert.Equal(2, StepAt(1.31f));
		Assert.Equal(4, StepAt(1.89f));
		Assert.Equal(5, StepAt(1.91f));
		Assert.Equal(5, StepAt(3.2f));
		// GetBallTime counts whole seconds, so 0.95 s gives 0 and 1.05 s gives 1.
		bowling.bowlStartTime = Time.time - 0.95f;
		Assert.Equal(0, BallTime.GetBallTime());
		bowling.bowlStartTime = Time.time - 1.05f;
		Assert.Equal(1, BallTime.GetBallTime());
	}

	[Fact]
	public void TheBackKeyPausesAndLeavingReturnsToTheMenu()
	{
		StartPractice("Bowler_Fast", 2);
		TestGame.Run(1f);
		Input.PressKey(KeyCode.Escape);
		Host.Frame(Program.FrameTime);
		var batting = TestGame.Find<BatsManFunctionality>("BatsmanStrike");
		Assert.True(batting.PractiseWarning.activeSelf);
		// Escape pauses by setting timeScale to 0, and leaving through practiseBack sets it to
		// 0.9.
		Assert.Equal(0f, Time.timeScale);
		batting.practiseBack();
		Host.Frame(Program.FrameTime);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(0.9f, Time.timeScale);
	}
}
