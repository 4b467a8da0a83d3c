/*
 * Trigger on the bat side that reacts when the object named "ball" enters it. It hides that ball
 * and the style-specific ball and shadow, and measures the time since the bowler's release. For
 * the side that plays the shot, it starts the hit sound, the marker removal and the shot
 * animation. Start picks its collaborators by game mode, with mode 4 using the big-match bowler
 * and batsman, and picks the visible ball from the TypeOfBowler preference. After contact, the
 * bowler animation is reset and the run display starts once, guarded by the shared static
 * isRunScore.
 */
using UnityEngine;
using System.Collections;

public class CheckCollsionBall : MonoBehaviour {
	public GameObject oldBall;
	public GameObject oldballShadow;
	public GameObject[] currball;
	public GameObject[] currballShadow;


	   private BowlerFunctionality	 m_oBall;
	   private BigMatchBowler     m_oBallBigMatch;
	   private BatsManFunctionality m_oBat;
	public Animator shotAnim;
	
	public static bool isRunScore;
	public static int batTimer;

	private MultiplayerSetting			m_MPController;
	public  BigMatchBatsman				bigMatchBatsman;
	public BigMatchBowler				bigBowler;
	// Use this for initialization
	void Start () {

		if(GameConstants.gameModeID == GameModeName.MultiPlayer)
			m_MPController = GameObject.Find("ScriptObject").GetComponent<MultiplayerSetting>();

		if(GameConstants.gameModeID != 4)		//Not big match
			m_oBall  = GameObject.Find("Bowler").GetComponent<BowlerFunctionality>();
		else if(GameConstants.gameModeID == 4)
			m_oBallBigMatch = GameObject.Find("Bowler").GetComponent<BigMatchBowler>();

		// Preference to array slot: 1 maps to 0, 2 to 2, 3 to 3 and 4 to 1. Any other value keeps
		// the inspector-assigned oldBall, and currball needs four entries for style 3.
		if(PlayerPrefs.GetInt("TypeOfBowler",0) == 1 )
		{
			oldBall = currball[0];
			oldballShadow = currballShadow[0];
		}
		if(PlayerPrefs.GetInt("TypeOfBowler",0) == 3 )
		{
			oldBall = currball[3];
			oldballShadow = currballShadow[3];
		}
		if(PlayerPrefs.GetInt("TypeOfBowler",0) == 2 )
		{
			oldBall = currball[2];
			oldballShadow = currballShadow[2];
		}
		if(PlayerPrefs.GetInt("TypeOfBowler",0) == 4 )
		{
			oldBall = currball[1];
			oldballShadow = currballShadow[1];
		}

		if(GameConstants.gameModeID != 4)		//Not big match
			m_oBat   = GameObject.Find("BatsmanStrike").GetComponent<BatsManFunctionality>();
	}

