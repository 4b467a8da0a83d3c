using UnityEngine;
using System.Collections;

/// <summary>
/// The bowler of a match against the bot: a test match of four one-over innings in one scene. The
/// player bats in innings 1 and 3 and the bot in innings 2 and 4, with the lead carried from
/// innings to innings as in an online test match.
/// </summary>
public class bowlerForBot : BowlerFunctionality {
	public const int BallsPerInnings = 6;
	public const float DeliveryInterval = 6.2f;

	batsmanForBot m_oBatsman;

	/// <summary>
	/// The bowler type is chosen here, before BotFunctionality.Start reads it.
	/// </summary>
	void Awake()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		GameConstants.InningNo = 1;
		GameConstants.testLead = 0;
		BotFunctionality.isBotOn = false;
		BotFunctionality.BotPlayable = false;
		ballThrow = false;
		GameConstants.typeOfBowler = UnityEngine.Random.Range(1, 5);
		PlayerPrefs.SetInt("TypeOfBowler", GameConstants.typeOfBowler);
	}

	void Start()
	{
		m_oBatsman = GameObject.Find("BatsmanStrike").GetComponent<batsmanForBot>();
		// Fast 1 uses rig 0, medium 4 rig 1, leg spin 2 rig 2 and off spin 3 rig 3, as in practice.
		int[] rigOfType = { 0, 0, 2, 3, 1 };
		int rig = rigOfType[GameConstants.typeOfBowler];
		for (int i = 0; i < bowlerTypes.Length; i++) {
			bowlerTypes[i].gameObject.SetActive(i == rig);
		}
		ball = currBall[rig];
		ballShadow = currShadow[rig];
		bowler = bowlerTypes[rig].GetComponent<Animator>();
		ballCount = 0;
		marker.gameObject.SetActive(false);
		InvokeRepeating("MoveBowler", 2f, DeliveryInterval);
	}

	/// <summary>
	/// One delivery every DeliveryInterval seconds; the tick after an innings' sixth ball ends the
	/// innings.
	/// </summary>
	public new void MoveBowler()
	{
		if (GameConstants.InningNo == 4 && m_oBatsman.TotalRunScored >= PlayerPrefs.GetInt("TargetRunBot", 0) + 1) {
			MatchOver("lose");
			return;
		}
		if (ballCount >= BallsPerInnings) {
			EndInnings();
			return;
		}
		ballThrow = true;
		bowlStartTime = Time.time;
		BotFunctionality.BotPlayable = BotFunctionality.isBotOn;
		if (GameConstants.typeOfBowler == 3) {
			ballId = UnityEngine.Random.Range(1, 9);
		} else if (GameConstants.typeOfBowler == 2) {
			ballId = UnityEngine.Random.Range(1, 7);
		} else {
			ballId = UnityEngine.Random.Range(1, 13);
		}
		ThrowBall(ballId);
		ballCount++;
		PlayerPrefs.SetInt("ballNum", ballCount);
	}

	void EndInnings()
	{
		int total = m_oBatsman.TotalRunScored;
		Debug.Log("Innings " + GameConstants.InningNo + " over: " + total);
		switch (GameConstants.InningNo) {
		case 1:
			GameConstants.testP1_Inn01_Score = total;
			GameConstants.testLead = total;
			break;
		case 2:
			GameConstants.testP2_Inn01_Score = total;
			GameConstants.testLead -= total;
			break;
		case 3:
			GameConstants.testP1_Inn02_Score = total;
			// The player's lead after both innings is what the bot must pass in the last innings.
			int lead = total + GameConstants.testLead;
			if (lead < 0) {
				MatchOver("lose");
				return;
			}
			PlayerPrefs.SetInt("TargetRunBot", lead);
			break;
		case 4:
			GameConstants.testP2_Inn02_Score = total;
			int target = PlayerPrefs.GetInt("TargetRunBot", 0);
			MatchOver(total == target ? "draw" : total > target ? "lose" : "win");
			return;
		}
		GameConstants.InningNo++;
		BotFunctionality.isBotOn = GameConstants.InningNo == 2 || GameConstants.InningNo == 4;
		m_oBatsman.TotalRunScored = 0;
		foreach (UILabel label in m_oBatsman.runtxtM) {
			label.text = "0";
		}
		ballCount = 0;
		if (GameConstants.InningNo == 4) {
			m_oBatsman.test_StatsRemaining.text = "Need " + (PlayerPrefs.GetInt("TargetRunBot", 0) + 1) + " runs in " + BallsPerInnings + " balls";
		}
	}

	void MatchOver(string result)
	{
		CancelInvoke("MoveBowler");
		BotFunctionality.isBotOn = false;
		ballThrow = false;
		if (result == "draw") {
			GameConstants.matchStatus = "Draw";
			GameCurrency.MatchDraw(GameConstants.roomBet);
		} else if (result == "win") {
			GameConstants.matchStatus = "normal";
			GameConstants.winnerName = GameConstants.myName;
			GameConstants.isBotWin = true;
			PlayerXPCounter.MatchWin(GameConstants.MyXPLevel, GameConstants.MyXPPoints);
		} else {
			GameConstants.matchStatus = "normal";
			GameConstants.winnerName = GameConstants.oppName;
			GameConstants.isBotWin = false;
			PlayerXPCounter.MatchLose();
		}
		Application.LoadLevel("GameOver");
	}
}
