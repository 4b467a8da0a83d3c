using UnityEngine;
using System.Collections;

/// <summary>
/// The striker's stumps. A ball that reaches them was missed: it is bowled. Practice ends on the
/// first wicket; online the host records the wicket in the ball data for the guest; in a bot match
/// the delivery scores nothing; a big match is lost when the wickets it allows are gone.
/// </summary>
public class cleanBowled : MonoBehaviour {
	private BowlerFunctionality m_oBall;
	private BatsManFunctionality m_oBat;
	private MultiplayerSetting m_MPController;
	private BigMatchBowler m_oBallBigMatch;
	private int bigMatchWicketsLost;

	void Start () {
		if(GameConstants.gameModeID != 4)
			m_oBall = GameObject.Find("Bowler").GetComponent<BowlerFunctionality>();
		if(GameConstants.gameModeID == GameModeName.Practice || GameConstants.gameModeID == GameModeName.MultiPlayer)
			m_oBat = GameObject.Find("BatsmanStrike").GetComponent<BatsManFunctionality>();
		if(GameConstants.gameModeID == GameModeName.MultiPlayer)
			m_MPController = GameObject.Find("ScriptObject").GetComponent<MultiplayerSetting>();
		if(GameConstants.gameModeID == 4)
			m_oBallBigMatch = GameObject.Find("Bowler").GetComponent<BigMatchBowler>();
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name != "ball")
			return;

		// As in CheckCollsionBall, only the host plays an online delivery out; the guest is told
		// of the wicket by the ball data.
		if(GameConstants.gameModeID == GameModeName.MultiPlayer && GameConstants.OpponentPlayerID == PlayerPrefs.GetString("host", null))
		{
			col.gameObject.SetActive(false);
			return;
		}

		Bowled(col.gameObject);
		Debug.Log("BOWLED");

		if(GameConstants.gameModeID == GameModeName.Practice)
		{
			m_oBall.CancelInvoke("MoveBowler");
			BowlerFunctionality.ballThrow = false;
			PlayerPrefs.SetInt("PractiseModeRun", m_oBat.TotalRunScored);
			Application.LoadLevel("GameOver");
		}
		if(GameConstants.gameModeID == GameModeName.MultiPlayer)
		{
			m_MPController.ballData.bd_wicket = true;
			m_MPController.ballData.bd_time_Wicket = Time.time - m_oBall.bowlStartTime;
		}
		if(GameConstants.gameModeID == 4)
		{
			// A wicket of the chase: the match is lost once the wickets it allows are gone.
			bigMatchWicketsLost++;
			m_oBallBigMatch.myWickets++;
			m_oBallBigMatch.myWicketsText.text = m_oBallBigMatch.myWickets.ToString();
			if(bigMatchWicketsLost >= m_oBallBigMatch.targetWickets)
			{
				m_oBallBigMatch.CancelInvoke("MoveBowler");
				BigMatchBowler.ballThrow = false;
				GameConstants.bBigMatchWicketLose = true;
				GameConstants.wasbigMatchWon = false;
				Application.LoadLevel("GameOver");
			}
		}
	}

	/// <summary>
	/// The guest's side of a wicket the host sent in its ball data.
	/// </summary>
	public void BowledOnClient(int ballNo, int ballIndex)
	{
		Debug.Log("BOWLED on ball " + ballNo);
		Bowled(m_oBall.ball);
	}

	void Bowled(GameObject ball)
	{
		ball.SetActive(false);
		SoundManager.PlayBowled();
	}
}