	// Update is called once per frame
	void Update () {

		 
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.name == "ball") {

			// Seconds from the bowler's recorded start to contact; for example, a release at 12.0
			// and a hit at 12.8 give 0.8, which is stored below as the direction time.
			float timeDif = 0.0f;

			if(GameConstants.gameModeID != 4)		//Not big match
				timeDif = (Time.time - m_oBall.bowlStartTime);
			else if(GameConstants.gameModeID == 4)
				timeDif = (Time.time - bigBowler.bowlStartTime);

			col.gameObject.SetActive (false);
			oldBall.gameObject.SetActive (false);
			oldballShadow.gameObject.SetActive (false);
			// In multiplayer the non-host side stops here after hiding the ball, so only the host
			// plays the shot and records ball data.
			if(GameConstants.gameModeID == GameModeName.MultiPlayer &&(GameConstants.OpponentPlayerID == PlayerPrefs.GetString("host", null)))
				return;


			batTimer = BatTime.GetBatTime ();
			Debug.Log ("BAT TIME: " + batTimer);

			if (GameConstants.gameModeID == GameModeName.Practice) {



				if (GameConstants.soundsEnabled) {
					SoundManager.PlayHit ();
				}
				StartCoroutine (m_oBall.deactiMarker ());  // deactivate batsmen Touch marker


				SelectPath (BatsManFunctionality.shotNum);
			}
			if(GameConstants.gameModeID == 4)
			{
				if (GameConstants.soundsEnabled) {
					SoundManager.PlayHit ();
				}
				StartCoroutine (m_oBallBigMatch.MarkerDeact ());  // deactivate batsmen Touch marker
						
				
				SelectPath (BigMatchBatsman.shotNum);
				// The shot number and its timing go into the big-match ballData here, and into the
				// multiplayer controller's ballData on the host below.
				bigMatchBatsman.ballData.bd_ballDirection = BigMatchBatsman.shotNum;
				bigMatchBatsman.ballData.bd_time_Direction = timeDif;
			}
			if(GameConstants.gameModeID == GameModeName.MultiPlayer &&(GameConstants.MyPlayerID ==  PlayerPrefs.GetString("host", null)))
			{
				if (GameConstants.soundsEnabled) {
					SoundManager.PlayHit ();
				}
				StartCoroutine (m_oBall.deactiMarker ());  // deactivate batsmen Touch marker
				
				
				SelectPath (BatsManFunctionality.shotNum);
				m_MPController.ballData.bd_ballDirection = BatsManFunctionality.shotNum;
				m_MPController.ballData.bd_time_Direction = timeDif;
			}
		

			StartCoroutine (SetIdle (0));
			if(GameConstants.gameModeID != 4)
			{
				Debug.Log("dgfhn  " + isRunScore  + "   " + BatsManFunctionality.isNorunBug );
				// isRunScore is static and this class only sets it to true, so while it stays
				// true, later contacts here do not start ShowRun again.
				if (!isRunScore && BatsManFunctionality.isNorunBug) {
					StartCoroutine (m_oBat.ShowRun ());
					isRunScore = true;
					
				}
			}else 
			{
				Debug.Log("dgfhn " + isRunScore  + " " + BigMatchBatsman.isNoRunBug );
				if (!isRunScore && BigMatchBatsman.isNoRunBug) {
					StartCoroutine (bigMatchBatsman.ShowRun());
					isRunScore = true;
					
				}
			}
		}
	}



	public void ActionafterShot (int shotNo)
	{
		SelectPath (shotNo);
	}

	public IEnumerator ShotHit (int num)
	{

		// Sets the animator's ShothitNo after 0.1 s, then clears it to 0 on a later frame, so the
		// value acts as a one-shot pulse.
		yield return new WaitForSeconds (0.1f);
		shotAnim.SetInteger ("ShothitNo", num);
		yield return new WaitForSeconds (0f);
		shotAnim.SetInteger ("ShothitNo", 0);

	}


	IEnumerator SetIdle (int state)
	{
		if(GameConstants.gameModeID != 4)
			m_oBall.bowler.SetInteger ("BallID", 0);
		else
			bigBowler.bowler.SetInteger ("BallID", 0);
		    // The wait comes after the reset and nothing follows it, so this delay has no further
		    // effect.
		    yield return new WaitForSeconds (0.2f);

	}

	//  selecting shot animation for runs
	private void SelectPath (int num)
	{
		// Shot numbers 1 to 16 pass through unchanged, while 17 plays 12, 18 plays 17 and 19 plays
		// 18, so shot 19 sets ShothitNo to 18. Any other number plays no animation.
		switch (num) {
		case 1: // bat_1
			StartCoroutine (ShotHit (1));
			break;
		case 2: // bat_2
			StartCoroutine (ShotHit (2));
			break;
		case 3: // bat_3
			StartCoroutine (ShotHit (3));
			break;
		case 4: // bat_4
			StartCoroutine (ShotHit (4));
			break;
		case 5: // bat_5
			StartCoroutine (ShotHit (5));
			break;
		
		case 6: // bat_6
			StartCoroutine (ShotHit (6));
			break;
		case 7: // bat_7
			StartCoroutine (ShotHit (7));
			break;
		
		case 8: // bat_8
			StartCoroutine (ShotHit (8));
			break;
	
		case 9: // bat_9
			StartCoroutine (ShotHit (9));
			break;
		
		case 10: // bat_10
			StartCoroutine (ShotHit (10));	
			break;
		
		case 11: // bat_11
			StartCoroutine (ShotHit (11));
			break;
		
		case 12: // bat_12
		case 17:
			StartCoroutine (ShotHit (12));
			break;
		
		case 13: // bat_13
			StartCoroutine (ShotHit (13));
			break;
		
		case 14: // bat_14 
			StartCoroutine (ShotHit (14));
			break;
		
		case 15: // bat_15
			StartCoroutine (ShotHit (15));
			break;
		
		case 16: // bat_16
			StartCoroutine (ShotHit (16));
			break;
			
		case 18: // bat_17
			StartCoroutine (ShotHit (17));
			break;
			
		case 19: // bat_18
			StartCoroutine (ShotHit (18));
			break;
			
		}
	}

}
