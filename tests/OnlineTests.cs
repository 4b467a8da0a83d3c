/*
 * Plays online test-match situations with this game as one player and a TestPeer as the other,
 * joined through GPGMultiplayer.createRoomProgrammatically. Match sets identities, host and
 * innings in GameConstants and PlayerPrefs, then loads GamePlay. Ball-data messages are picked out
 * of the peer's traffic because their length equals the size of BallData, and they are then
 * replayed to the other side. The checks cover innings swaps, the fourth-innings target, over
 * labels, score sync, and the bet when a player leaves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;
using UnityEngine;
using Xunit;

public class OnlineTests
{
	/// <summary>An online test match's GamePlay scene, as this player sees it in that innings.</summary>
	static void Match(string me, string host, int inning)
	{
		TestGame.Reset("Intro");
		TestGame.Run(0.1f);
		GameConstants.MyPlayerID = me;
		GameConstants.myName = me;
		// The opponent is whichever of "h" and "g" is not this player. Player2 is whichever is not
		// the host, so hosting is set independently of who this player is.
		GameConstants.OpponentPlayerID = me == "h" ? "g" : "h";
		GameConstants.oppName = GameConstants.OpponentPlayerID;
		GameConstants.OpponentProfileImg = GameConstants.MyProfileImg = new WWW("http://photos.example/none.png");
		PlayerPrefs.SetString("host", host);
		PlayerPrefs.SetString("Player2", host == "h" ? "g" : "h");
		GameConstants.gameModeID = GameModeName.MultiPlayer;
		GameConstants.isTestMatch = true;
		// The 50 set here is the amount the leaver and back-key tests expect in coins.
		GameConstants.roomBet = 50;
		GameConstants.InningNo = inning;
		GameConstants.typeOfBowler = 1;
		PlayerPrefs.SetInt("TypeOfBowler", 1);
		Host.StartScene("GamePlay");
	}

	static byte[] Bytes(MultiplayerSetting mp, BallData data)
	{
		// getBytes is private, so reflection reaches it to build the exact payload
		// MultiplayerSetting sends.
		return (byte[])typeof(MultiplayerSetting).GetMethod("getBytes", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mp, new object[] { data });
	}

	[Fact]
	public void TheHostEndsAnInningsBySwappingWithTheGuestButNotAfterTheLastOne()
	{
		Match("h", "h", 1);
		var bowling = TestGame.Find<BowlerFunctionality>("Bowler");
		using (var peer = new TestPeer("g", 1))
		{
			GPGMultiplayer.createRoomProgrammatically(1, 1, 0, 1);
			// As host in innings 1, play runs until the innings ends. One more frame lets the
			// scene reload before the room is left.
			Assert.True(TestGame.RunUntil(() => GameConstants.InningNo == 2, 60));
			Host.Frame(Program.FrameTime);
			GPGMultiplayer.leaveRoom();
		}
		// The host and Player2 entries have swapped, and a new BowlerFunctionality shows that
		// GamePlay was loaded again.
		Assert.Equal("g", PlayerPrefs.GetString("host"));
		Assert.Equal("h", PlayerPrefs.GetString("Player2"));
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.NotSame(bowling, TestGame.Find<BowlerFunctionality>("Bowler"));

		Match("h", "h", 4);
		// After the fourth innings, changeHost's interval passes with no swap and no new innings.
		TestGame.Find<changeHost>("scriptObject2").StartAfterInterval();
		Host.Run(changeHost.IntervalSeconds + 1, Program.FrameTime);
		Assert.Equal(4, GameConstants.InningNo);
		Assert.Equal("h", PlayerPrefs.GetString("host"));

		// A rematch stores only "host", so "Player2" may hold the host too: the bat still changes sides.
		Match("g", "h", 2);
		PlayerPrefs.SetString("Player2", "h");
		TestGame.Find<changeHost>("scriptObject2").StartAfterInterval();
		Host.Run(changeHost.IntervalSeconds + 1, Program.FrameTime);
		Assert.Equal("g", PlayerPrefs.GetString("host"));
		Assert.Equal("h", PlayerPrefs.GetString("Player2"));
	}

	[Fact]
	public void BothSidesHoldTheSameFourthInningsTargetAfterTheThirdInnings()
	{
		Match("h", "h", 3);
		GameConstants.testLead = 7;
		List<byte[]> sent;
		using (var peer = new TestPeer("g", 1))
		{
			GPGMultiplayer.createRoomProgrammatically(1, 1, 0, 1);
			// Runs as host in innings 3 until the peer receives a text message beginning
			// "GameInterval,". Every BallData-sized message received by then is kept as the balls
			// that were sent.
			Assert.True(TestGame.RunUntil(() => peer.Received().Any(m => Encoding.UTF8.GetString(m).StartsWith("GameInterval,")), 60));
			sent = peer.Received().Where(m => m.Length == Marshal.SizeOf(typeof(BallData))).ToList();
			GPGMultiplayer.leaveRoom();
		}
		int target = PlayerPrefs.GetInt("TargetRun", -1);
		// The target is the lead of 7 plus the host's innings runs. A result of -1 would mean
		// TargetRun was never stored.
		Assert.Equal(7 + TestGame.Find<BatsManFunctionality>("BatsmanStrike").TotalRunScored, target);

		Match("g", "h", 3);
		GameConstants.testLead = 7;
		using (var peer = new TestPeer("h", 1))
		{
			GPGMultiplayer.createRoomProgrammatically(1, 1, 0, 1);
			TestGame.Run(0.2f);
			// Replays the host's first six balls to the guest one at a time. Each one waits until
			// it is counted, then allows 6.2 s for the delivery to play out.
			for (int ball = 1; ball <= 6; ball++)
			{
				peer.Send(sent[ball - 1]);
				Assert.True(TestGame.RunUntil(() => BowlerFunctionality.ballCount == ball));
				Host.Run(6.2f, Program.FrameTime);
			}
			GPGMultiplayer.leaveRoom();
		}
		// The guest must reach the same target from the replayed balls alone.
		Assert.Equal(target, PlayerPrefs.GetInt("TargetRun", -1));
	}

	[Fact]
	public void TheGuestsLabelsAfterAnOverOfBallDataReadOneOverAndSwapTheInnings()
	{
		Match("g", "h", 1);
		using var peer = new TestPeer("h", 1);
		GPGMultiplayer.createRoomProgrammatically(1, 1, 0, 1);
		TestGame.Run(0.2f);
		var mp = TestGame.Find<MultiplayerSetting>("ScriptObject");
		var bowling = TestGame.Find<BowlerFunctionality>("Bowler");
		for (int ball = 1; ball <= 6; ball++)
		{
			// Every ball scores six, so bd_total is six times the ball number.
			peer.Send(Bytes(mp, new BallData { mp_version_number = 1, bd_bowlerType = 1, bd_ballNo = ball, bd_ballType = 2, bd_batsmanStroke = 8, bd_ballDirection = 8, bd_runs = 6, bd_total = 6 * ball, bd_time_Stroke = 0.3f, bd_time_Direction = 0.6f }));
			Assert.True(TestGame.RunUntil(() => BowlerFunctionality.ballCount == ball));
			Host.Run(6.2f, Program.FrameTime);
			// No over is complete before the sixth ball, whatever the runs.
			if (ball == 5) Assert.Equal("5", bowling.ballNumtxtM.text);
			if (ball == 5) Assert.NotEqual("1", bowling.overTxtM.text);
		}
		// Only the sixth ball completes the over, and that sets the ball label back to 0.
		Assert.Equal("1", bowling.overTxtM.text);
		Assert.Equal("0", bowling.ballNumtxtM.text);
		// Within 30 s the innings ends, and this guest, "g", becomes host.
		Assert.True(TestGame.RunUntil(() => GameConstants.InningNo == 2, 30));
		Assert.Equal("g", PlayerPrefs.GetString("host"));
		GPGMultiplayer.leaveRoom();
	}

	[Fact]
	public void BallDataSentByTheHostGivesTheGuestTheSameRunsAndTotal()
	{
		Match("h", "h", 1);
		using (var peer = new TestPeer("g", 1))
		{
			GPGMultiplayer.createRoomProgrammatically(1, 1, 0, 1);
			var bowling = TestGame.Find<BowlerFunctionality>("Bowler");
			var batting = TestGame.Find<BatsManFunctionality>("BatsmanStrike");
			for (int ball = 1; ball <= 3; ball++)
			{
				Assert.True(TestGame.RunUntil(() => bowling.bowler.GetInteger("BallID") != 0, 30));
				// Once BallID shows a delivery is on its way, a tap at three quarters of the
				// screen width plays a shot. The 4 s run lets the ball finish.
				Input.Tap(Screen.width * 0.75f);
				Host.Frame(Program.FrameTime);
				Host.Run(4f, Program.FrameTime);
			}
			Assert.True(TestGame.RunUntil(() => peer.Received().Count(m => m.Length == Marshal.SizeOf(typeof(BallData))) >= 3));
			int total = batting.TotalRunScored;
			string[] runs = batting.runtxtM.Take(3).Select(l => l.text).ToArray();
			var sent = peer.Received().Where(m => m.Length == Marshal.SizeOf(typeof(BallData))).Take(3).ToList();
			GPGMultiplayer.leaveRoom();

			// Reloads the scene as the guest and feeds the host's bytes straight into
			// DoItforMultiplayer with "h" as sender, so the room takes no part.
			Match("g", "h", 1);
			TestGame.Run(0.2f);
			var mp = TestGame.Find<MultiplayerSetting>("ScriptObject");
			foreach (var data in sent) { mp.DoItforMultiplayer("h", data); Host.Run(6.2f, Program.FrameTime); }
			var guest = TestGame.Find<BatsManFunctionality>("BatsmanStrike");
			Assert.Equal(total, guest.TotalRunScored);
			Assert.Equal(total.ToString(), guest.score_P2_Inn01.text);
			Assert.Equal(runs, guest.runtxtM.Take(3).Select(l => l.text).ToArray());
		}
	}

	[Fact]
	public void APeerWhoLeavesGivesTheOtherPlayerTheWinAndThePot()
	{
		Match("h", "h", 1);
		using (var peer = new TestPeer("g", 1))
		{
			GPGMultiplayer.createRoomProgrammatically(1, 1, 0, 1);
			// A first message reaching the peer shows the match is under way before the peer
			// leaves.
			Assert.True(TestGame.RunUntil(() => peer.Received().Count > 0));
			int coins = GameConstants.MyCoins;
			peer.Leave();
			Assert.True(TestGame.RunUntil(() => Application.loadedLevelName == "GameOver"));
			TestGame.Run(0.1f);
			Assert.Equal("h", GameConstants.winnerName);
			Assert.Equal("You Win!", TestGame.Find<GameOverManager>("Main Camera").matchResult.text);
			// The remaining player wins and gains the roomBet of 50 set in Match.
			Assert.Equal(coins + 50, GameConstants.MyCoins);
		}
	}

	[Fact]
	public void LeavingThroughTheBackKeyCostsTheBetAndLeavesTheNextMatchsTapsFree()
	{
		Match("h", "h", 1);
		TestGame.Run(0.1f);
		int coins = GameConstants.MyCoins;
		Input.PressKey(KeyCode.Escape);
		Host.Frame(Program.FrameTime);
		var batting = TestGame.Find<BatsManFunctionality>("BatsmanStrike");
		// In multiplayer, Escape raises multiWarning instead of leaving, and MultiBack confirms
		// the exit.
		Assert.True(batting.multiWarning.activeSelf);
		batting.MultiBack();
		Host.Frame(Program.FrameTime);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(coins - 50, GameConstants.MyCoins);
		// popUpOn is static and so outlives the scene. It must be false here for the next match's
		// taps to be free.
		Assert.False(BatsManFunctionality.popUpOn);
	}
}
