/*
 * Handles the ball reaching the bat in the bot match: the ball, the old ball and the shadow are
 * hidden, the bat timing is recorded, the hit sound is played, and the shot taken is the bot's
 * while BotFunctionality.isBotOn, else the player's.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The bat of the bot match, where either the player or the bot bats: the bot scene's
/// CheckCollsionBall.
/// </summary>
public class checkColBot : CheckCollsionBall {
	public static new int batTimer;

	bowlerForBot m_oBowler;
	batsmanForBot m_oBatsman;

	void Awake()
	{
		m_oBowler = GameObject.Find("Bowler").GetComponent<bowlerForBot>();
		m_oBatsman = GameObject.Find("BatsmanStrike").GetComponent<batsmanForBot>();
	}

	void OnTriggerEnter(Collider col)
	{
		// Other colliders entering the bat are ignored by name.
		if (col.gameObject.name != "ball")
			return;
		col.gameObject.SetActive(false);
		oldBall.gameObject.SetActive(false);
		oldballShadow.gameObject.SetActive(false);

		batTimer = BatTime.GetBatTime();
		Debug.Log("BAT TIME: " + batTimer);
		if (GameConstants.soundsEnabled) {
			SoundManager.PlayHit();
		}
		StartCoroutine(m_oBowler.deactiMarker());
		ActionafterShot(BotFunctionality.isBotOn ? BotFunctionality.botShotNo : batsmanForBot.shotNum);
		m_oBowler.bowler.SetInteger("BallID", 0);

		if (!isRunScore && batsmanForBot.isNorunBug) {
			StartCoroutine(m_oBatsman.ShowRun());
			isRunScore = true;
		}
	}
}
