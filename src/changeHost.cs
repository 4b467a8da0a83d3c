using UnityEngine;
using System.Collections;

/// <summary>
/// The break between the innings of an online match. After the countdown the two players swap
/// bat and ball and the next innings is played in a fresh GamePlay scene.
/// </summary>
public class changeHost : MonoBehaviour {
	// Longer than the 3.5 s that MultiplayerSetting.showGameOver waits, so a match decided on the
	// last ball reaches GameOver before the swap.
	public const float IntervalSeconds = 5f;

	public void StartAfterInterval()
	{
		int lastInning = GameConstants.isTestMatch ? 4 : 2;
		if(GameConstants.InningNo < lastInning)
		{
			StartCoroutine(SwapAfterInterval());
		}
	}

	IEnumerator SwapAfterInterval()
	{
		yield return new WaitForSeconds(IntervalSeconds);
		// The bat goes to the other of the two players; "Player2" keeps the one who is not host.
		string host = PlayerPrefs.GetString("host");
		PlayerPrefs.SetString("host", host == GameConstants.MyPlayerID ? GameConstants.OpponentPlayerID : GameConstants.MyPlayerID);
		PlayerPrefs.SetString("Player2", host);
		GameConstants.InningNo++;
		Application.LoadLevel("GamePlay");
	}
}
