using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class BowlerFunctionality : MonoBehaviour {
	//reference to the bowling animations..
	public Animator bowler;
	public Animator keeper;
	public Animator nonStriker;
	/// <summary>
	/// Indexed 0 to 3. The TypeOfBowler preference maps to an index as 1→0, 4→1, 2→2 and 3→3, and
	/// currBall, currShadow, bowlerJersey and bowlerStripes use the same mapping.
	/// </summary>
	public GameObject[] bowlerTypes;

	/// <summary>
	/// Last delivery id picked at random. Random.Range with int bounds excludes the upper bound, so
	/// types 1 and 4 give 1..12, type 3 gives 1..8 and type 2 gives 1..6, which matches the cases
	/// that setMarkerPosition handles for each type.
	/// </summary>
	public static int ballId;
	public GameObject ball;
	public GameObject ballShadow;
	public GameObject keeperParent;
	public GameObject[] currBall;
	public GameObject[] currShadow;
	public GameObject marker;
	public Transform[] runTextP;
	public Transform[] runTextM;
	/// <summary>
	/// Deliveries bowled in the current over. Start resets it to 0 because a static field keeps its
	/// value across scene loads. Practice mode wraps it back to 0 after six balls, and in
	/// multiplayer the sixth ball ends the innings. PutRun uses ballCount-1 as the index of the
	/// ball slot to mark.
	/// </summary>
	public static int ballCount;
	public UILabel overTxtP;
	public UILabel ballNumtxtP;
	public UILabel overTxtM;
	public UILabel ballNumtxtM;
	/// <summary>
	/// Written by setMarkerPosition only for some type 1 and type 4 deliveries. Every other case
	/// leaves the previous value in place.
	/// </summary>
	public static float keeperTym;
	/// <summary>
	/// Holds the keeper action that delayKeeper has scheduled. It is set as soon as the delivery
	/// starts, before the keeper animation plays.
	/// </summary>
	public static int KeeperActionNum;	
	public GameObject interFacepanel;
	public GameObject interFacepanel2;
	/*
	 * NEW - TEST VARIABLES
	 * 
	*/
	public GameObject test_Inn01_StartPop01;
	public GameObject test_Inn01_StartPop02;
	public GameObject test_Inn01_Interface01;
	public GameObject test_Inn01_Interface02;
	public GameObject test_Inn02_Start01;
	public GameObject test_Inn02_Start02;
	public GameObject test_Inn02_Interface01;
	public GameObject test_Inn02_Interface02;
	public GameObject scoreBG01;
	public GameObject scoreBG02;
	public UILabel scoreH;
	public UILabel scoreC;
	public UILabel timertxtI;
	public UILabel timertxtI2;
	public UILabel testTimer01;
	public UILabel testTimer02;
	public UILabel testTimer03;
	public UILabel testTimer04;
	public UILabel testTimer05;
	public UILabel testTimer06;
	public UILabel testTimer07;
	public UILabel testTimer08;
	public UILabel testPopup_TargetRemaining;
	public UILabel testPopup_BallsRemaining;
	/// <summary>
	/// Runs still owed in the final test innings. Start sets it from TargetRun only in innings 4,
	/// and both PutRun and PutRunForClient display test_RemainingTarget + 1 minus the runs scored.
	/// </summary>
	public int test_RemainingTarget;
	public int test_RemainingBalls;
	/// <summary>
	/// Overs completed in practice mode. This needs its own counter because practice resets
	/// ballCount, and so ballNum, every six balls, which means ballNum / 6 can never count past one
	/// over.
	/// </summary>
	int overCountP=0;
	BatsManFunctionality m_oBat;

	public GameObject startPop1;
	public GameObject startPop2;

	public UILabel timertxt;
	public UILabel timertxt2;
	public GameObject practisemodePanel;
	public GameObject multiplayerPanel;

	public GameObject bowlerNotification;
	public UILabel bowlerNotificationtxt;
	public GameObject runLabel;
    public GameObject targetLabel;

    public UILabel targetRun;

    public GameObject test_runLabel01;
    public GameObject test_runLabel02;
    public GameObject test_P2RunLabel01;
    public GameObject test_P2RunLabel02;
    

	/// <summary>
	/// Set to true on every MoveBowler call.
	/// </summary>
	public static bool ballThrow =false;
	public SpriteRenderer batsman01Jersey;
	public SpriteRenderer batsman01Stripes ;
    public SpriteRenderer batsman02Jersey ;
    public SpriteRenderer batsman02Stripes ;
    public SpriteRenderer keeperJersey ;
    public SpriteRenderer keeperStripes ;
    public SpriteRenderer bowJer ;
    public SpriteRenderer bowStr ;
	public SpriteRenderer[] bowlerJersey ;
	public SpriteRenderer[] bowlerStripes;
	PlayerColors m_oColors;
	/// <summary>
	/// Practice-only uniform code in the range 1..16, because the upper bound 17 is excluded.
	/// bowlerKeeperFirst uses it to dress the bowler and keeper.
	/// </summary>
	int randomColorPra;
	public GameObject practiseStart;
	public GameObject tapToBat;
	public GameObject tapToBat_Multiplayer;
	public GameObject warning;
	UniformSelectionForMultiplayer m_oChangeUniform;
	public BowlingDifficultyProgression bowlerDifficulty;
	public GameObject mulitpayerconnectionObject;
	public GameObject testTargetPopup;
	MultiplayerSetting m_MPController;

	/// <summary>
	/// Time.time at the most recent MoveBowler call, exposed for reading from outside.
	/// </summary>
	public float bowlStartTime;
	//practise mode
	public UILabel practiceEarn;

    public GameObject btnLeft;
    public GameObject btnRight;

	/// <summary>
	/// Awake runs before any Start, so the multiplayer connection object is already active or
	/// inactive before other scripts begin their setup. The screen is also kept from dimming while
	/// the match runs.
	/// </summary>
	void Awake(){
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		if (GameConstants.gameModeID == GameModeName.MultiPlayer) {
			mulitpayerconnectionObject.gameObject.SetActive(true);
		} else {
			mulitpayerconnectionObject.gameObject.SetActive(false);
		}
	}

	// Use this for initialization
	void Start () {
		// The target popup starts hidden, and only the innings-4 branch of the test-match setup
		// shows it again.
		testTargetPopup.SetActive (false);
		// Records the multiplayer start events with the analytics helper.
		if (GameConstants.gameModeID == GameModeName.MultiPlayer) {
			FlurryHelper.logEvent ("Multiplayer - Real Opponent - Start",false);
			FlurryHelper.logEvent ("Start Screen",false);
			FlurryHelper.logEvent ("Start Screen - Multiplayer",false);
			FlurryHelper.logEvent ("Multiplayer - Real Opponent",false);
		}
		warning.SetActive (false);
		if (GameConstants.gameModeID == GameModeName.Practice) {
			// Picks a random opponent uniform code from 1 to 16 for practice.
			// UniformForPractiseMode reads it later in this method.
			randomColorPra=UnityEngine.Random.Range(1,17);		
		}
		if (GameConstants.gameModeID == GameModeName.MultiPlayer) {
			// UniformApply sends this player's colour code straight away. m_MPController must be
			// found here, before Timer starts at the end of Start, because Timer and the
			// multiplayer delivery paths dereference it.
			m_oChangeUniform=GameObject.Find("ColorScripts").GetComponent<UniformSelectionForMultiplayer>();
			UniformApply();
			m_MPController=GameObject.Find("ScriptObject").GetComponent<MultiplayerSetting>();
		}
		practisemodePanel.gameObject.SetActive (false);
		multiplayerPanel.gameObject.SetActive (false);
		// The batsman component is looked up by object name. The test-match innings-4 branch below
		// and most delivery methods use it, so this lookup has to come first.
		m_oBat = GameObject.Find ("BatsmanStrike").GetComponent<BatsManFunctionality> ();
		m_oColors=GameObject.Find("ColorScripts").GetComponent<PlayerColors>();

		if (GameConstants.gameModeID == GameModeName.Practice) {
			practisemodePanel.gameObject.SetActive (true);
			practiseStart.gameObject.SetActive(true);
			// The practice panel states a single wicket and the configured coin multiplier.
			practiceEarn.text="You have 1 wicket in hand. \n Earn "+GameConstants.PracticeModeCoinMultiplier+"x coins of your score.";
		}
		if (GameConstants.gameModeID == GameModeName.MultiPlayer) {
			multiplayerPanel.gameObject.SetActive (true);

           // This is the single-innings multiplayer layout. The test-match score rows are hidden,
           // and only the host gets the left and right buttons. The guest sees the warning for 10
           // seconds, and the run label is placed on opposite sides for host and guest.
           if (!GameConstants.isTestMatch)
           {
               scoreBG01.SetActive(false);
               scoreBG02.SetActive(false);
               test_runLabel01.SetActive(false);
               test_runLabel02.SetActive(false);
               test_P2RunLabel01.SetActive(false);
               test_P2RunLabel02.SetActive(false);

               if (GameConstants.InningNo == 1)
               {
                   // The host is recognised by comparing this player's id with the "host" string
                   // stored in PlayerPrefs. The same check is repeated throughout this class.
                   if (GameConstants.MyPlayerID == PlayerPrefs.GetString("host"))
                   {
                       btnLeft.SetActive(true);
                       btnRight.SetActive(true);
                       runLabel.transform.localPosition = new Vector2(-72.4f, -20);
                       targetLabel.SetActive(false);
                   }
                   else
                   {
                       runLabel.transform.localPosition = new Vector2(54.3f, -20);
                       btnLeft.SetActive(false);
                       btnRight.SetActive(false);
                       targetLabel.SetActive(false);
                       warning.SetActive(true);
                       StartCoroutine(showWarning());
                   }
               }
               else if (GameConstants.InningNo == 2)
               {
                   //target textbox block
                   test_runLabel01.SetActive(false);
                   test_runLabel02.SetActive(false);
                   test_P2RunLabel01.SetActive(false);
                   test_P2RunLabel02.SetActive(false);

                   if (GameConstants.MyPlayerID == PlayerPrefs.GetString("host"))
                   {
                       runLabel.transform.localPosition = new Vector2(-72.4f, -20);
                       btnLeft.SetActive(true);
                       btnRight.SetActive(true);
                       targetLabel.SetActive(true);

                       targetLabel.transform.localPosition = new Vector2(54.3f, -20);
                   }
                   else
                   {
                       runLabel.transform.localPosition = new Vector2(54.3f, -20);
                       btnLeft.SetActive(false);
                       btnRight.SetActive(false);
                       targetLabel.SetActive(true);
                       targetLabel.transform.localPosition = new Vector2(-69.4f, -20);
                       warning.SetActive(true);
                       StartCoroutine(showWarning());
                   }

                   // TargetRun defaults to 0 if it was never stored. On the guest,
                   // intervalAtClient stores it as the first-innings total plus one.
                   targetRun.text = PlayerPrefs.GetInt("TargetRun", 0).ToString();
               }
 
           }
               else if (GameConstants.isTestMatch)
                   {
                       // The test-match layout first hides every score row and then shows rows by
                       // innings. The host always owns the test_runLabel rows and the guest the
                       // test_P2RunLabel rows, with 01 used for innings 1 and 2 and 02 for innings
                       // 3 and 4. On each device, the row for the current innings is coloured
                       // yellow and earlier rows white.
                       runLabel.SetActive(false);
                       targetLabel.SetActive(false);
                       scoreBG01.SetActive(false);
                       scoreBG02.SetActive(false);
                       test_runLabel01.SetActive(false);
                       test_runLabel02.SetActive(false);
                       test_P2RunLabel01.SetActive(false);
                       test_P2RunLabel02.SetActive(false);

                       if (GameConstants.InningNo == 1)
                       {
                           if (GameConstants.MyPlayerID == PlayerPrefs.GetString("host"))
                           {
                               btnLeft.SetActive(true);
                               btnRight.SetActive(true);
                               test_runLabel01.SetActive(true);
                               test_runLabel01.GetComponent<UILabel>().color = Color.yellow;
                               scoreBG01.SetActive(true);
                           }
                           else
                           {
                               btnLeft.SetActive(false);
                               btnRight.SetActive(false);
                               test_P2RunLabel01.SetActive(true);
                               test_P2RunLabel01.GetComponent<UILabel>().color = Color.yellow;
                               scoreBG02.SetActive(true);
                               warning.SetActive(true);
                               StartCoroutine(showWarning());
                           }
                       }
                       else if (GameConstants.InningNo == 2)
                       {
                           if (GameConstants.MyPlayerID == PlayerPrefs.GetString("host"))
                           {
                               btnLeft.SetActive(true);
                               btnRight.SetActive(true);
                               test_runLabel01.SetActive(true);
                               test_runLabel01.GetComponent<UILabel>().color = Color.yellow;
                               test_P2RunLabel01.SetActive(true);
                               test_P2RunLabel01.GetComponent<UILabel>().color = Color.white;
                               scoreBG01.SetActive(true);
                               scoreBG02.SetActive(true);
                           }
                           else
                           {
                               btnLeft.SetActive(false);
                               btnRight.SetActive(false);
                               test_runLabel01.SetActive(true);
                               test_runLabel01.GetComponent<UILabel>().color = Color.white;
                               test_P2RunLabel01.SetActive(true);
                               test_P2RunLabel01.GetComponent<UILabel>().color = Color.yellow;
                               scoreBG01.SetActive(true);
                               scoreBG02.SetActive(true);
                               warning.SetActive(true);
                               StartCoroutine(showWarning());
                           }

                       }
                       else if (GameConstants.InningNo == 3)
                       {
                           scoreBG01.SetActive(true);
                           scoreBG02.SetActive(true);
                           if (GameConstants.MyPlayerID == PlayerPrefs.GetString("host"))
                           {
                               btnLeft.SetActive(true);
                               btnRight.SetActive(true);
                               test_runLabel01.SetActive(true);
                               test_runLabel01.GetComponent<UILabel>().color = Color.white;
                               test_P2RunLabel01.SetActive(true);
                               test_P2RunLabel01.GetComponent<UILabel>().color = Color.white;
                               test_runLabel02.SetActive(true);
                               test_runLabel02.GetComponent<UILabel>().color = Color.yellow;
                           }
                           else
                           {
                               btnLeft.SetActive(false);
                               btnRight.SetActive(false);
                               test_runLabel01.SetActive(true);
                               test_runLabel01.GetComponent<UILabel>().color = Color.white;
                               test_P2RunLabel01.SetActive(true);
                               test_P2RunLabel01.GetComponent<UILabel>().color = Color.white;
                               test_P2RunLabel02.SetActive(true);
                               test_P2RunLabel02.GetComponent<UILabel>().color = Color.yellow;
                               warning.SetActive(true);
                               StartCoroutine(showWarning());
                           }
                       }
                       else if (GameConstants.InningNo == 4)
                       {
                           scoreBG01.SetActive(true);
                           scoreBG02.SetActive(true);
                           test_runLabel01.SetActive(true);                   
                           test_P2RunLabel01.SetActive(true);
                           test_runLabel02.SetActive(true);
                           test_P2RunLabel02.SetActive(true);

                           // The popup shows TargetRun + 1 as the runs to win. For example, a
                           // stored TargetRun of 40 shows 41, which matches the win test in
                           // MoveBowlerEndTestMatch (total >= TargetRun + 1).
                           testPopup_TargetRemaining.text = (PlayerPrefs.GetInt("TargetRun", 0) + 1).ToString();
                           test_runLabel01.GetComponent<UILabel>().color = Color.white;
                           test_runLabel02.GetComponent<UILabel>().color = Color.white;
                           test_P2RunLabel01.GetComponent<UILabel>().color = Color.white;
                           test_P2RunLabel02.GetComponent<UILabel>().color = Color.white;

                           if (GameConstants.MyPlayerID == PlayerPrefs.GetString("host"))
                           {
                               btnLeft.SetActive(true);
                               btnRight.SetActive(true);
                               test_runLabel02.GetComponent<UILabel>().color = Color.yellow;
                           }
                           else
                           {
                               btnLeft.SetActive(false);
                               btnRight.SetActive(false);
                               test_P2RunLabel02.GetComponent<UILabel>().color = Color.yellow;
                               warning.SetActive(true);
                               StartCoroutine(showWarning());
                           }
                           // Final innings setup with one over to bowl. With TargetRun 40, the
                           // text reads "Need 41 runs in 6 balls", and PutRun counts both numbers
                           // down after each ball.
                           test_RemainingBalls = 6;
                           test_RemainingTarget = PlayerPrefs.GetInt("TargetRun", 0);

                           m_oBat.test_StatsRemaining.text = ("Need " + (test_RemainingTarget + 1).ToString() + " runs in " + test_RemainingBalls.ToString() + " balls");

                           testTargetPopup.SetActive(true);
                       }
                   }



           
		}
		// The innings-break panels stay hidden until MoveBowlerEndMatch or intervalAtClient shows
		// one.
		interFacepanel.gameObject.SetActive (false);
		interFacepanel2.gameObject.SetActive (false);
		ballCount=0;
		marker.gameObject.SetActive (false);
		//real fucntionality...........


				if ((GameConstants.gameModeID == GameModeName.Practice)) {
			// Practice bowler setup. Each type hides all four models, points ball, shadow, jersey
			// and stripes at the mapped index, colours the uniforms, and then activates the chosen
			// model and takes its Animator. If TypeOfBowler is not 1 to 4 (it defaults to 0), no
			// branch runs and the inspector-assigned bowler and ball stay in use.
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
				for (int i = 0; i < 4; i++) {
					bowlerTypes [i].gameObject.SetActive (false);
				}
				ball = currBall [0];
				ballShadow = currShadow [0];
				bowJer = bowlerJersey [0];
				bowStr = bowlerStripes [0];

				// This must run after bowJer and bowStr are reassigned, because bowlerKeeperFirst
				// colours whichever renderers they currently point at.
				UniformForPractiseMode ();
				bowlerTypes [0].gameObject.SetActive (true);
				bowler = bowlerTypes [0].GetComponent <Animator>();
				bowler.speed = 0.9f;
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 3) {
				for (int i = 0; i < 4; i++) {
					bowlerTypes [i].gameObject.SetActive (false);
				}
				ball = currBall [3];
				ballShadow = currShadow [3];
				bowJer = bowlerJersey [3];
				bowStr = bowlerStripes [3];
				UniformForPractiseMode ();
				bowlerTypes [3].gameObject.SetActive (true);
				bowler = bowlerTypes [3].GetComponent <Animator> ();
				bowler.speed = 0.9f;
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 2) {
				for (int i = 0; i < 4; i++) {
					bowlerTypes [i].gameObject.SetActive (false);
				}
				ball = currBall [2];
				ballShadow = currShadow [2];
				bowJer = bowlerJersey [2];
				bowStr = bowlerStripes [2];
				UniformForPractiseMode();
				bowlerTypes [2].gameObject.SetActive (true);
				bowler = bowlerTypes [2].GetComponent <Animator> ();
				bowler.speed = 0.9f;
				// Type 2 also mirrors the keeper horizontally and moves and flips the non-striker.
				// ShowBowlerNotification does the same for multiplayer, and setMarkerPosition's
				// type 2 keeper offsets are larger to match.
				keeperParent.transform.localScale = new Vector3 (-1, 1, 1);
				nonStriker.gameObject.transform.position = new Vector3 (-1.8f, -2f, 0);
				nonStriker.gameObject.transform.localScale = new Vector3 (-0.9f, 0.9f, 0);
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				for (int i = 0; i < 4; i++) {
					bowlerTypes [i].gameObject.SetActive (false);
				}
				ball = currBall [1];
				ballShadow = currShadow [1];
				bowJer = bowlerJersey [1];
				bowStr = bowlerStripes [1];
				UniformForPractiseMode();
				bowlerTypes [1].gameObject.SetActive (true);
				bowler = bowlerTypes [1].GetComponent <Animator> ();
				bowler.speed = .8f;



			}
		}
		// Only multiplayer runs the countdown. Practice waits for okPressed.
		if (GameConstants.gameModeID == GameModeName.MultiPlayer) {
			StartCoroutine (Timer ());
		}

	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnGUI() {
	}
	/// <summary>
	/// Plays a delivery with a given id rather than a random one. It does not increment ballCount
	/// itself, but in multiplayer ChangeBall increments it on any device that is not the host.
	/// </summary>
	public void ThrowBall(int deliveryId){
		Debug.Log ("ball is thrown");
		CheckCollsionBall.isRunScore = false;

		ball.gameObject.SetActive (true);
		ballShadow.gameObject.SetActive (true);
		// These four coroutines run side by side. ChangeBall and KeeperAction pulse their animator
		// parameters 0.1 seconds from now, while the non-striker starts after 1 or 2 seconds.
		StartCoroutine (ChangeBall (deliveryId));
		setMarkerPosition (deliveryId);
		StartCoroutine (KeeperAction (1));
		StartCoroutine (NonStrikerAction (1));
	}





	/// <summary>
	/// Called through InvokeRepeating every 6.2 seconds. Multiplayer fills the ball record and
	/// hands off to the format-specific method, while practice runs the delivery inline and never
	/// ends the session here.
	/// </summary>
	public void MoveBowler(){
		Debug.Log ("ball is Move   " + ballCount+ "   "+GameConstants.gameModeID);
		ballThrow = true;
		bowlStartTime = Time.time;

		// The ball record is cleared and seeded with the bowler type and the current total. The
		// format methods then add the ball id and number, and PutRun on the host sends the record.
		if (GameConstants.gameModeID == GameModeName.MultiPlayer) {
			m_MPController.clearBallData();
			m_MPController.ballData.bd_bowlerType=GameConstants.typeOfBowler;
			m_MPController.ballData.bd_total=m_oBat.TotalRunScored;
			if (!GameConstants.isTestMatch) {
				MoveBowlerEndMatch ();
			} 
			else if(GameConstants.isTestMatch)
			{
				MoveBowlerEndTestMatch();
			}
		}
		
		if (GameConstants.gameModeID == GameModeName.Practice) {
			Debug.Log ("Ball Count   " + ballCount);
			// The six ball slots are cleared at the start of the seventh delivery, so the sixth
			// ball's result stays on screen until the next ball is bowled.
			if (ballCount >= 6) {
				foreach (Transform temp in runTextP) {
					temp.GetComponent<UISprite> ().spriteName = "BallScoreBG";
				}
				foreach (UILabel i in m_oBat.runtxtP) {
					i.text = "0";
				}
				ballCount = 0;
			}

			CheckCollsionBall.isRunScore = false;

			ball.gameObject.SetActive (true);
			ballShadow.gameObject.SetActive (true);
			// Each type has its own id range. Random.Range(1, 13) yields 1 to 12, so type 1 and
			// type 4 deliveries can reach cases 9 to 12 in setMarkerPosition, while type 2 (1 to
			// 6) and type 3 (1 to 8) cannot.
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
				ballId = UnityEngine.Random.Range (1, 13);
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				ballId = UnityEngine.Random.Range (1, 13);
			}

			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 3) {
				ballId = UnityEngine.Random.Range (1, 9);
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 2) {
				ballId = UnityEngine.Random.Range (1, 7);
			}
			// ChangeBall only reads ballCount after 3.5 seconds, inside PutRun. By then the
			// increment below has run, so on the first ball ballCount has gone from 0 to 1 and
			// PutRun marks slot 0.
			StartCoroutine (ChangeBall (ballId));
			setMarkerPosition (ballId);
			StartCoroutine (KeeperAction (1));
			// The count is incremented after the coroutines start but within the same frame, so
			// every delayed reader sees the new value.
			ballCount++;
			// ballNum is persisted so that PutRun can build the over and ball text from it.
			PlayerPrefs.SetInt ("ballNum", ballCount);
			StartCoroutine (NonStrikerAction (1));


		}
	}

    /// <summary>
    /// Hides the guest warning 10 seconds after Start shows it.
    /// </summary>
    IEnumerator showWarning()
    {
        yield return new WaitForSeconds(10f);
        warning.SetActive(false);
    }
	/// <summary>
	/// Single-innings multiplayer with one over of six balls per side. Below six balls it bowls the
	/// next delivery. At six balls it stops the repeating call and settles either the innings break
	/// or the match result.
	/// </summary>
	void MoveBowlerEndMatch(){

		if (!(ballCount >= 6)) {

			// The chase is checked before each delivery. With a first-innings total of 30,
			// TargetRun is 31, so a total of 31 or more wins the match and loads the result scene.
			if (GameConstants.InningNo == 2 && m_oBat.TotalRunScored >= PlayerPrefs.GetInt ("TargetRun", 0)) {
				GameConstants.matchStatus = "normal";
				PlayerXPCounter.MatchWin(GameConstants.MyXPLevel,GameConstants.MyXPPoints);
				GameConstants.winnerName = GameConstants.myName;
				GameServicesHelper.sendTextMessage ("GameOver,"+GameConstants.myName);
				Debug.Log("gameOver 1");
				Application.LoadLevel ("GameOver");
			}
			CheckCollsionBall.isRunScore = false;
			ball.gameObject.SetActive (true);
			ballShadow.gameObject.SetActive (true);
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1)
			{
				ballId = UnityEngine.Random.Range (1, 13);
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				ballId = UnityEngine.Random.Range (1, 13);
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 3) {
				ballId = UnityEngine.Random.Range (1, 9);
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 2) {
				ballId = UnityEngine.Random.Range (1, 7);
			}
			
			// bd_ballNo is ballCount + 1 because it is recorded before the increment below. For
			// example, the first ball of the over is sent as 1.
			m_MPController.ballData.bd_ballType=ballId;
			m_MPController.ballData.bd_ballNo=ballCount+1;
			StartCoroutine (ChangeBall (ballId));
			setMarkerPosition (ballId);
			StartCoroutine (KeeperAction (1));
			ballCount++;
			PlayerPrefs.SetInt("ballNum",ballCount);
			StartCoroutine (NonStrikerAction (1));
	
			
		} 
		else {
			// Cancelling the repeat stops further deliveries while the break or result screen
			// loads.
			CancelInvoke("MoveBowler");
			//innings ended
			Debug.Log ("it comes here   " + GameConstants.InningNo);
			// At the end of innings 1, each side sees its own break panel. The total is sent as
			// "GameInterval,<runs>" and host switching begins. The guest's intervalAtClient turns
			// that number into a target of runs + 1.
			if (GameConstants.gameModeID == GameModeName.MultiPlayer && GameConstants.InningNo == 1) {
				if (GameConstants.MyPlayerID == PlayerPrefs.GetString ("host")) {
					interFacepanel.gameObject.SetActive (true);
				} else {
					interFacepanel2.gameObject.SetActive (true);
				}
				scoreH.text = m_oBat.TotalRunScored.ToString ();
				// The batting total reaches the other device through this message.
				GameServicesHelper.sendTextMessage ("GameInterval,"+m_oBat.TotalRunScored.ToString ());
				GameObject.Find ("scriptObject2").GetComponent<changeHost> ().StartAfterInterval ();
			} else if (GameConstants.InningNo == 2 && m_oBat.TotalRunScored == PlayerPrefs.GetInt ("TargetRun", 0) - 1) {
				//Player Declared draw
				//Draw
				GameCurrency.MatchDraw(GameConstants.roomBet);
				// A draw is a total one short of TargetRun, which equals the first-innings score
				// (for example, 30 against a TargetRun of 31). It is tested before the win branch,
				// which needs TargetRun or more.
				GameConstants.matchStatus = "Draw";
				GameServicesHelper.sendTextMessage ("Draw,"+GameConstants.myName);
				Debug.Log("gameOver 2");
				Application.LoadLevel ("GameOver");
			} else if (GameConstants.InningNo == 2 && m_oBat.TotalRunScored >= PlayerPrefs.GetInt ("TargetRun", 0)) {
				GameConstants.matchStatus = "normal";
				PlayerXPCounter.MatchWin(GameConstants.MyXPLevel,GameConstants.MyXPPoints);
				GameConstants.winnerName = GameConstants.myName;
				GameServicesHelper.sendTextMessage ("GameOver,"+GameConstants.myName);
				Debug.Log("gameOver 4");
				Application.LoadLevel ("GameOver");
			} else {
				// Any other outcome is a loss. The opponent is recorded as the winner and
				// "GameOverNormal,<name>" is sent.
				GameConstants.matchStatus = "normal";
                GameConstants.winnerName = GameConstants.oppName;
				PlayerXPCounter.MatchLose();
				GameServicesHelper.sendTextMessage ("GameOverNormal," +GameConstants.oppName);
				Debug.Log("gameOver 3");
				Application.LoadLevel ("GameOver");

			}
		}
		
	}

    /// <summary>
    /// Four-innings multiplayer, with six balls per innings. Innings 1 to 3 end in a break that
    /// records scores and carries forward the running lead in GameConstants.testLead. Innings 3 can
    /// also end the match early, and innings 4 is decided against TargetRun.
    /// </summary>
    void MoveBowlerEndTestMatch()
    {
        {

            if (!(ballCount >= 6))
            {

                // In the final innings, a side wins once its total is at least TargetRun + 1. With
                // TargetRun 40, that means 41.
                if (GameConstants.InningNo == 4 && m_oBat.TotalRunScored >= PlayerPrefs.GetInt("TargetRun", 0) + 1)
                {
                    GameConstants.matchStatus = "normal";
                    PlayerXPCounter.MatchWin(GameConstants.MyXPLevel, GameConstants.MyXPPoints);
                    GameConstants.winnerName = GameConstants.myName;
                    GameServicesHelper.sendTextMessage("GameOver," + GameConstants.myName);
                    Debug.Log("gameOver 1");
                    Application.LoadLevel("GameOver");
                }
                CheckCollsionBall.isRunScore = false;
                ball.gameObject.SetActive(true);
                ballShadow.gameObject.SetActive(true);
                if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 1)
                {
                    ballId = UnityEngine.Random.Range(1, 13);
                }
                if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 4)
                {
                    ballId = UnityEngine.Random.Range(1, 13);
                }
                if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 3)
                {
                    ballId = UnityEngine.Random.Range(1, 9);
                }
                if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 2)
                {
                    ballId = UnityEngine.Random.Range(1, 7);
                }

                // bd_ballNo is recorded before the increment, so it is the 1-based number of this
                // ball.
                m_MPController.ballData.bd_ballType = ballId;
                m_MPController.ballData.bd_ballNo = ballCount + 1;
                StartCoroutine(ChangeBall(ballId));
                setMarkerPosition(ballId);
                StartCoroutine(KeeperAction(1));
                ballCount++;
                PlayerPrefs.SetInt("ballNum", ballCount);
                StartCoroutine(NonStrikerAction(1));


            }
            else
            {
                // Stops the repeating MoveBowler so that no delivery starts after the sixth ball.
                CancelInvoke("MoveBowler");
                //innings ended
                Debug.Log("it comes here   " + GameConstants.InningNo);
                // At the end of innings 1, this device's first-innings score is stored under the
                // host or guest slot. testLead starts as this total.
                if (GameConstants.gameModeID == GameModeName.MultiPlayer && GameConstants.InningNo == 1)
                {
                    if (GameConstants.MyPlayerID == PlayerPrefs.GetString("host"))
                    {
                        test_Inn01_Interface01.gameObject.SetActive(true);
                        GameConstants.testP1_Inn01_Score = m_oBat.TotalRunScored;
                    }
                    else
                    {
                        test_Inn01_Interface02.gameObject.SetActive(true);
                        GameConstants.testP2_Inn01_Score = m_oBat.TotalRunScored;
                    }
                    scoreH.text = m_oBat.TotalRunScored.ToString();
                    // testLead begins at the innings 1 total. The innings 2 break then subtracts
                    // that innings' total, and innings 3 adds its total.
                    GameConstants.testLead = m_oBat.TotalRunScored;
                    Debug.Log("Started Test Interface Popups TestLead: " + GameConstants.testLead);
                    GameServicesHelper.sendTextMessage("GameInterval," + m_oBat.TotalRunScored.ToString());
                    GameObject.Find("scriptObject2").GetComponent<changeHost>().StartAfterInterval();
                }
                else if (GameConstants.gameModeID == GameModeName.MultiPlayer && GameConstants.InningNo == 2)
                {
                    // At the end of innings 2, the start popup for the next innings is shown and
                    // this side's score is recorded.
                    if (GameConstants.MyPlayerID == PlayerPrefs.GetString("host"))
                    {
                        test_Inn02_Start02.gameObject.SetActive(true);
                        GameConstants.testP1_Inn01_Score = m_oBat.TotalRunScored;
                    }
                    else
                    {
                        test_Inn02_Start01.gameObject.SetActive(true);
                        GameConstants.testP2_Inn01_Score = m_oBat.TotalRunScored;
                    }
                    scoreH.text = m_oBat.TotalRunScored.ToString();

                    //if host has lead
                    if (m_oBat.TotalRunScored < GameConstants.testLead)
                    {
                        Debug.Log("<TestLeadOLD: " + GameConstants.testLead + " Botruns: " + m_oBat.TotalRunScored);
                        GameConstants.testLead -= m_oBat.TotalRunScored;
                        Debug.Log("TestLeadNew: " + GameConstants.testLead);
                    }
                    else if (m_oBat.TotalRunScored> GameConstants.testLead)
                    {
                        Debug.Log(">TestLeadOLD: " + GameConstants.testLead + " Botruns: " + m_oBat.TotalRunScored);
                        GameConstants.testLead -= m_oBat.TotalRunScored;
                        Debug.Log("TestLeadNew: " + GameConstants.testLead);
                    }
                    else
                        GameConstants.testLead = 0;
                    // All three branches leave testLead equal to the previous lead minus this
                    // innings' total. With 50 in innings 1, a total of 35 gives 15, 60 gives -10,
                    // and 50 gives 0.
                    Debug.Log("Started Test Start Popups TestLead: " + GameConstants.testLead);
                    
                        
                        GameServicesHelper.sendTextMessage("GameInterval," + m_oBat.TotalRunScored.ToString());
                        GameObject.Find("scriptObject2").GetComponent<changeHost>().StartAfterInterval();

                }
                else if (GameConstants.gameModeID == GameModeName.MultiPlayer && GameConstants.InningNo == 3)
                {
                    if (GameConstants.MyPlayerID == PlayerPrefs.GetString("host"))
                    {
                        test_Inn02_Interface01.gameObject.SetActive(true);
                        GameConstants.testP1_Inn02_Score = m_oBat.TotalRunScored;
                    }
                    else
                    {
                        test_Inn02_Interface02.gameObject.SetActive(true);
                        GameConstants.testP2_Inn02_Score = m_oBat.TotalRunScored;
                    }

                    scoreH.text = m_oBat.TotalRunScored.ToString();
                    // The innings 3 total plus the carried lead decides whether a fourth innings
                    // is needed. With a lead of -10 and a total of 5, the score is -5 and the
                    // match ends as a loss here.
                    int score = m_oBat.TotalRunScored + GameConstants.testLead;
                    Debug.Log("Started Test Interface Popups Final Runs: " + score);
                    // A negative combined score ends the match at once, without playing innings 4.
                    if (score < 0)
                    {
                        GameConstants.matchStatus = "normal";
                        GameConstants.winnerName = GameConstants.oppName;
                        PlayerXPCounter.MatchLose();
                        GameServicesHelper.sendTextMessage("GameOverNormal," + GameConstants.oppName);
                        Debug.Log("gameOver 3");
                        Application.LoadLevel("GameOver");

                    }
                    else
                    {
                        // Sends the combined figure. Both sides store it as TargetRun for the
                        // fourth innings.
                        PlayerPrefs.SetInt("TargetRun", score);
                        GameServicesHelper.sendTextMessage("GameInterval," + score.ToString());
                        GameObject.Find("scriptObject2").GetComponent<changeHost>().StartAfterInterval();
                    }
                }   
                else if (GameConstants.InningNo == 4 && m_oBat.TotalRunScored == PlayerPrefs.GetInt("TargetRun", 0))
                {

                    //Player Declared draw
                    //Draw
                    GameCurrency.MatchDraw(GameConstants.roomBet);
                    // In innings 4, a total exactly equal to TargetRun is a draw. With TargetRun
                    // 40, 40 draws, 41 wins and 39 loses.
                    GameConstants.matchStatus = "Draw";
                    GameServicesHelper.sendTextMessage("Draw," + GameConstants.myName);
                    Debug.Log("gameOver 2");
                    Application.LoadLevel("GameOver");
                }
                else if (GameConstants.InningNo == 4 && m_oBat.TotalRunScored >= PlayerPrefs.GetInt("TargetRun", 0) + 1)
                {
                    // The winning branch is the same test as the pre-delivery check above. It is
                    // reached when the sixth ball brings the total to TargetRun + 1 or more.
                    GameConstants.matchStatus = "normal";
                    PlayerXPCounter.MatchWin(GameConstants.MyXPLevel, GameConstants.MyXPPoints);
                    GameConstants.winnerName = GameConstants.myName;
                    GameServicesHelper.sendTextMessage("GameOver," + GameConstants.myName);
                    Debug.Log("gameOver 4");
                    Application.LoadLevel("GameOver");
                }
                else
                {
                    // Any remaining case is a loss, including every innings ending that is not in
                    // multiplayer mode.
                    GameConstants.matchStatus = "normal";
                    GameConstants.winnerName = GameConstants.oppName;
                    PlayerXPCounter.MatchLose();
                    GameServicesHelper.sendTextMessage("GameOverNormal," + GameConstants.oppName);
                    Debug.Log("gameOver 3");
                    Application.LoadLevel("GameOver");

                }

            }
        }
    }
	/// <summary>
	/// Pulses the animator parameter. BallID is set to the delivery id after 0.1 seconds and reset
	/// to 0 on a later frame, so the bowler's transition fires once instead of repeating while the
	/// value stays set.
	/// </summary>
	IEnumerator ChangeBall(int num){
		yield return new WaitForSeconds (0.1f);
		// In practice and on the host, ballCount has already been incremented by the caller by the
		// time this runs.
		bowler.SetInteger ("BallID", num);

		yield return new WaitForSeconds (0f);
		bowler.SetInteger ("BallID", 0);
		// Only the host schedules MoveBowler (see ShowBowlerNotification), so on the guest the
		// ball count advances here instead. This keeps ballNum correct for PutRun.
		if (GameConstants.gameModeID == GameModeName.MultiPlayer && PlayerPrefs.GetString ("host") != GameConstants.MyPlayerID) {
			ballCount++;
			PlayerPrefs.SetInt ("ballNum", ballCount);
		}

		// PutRun starts only after the bowler pulse, so its 3.5-second wait is measured from about
		// 0.1 seconds after the delivery began.
		StartCoroutine ("PutRun");
	}
	/// <summary>
	/// Uses the same set-then-clear pulse as ChangeBall, this time on the keeper's KeeperAction
	/// parameter. delayKeeper calls it again later with the catch or stop action.
	/// </summary>
	IEnumerator KeeperAction(int num){
		yield return new WaitForSeconds (0.1f);
		keeper.SetInteger ("KeeperAction",num);

		yield return new WaitForSeconds (0f);
		keeper.SetInteger ("KeeperAction",0);
	}
	/// <summary>
	/// The non-striker waits 1 second for types 1 and 4 and 2 seconds for the other types, plays
	/// state num, and chains SetToIdl unless num is 3. For a type 1 bowler, state 1 plays at about
	/// 1 second and state 3 at about 2.5 seconds (1 + 0.5 + 1). For type 2, state 3 plays at about
	/// 4.5 seconds.
	/// </summary>
	IEnumerator NonStrikerAction(int num){
		// TypeOfBowler is read from PlayerPrefs on every call, so a change in the preference takes
		// effect on the next delivery.
		if ((PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) || (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4)) {
			yield return new WaitForSeconds (1f);
			nonStriker.SetInteger ("NSState", num);
			yield return new WaitForSeconds (0f);
			nonStriker.SetInteger ("NSState", 0);
			if (num != 3) StartCoroutine ("SetToIdl");
		} else {
			yield return new WaitForSeconds (2f);
			nonStriker.SetInteger ("NSState", num);
			yield return new WaitForSeconds (0f);
			nonStriker.SetInteger ("NSState", 0);
			if (num != 3) StartCoroutine ("SetToIdl");
		}
	}
	/// <summary>
	/// Plays non-striker state 3 half a second after each run-up. This runs once a delivery,
	/// because state 3 does not start SetToIdl again.
	/// </summary>
	IEnumerator SetToIdl(){
		yield return new WaitForSeconds (0.5f);
		StartCoroutine (NonStrikerAction (3));
	}
	/// <summary>
	/// Places the bounce marker for the delivery id and bowler type. It slides the keeper
	/// horizontally to the marker's x plus a fixed offset, keeping its own y, and schedules the
	/// keeper's action after a delay. For example, id 1 with type 1 puts the marker at x -0.2, the
	/// keeper at -0.3, and plays action 5 after 2.4 seconds. An id or type with no branch leaves
	/// the marker visible at its previous position.
	/// </summary>
	void setMarkerPosition(int deliveryId){
		marker.gameObject.SetActive (true);
		// Cases 7 and 8 have no type 2 branch, and cases 9 to 12 have no type 3 branch.
		// MoveBowler's random ranges never produce those combinations.
		switch (deliveryId) {
		case 1: 
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {				
					keeperTym = 0.20f;
					marker.transform.localPosition = new Vector3 (-0.2f, -0.6f, 0);

					// Only the x coordinate follows the marker. Keeping the keeper's current y
					// holds it on its own line behind the stumps.
					keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f,keeperParent.gameObject.transform.position.y);
					StartCoroutine (delayKeeper (5, 2.4f));
				
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
			
				keeperTym = 0.05f; 
				marker.transform.localPosition = new Vector3 (-0.2f, -0.6f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.6f));
			

			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 3) {
				marker.transform.localPosition = new Vector3 (-0.16f, -0.43f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.65f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 2) {
				marker.transform.localPosition = new Vector3 (0.74f, -0.66f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 1f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.75f));
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {

				keeperTym = 0.05f; 
				marker.transform.localPosition = new Vector3 (-0.2f, -0.6f, 0);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x + 0.2f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 1.9f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {

				keeperTym = 0.10f; 
				marker.transform.localPosition = new Vector3 (-0.2f, -0.6f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x + 0.2f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.2f));

			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 3) {
				marker.transform.localPosition = new Vector3 (-0.24f, -1f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x + 0.1f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.75f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 2) {
				marker.transform.localPosition = new Vector3 (0.67f, -0.65f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 1.2f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.75f));
			}
			break;
		case 3:
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {

				keeperTym = 0; 
				marker.transform.localPosition = new Vector3 (0.16f, -0.65f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.0f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				keeperTym = 0; 
				marker.transform.localPosition = new Vector3 (0.16f, -0.65f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.4f));

			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 3) {
				marker.transform.localPosition = new Vector3 (-0.24f, -0.86f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.05f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.25f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 2) {
				marker.transform.localPosition = new Vector3 (0.295f, -0.789f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 1.5f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.7f));
			}
			break;
		case 4:
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
				marker.transform.localPosition = new Vector3 (0.2f, -0.64f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				marker.transform.localPosition = new Vector3 (0.2f, -0.64f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.2f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.4f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 3) {
				marker.transform.localPosition = new Vector3 (0.12f, -0.5f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x + 0.1f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.05f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 2) {
				marker.transform.localPosition = new Vector3 (1.24f, -1.03f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 1.8f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.7f));
			}
			break;
		case 5:
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
				marker.transform.localPosition = new Vector3 (0.2f, -1.03f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.2f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				marker.transform.localPosition = new Vector3 (0.2f, -1.03f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.2f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.4f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 3) {
				marker.transform.localPosition = new Vector3 (-0.2f, -0.5f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x + 0.1f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.05f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 2) {
				marker.transform.localPosition = new Vector3 (0.68f, -1.03f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 1.5f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.7f));
			}
			break;
		case 6:
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
				marker.transform.localPosition = new Vector3 (-0.14f, -1.03f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x + 0.3f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.1f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				marker.transform.localPosition = new Vector3 (-0.14f, -1.03f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x + 0.3f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.7f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 3) {
				marker.transform.localPosition = new Vector3 (0.26f, -0.88f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x + 0.1f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.95f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 2) {
				marker.transform.localPosition = new Vector3 (0.72f, -1.03f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 1.2f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.7f));		
			}
			break;
		case 7:
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
				keeperTym = 0.1f; 
				marker.transform.localPosition = new Vector3 (0.17f, -1.03f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x + 0.2f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.1f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				marker.transform.localPosition = new Vector3 (0.17f, -1.03f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x + 0.2f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.25f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 3) {
				marker.transform.localPosition = new Vector3 (0.26f, -0.5f, 0);

				// Random.Range(0, 11) yields 0 to 10. Two of these eleven values, 3 and 6, give
				// the alternative keeper move, a chance of about 18% per type 3 delivery with id
				// 7.
				int keeperChance=UnityEngine.Random.Range(0,11);

				// The rarer case moves the keeper 0.8 to the left of the marker and plays action 3
				// slightly earlier (2.85 seconds against 2.9).
				if (((keeperChance == 3) || (keeperChance == 6))) {
					keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.8f,keeperParent.gameObject.transform.position.y);
					StartCoroutine (delayKeeper (3, 2.85f));
				} else {
					keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x + 0.05f,keeperParent.gameObject.transform.position.y);
					StartCoroutine (delayKeeper (6, 2.9f));
				}
			}
			break;
		case 8:
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
				marker.transform.localPosition = new Vector3 (-0.2f, -1.09f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.0f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				marker.transform.localPosition = new Vector3 (-0.2f, -1.09f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.3f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 3) {
				marker.transform.localPosition = new Vector3 (-0.5f, -0.835f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.8f));
			}
			break;
		case 9:
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
				marker.transform.localPosition = new Vector3 (0.38f, -1.49f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (4, 2.3f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				marker.transform.localPosition = new Vector3 (0.38f, -1.49f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (4, 2.6f));
			}
			break;
		case 10:
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
				marker.transform.localPosition = new Vector3 (0.38f, -0.49f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.1f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				marker.transform.localPosition = new Vector3 (0.38f, -0.47f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.5f));
			}
			break;
		case 11:
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
				marker.transform.localPosition = new Vector3 (-0.19f, -1.43f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x + 0.1f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (4, 2.5f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				marker.transform.localPosition = new Vector3 (-0.19f, -1.43f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (4, 2.9f));
			}
			break;
		case 12:
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
				marker.transform.localPosition = new Vector3 (-0.04f, -1.43f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (4, 2.5f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				marker.transform.localPosition = new Vector3 (-0.04f, -1.43f, 0);

				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f,keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (4, 2.7f));
			}
			break;
		}
	}
	/// <summary>
	/// Public coroutine that hides the marker after 0.1 seconds. Nothing in this class starts it,
	/// while setMarkerPosition shows the marker again on every delivery.
	/// </summary>
	public IEnumerator deactiMarker(){
		
		yield return new WaitForSeconds (0.1f);
		marker.gameObject.SetActive (false);
	}
	/// <summary>
	/// action is the keeper animation number and delay is the time in seconds before it plays.
	/// </summary>
	IEnumerator delayKeeper(int action, float delay){
		// This is stored before the wait, so other code can read the pending keeper action during
		// the ball's flight.
		KeeperActionNum = action;
		yield return new WaitForSeconds (delay);
		StartCoroutine (KeeperAction (action));
	}

	/// <summary>
	/// Updates the scoreboard for the ball just bowled. It marks the ball's slot, refreshes the
	/// remaining-runs text and sends the ball record from the host, and then updates the over and
	/// ball labels from ballNum.
	/// </summary>
	IEnumerator PutRun(){


		// The 3.5-second wait leaves the delivery and the batsman's response time to finish before
		// the slot is marked.
		yield return new WaitForSeconds (3.5f);
		if (GameConstants.gameModeID == GameModeName.Practice) {
			// The slot index is ballCount-1, which relies on ballCount having been incremented for
			// this ball. For ball 1, ballCount is 1 and slot 0 is marked.
			runTextP[ballCount-1].GetComponent<UISprite> ().spriteName = "BallScore";

		}
		if (GameConstants.gameModeID == GameModeName.MultiPlayer) {
			runTextM[ballCount-1].GetComponent<UISprite> ().spriteName = "BallScore";


		}

		if (GameConstants.gameModeID == GameModeName.MultiPlayer) {
			if (GameConstants.MyPlayerID == PlayerPrefs.GetString ("host")) {
				// Runs still needed, clamped to 0 for display. With test_RemainingTarget 40, a
				// total of 12 and ballNum 2, the text reads "Need 29 runs in 4 balls".
				int scoreTemp = test_RemainingTarget + 1 - m_oBat.TotalRunScored;
				if (scoreTemp < 0) {
					m_oBat.test_StatsRemaining.text = ("Need " + 0 + " runs in " + (6-PlayerPrefs.GetInt("ballNum",0)).ToString () + " balls");
				} else {
				
					m_oBat.test_StatsRemaining.text = ("Need " + scoreTemp.ToString () + " runs in " + (6-PlayerPrefs.GetInt("ballNum",0)).ToString () + " balls");
				}
				// The host sends the ball record built in MoveBowler and the format methods only
				// here, after the result is known.
				m_MPController.sendBallData();
			}
			// On every sixth ball the overs label shows ballNum / 6 and the ball label resets to
			// 0. For example, ballNum 6 shows over "1" and ball "0".
			if (PlayerPrefs.GetInt ("ballNum", 0) % 6 == 0) {
				overTxtM.text = (PlayerPrefs.GetInt ("ballNum", 0) / 6).ToString ();
				ballNumtxtM.text = "0";
			} else {
				ballNumtxtM.text = PlayerPrefs.GetInt ("ballNum", 0).ToString ();
			}
			

		} else {

			// Practice counts overs with its own counter because ballNum returns to 1 after each
			// over.
			if (PlayerPrefs.GetInt ("ballNum", 0) % 6 == 0) {
				overCountP++;
				Debug.Log ("OverCount  " + overCountP);
				overTxtP.text = (overCountP).ToString ();
				ballNumtxtP.text = "0";
			} else {
				
				ballNumtxtP.text = PlayerPrefs.GetInt ("ballNum", 0).ToString ();
			}
		}



	}

	/// <summary>
	/// Guest-side copy of PutRun. x is the 1-based ball number within the over and y is the running
	/// count of deliveries the guest has been sent.
	/// </summary>
	public IEnumerator PutRunForClient(int x,int y){
		// Waits the same 3.5 seconds as PutRun so that the two devices' scoreboards change at the
		// same point in the delivery.
		yield return new WaitForSeconds (3.5f);
		runTextM[x-1].GetComponent<UISprite> ().spriteName = "BallScore";
		// Uses the same remaining-target arithmetic as the host side. It is clamped to 0 below.
		int scoreTemp = test_RemainingTarget + 1 - m_oBat.TotalRunScored;
		Debug.Log("CLIENT RUN : Bowler Put Run For Client  "+ballCount+","+scoreTemp);
		// A y that is a multiple of 6 completes an over. For example, y = 6 shows over "1" and
		// ball "0".
		if (y % 6 == 0) {
			overTxtM.text = (y / 6).ToString ();
			ballNumtxtM.text = "0";
		} else {
			ballNumtxtM.text = y.ToString ();
		}
		if (scoreTemp < 0) {
			scoreTemp = 0;
		}
		// Balls left are counted from x. For example, x = 4 gives "runs in 2 balls".
		m_oBat.test_StatsRemaining.text = ("Need " + scoreTemp.ToString () + " runs in " + (6-x).ToString () + " balls");
		
	
	}

	/// <summary>
	/// Multiplayer start countdown. In innings 1, the host picks and stores the bowler type, both
	/// devices show a start popup, and the 5-to-1 countdown takes 1.3 seconds per step (6.5 seconds
	/// in all). Later innings run the same countdown at 0.03 seconds per step. Both paths end with
	/// ShowBowlerNotification.
	/// </summary>
	IEnumerator Timer(){

		// This is computed once, so the whole countdown uses the host status at the time it
		// started.
		bool isHost = ( GameConstants.MyPlayerID == (PlayerPrefs.GetString("host")));
		Debug.Log("Timer called  " + GameConstants.gameModeID);
		if (GameConstants.InningNo == 1) {
			if (isHost) {
                if (!GameConstants.isTestMatch)
                {
                    startPop1.gameObject.SetActive(true);
                }
                else if (GameConstants.isTestMatch)
                {
                    test_Inn01_StartPop01.gameObject.SetActive(true);
                }
					// Random.Range(1, 4) yields 1, 2 or 3, so this pick can be a fast, leg spin or
					// off spin bowler, but never type 4.
					GameConstants.typeOfBowler = UnityEngine.Random.Range (1, 4);
					PlayerPrefs.SetInt ("TypeOfBowler", GameConstants.typeOfBowler);
			} else {
                if (!GameConstants.isTestMatch)
                {
				startPop2.gameObject.SetActive (true);
                }
                else if (GameConstants.isTestMatch)
                {
                    test_Inn01_StartPop02.gameObject.SetActive(true);
                }
			}
			// The acknowledgement flag is cleared before the countdown, so an acknowledgement left
			// over from earlier cannot suppress the sends below.
			m_MPController.controlDataAcked=false;
			//Timer

			timertxt.text = 5.ToString ();
			timertxt2.text = 5.ToString ();
			testTimer08.text =testTimer07.text=testTimer06.text=testTimer05.text=testTimer04.text=testTimer03.text=testTimer02.text=testTimer01.text =  5.ToString ();
			// The host sends the control data at the "4" step and again at the "1" step, and the
			// second send is skipped once the guest has acknowledged the first.
			yield return new WaitForSeconds (1.3f);
			timertxt.text = 4.ToString ();
			timertxt2.text = 4.ToString ();

            testTimer08.text = testTimer07.text = testTimer06.text = testTimer05.text = testTimer04.text = testTimer03.text = testTimer02.text = testTimer01.text = 4.ToString();
			if (isHost && !m_MPController.controlDataAcked) {
				m_MPController.sendGameControlData ();
			}
			yield return new WaitForSeconds (1.3f);
			timertxt.text = 3.ToString ();
			timertxt2.text = 3.ToString ();

            testTimer08.text = testTimer07.text = testTimer06.text = testTimer05.text = testTimer04.text = testTimer03.text = testTimer02.text = testTimer01.text = 3.ToString();
			yield return new WaitForSeconds (1.3f);
			timertxt.text = 2.ToString ();
			timertxt2.text = 2.ToString ();
            testTimer08.text = testTimer07.text = testTimer06.text = testTimer05.text = testTimer04.text = testTimer03.text = testTimer02.text = testTimer01.text = 2.ToString();
			yield return new WaitForSeconds (1.3f);
			timertxt.text = 1.ToString ();
			timertxt2.text = 1.ToString ();
            testTimer08.text = testTimer07.text = testTimer06.text = testTimer05.text = testTimer04.text = testTimer03.text = testTimer02.text = testTimer01.text = 1.ToString();
			if (isHost && !m_MPController.controlDataAcked) {
				m_MPController.sendGameControlData ();
			}
			yield return new WaitForSeconds (1.3f);
			// All four start popups are hidden whichever one was shown, so it does not matter here
			// which branch ran.
			startPop1.gameObject.SetActive (false);
			startPop2.gameObject.SetActive (false);
            test_Inn01_StartPop01.SetActive(false);
            test_Inn01_StartPop02.SetActive(false);
		} else {
			// In later innings the countdown labels are updated as well, but only for about 0.15
			// seconds, since no popup is shown and nothing needs to sync.
			timertxt.text = 5.ToString ();
			testTimer08.text = testTimer07.text = testTimer06.text = testTimer05.text = testTimer04.text = testTimer03.text = testTimer02.text = testTimer01.text = 5.ToString();
			yield return new WaitForSeconds (0.03f);
			timertxt.text = 4.ToString ();
			testTimer08.text = testTimer07.text = testTimer06.text = testTimer05.text = testTimer04.text = testTimer03.text = testTimer02.text = testTimer01.text = 4.ToString();
			yield return new WaitForSeconds (0.03f);
			timertxt.text = 3.ToString ();
			testTimer08.text = testTimer07.text = testTimer06.text = testTimer05.text = testTimer04.text = testTimer03.text = testTimer02.text = testTimer01.text = 3.ToString();
			yield return new WaitForSeconds (0.03f);
			timertxt.text = 2.ToString ();
			testTimer08.text = testTimer07.text = testTimer06.text = testTimer05.text = testTimer04.text = testTimer03.text = testTimer02.text = testTimer01.text = 2.ToString();
			yield return new WaitForSeconds (0.03f);
			timertxt.text = 1.ToString ();
			testTimer08.text = testTimer07.text = testTimer06.text = testTimer05.text = testTimer04.text = testTimer03.text = testTimer02.text = testTimer01.text = 1.ToString();
			yield return new WaitForSeconds (0.03f);
			}
		// The only result of an unacknowledged control message is this log line. The match goes on
		// regardless.
		if(isHost && !m_MPController.controlDataAcked && GameConstants.InningNo == 1){
			Debug.Log("MP : Players are not in sync at game startup ");
		}
		// In practice this coroutine is never started, so this check only confirms the mode before
		// the bowler is set up.
		if (GameConstants.gameModeID == GameModeName.MultiPlayer) {
			Debug.Log ("invoke repeat bowler");
			StartCoroutine (ShowBowlerNotification ());
		}
	}
	/// <summary>
	/// Practice start button. The first time, it shows the tap-to-bat tutorial and blocks batting
	/// input through popUpOn, and deliveries wait for HideTutorial. Otherwise bowling starts after
	/// 0.5 seconds and repeats every 6.2 seconds.
	/// </summary>
	public void okPressed(){
		practiseStart.SetActive(false);
		if (!GameConstants.tutorialShown) {
			tapToBat.SetActive (true);
			BatsManFunctionality.popUpOn=true;
		} else {
			// The 6.2-second period is longer than the 3.5-second PutRun wait plus the animations,
			// so each ball's scoreboard update comes before the next delivery starts.
			InvokeRepeating("MoveBowler",0.5f,6.2f);
		}
	}
	/// <summary>
	/// Closing the tutorial clears the batting block, records that the tutorial was shown so it is
	/// skipped next time, and starts the same practice delivery loop as okPressed.
	/// </summary>
	public void HideTutorial(){
		BatsManFunctionality.popUpOn=false;
		tapToBat.SetActive (false);
		GameConstants.tutorialShown = true;

		InvokeRepeating ("MoveBowler", 0.5f, 6.2f);
	}

	/// <summary>
	/// Receives the batting total sent with "GameInterval" and applies it on this device. In the
	/// single-innings format, innings 1 sets the target to run + 1. In the test format, the guest
	/// repeats the lead arithmetic of MoveBowlerEndTestMatch, so both sides hold the same testLead
	/// and TargetRun.
	/// </summary>
	public void intervalAtClient(int run){
		
        if(!GameConstants.isTestMatch)
        {
            if (GameConstants.InningNo == 1)
            {
                interFacepanel2.gameObject.SetActive(true);
                // With run = 30, the target shown and stored is 31. MoveBowlerEndMatch then treats
                // 30 as a draw and 31 as a win.
                scoreC.text = (run + 1).ToString();
                PlayerPrefs.SetInt("TargetRun", run + 1);
            }
        }
        else if(GameConstants.isTestMatch)
        {
            Debug.Log("Runs: " + run);
            if (GameConstants.InningNo == 1)
            {
                // The test format stores the raw first-innings total as both the lead and
                // TargetRun, with no + 1. The + 1 is added only in the final innings checks.
                test_Inn01_Interface02.gameObject.SetActive(true);
                scoreC.text = run.ToString();
                GameConstants.testLead = 0;
                GameConstants.testLead = run;
                GameConstants.testP2_Inn01_Score = run;
                Debug.Log("TestLead: " + GameConstants.testLead);
                PlayerPrefs.SetInt("TargetRun", run);
                
            }
            else if (GameConstants.InningNo == 2)
            {
                // As on the host side, the lead becomes the previous lead minus run. A lead of 50
                // with run 35 gives 15.
                test_Inn02_Start01.gameObject.SetActive(true);
                GameConstants.testP2_Inn01_Score = run;
                scoreC.text = run.ToString();
                //if bowler has lead

                if (run < GameConstants.testLead)
                {
                    Debug.Log("TestLeadOLD: " + GameConstants.testLead + " Runs: " + run);
                    GameConstants.testLead -= run;
                    Debug.Log("TestLeadNew: " + GameConstants.testLead);
                }
                else if (run > GameConstants.testLead)
                {
                    Debug.Log("TestLeadOLD: " + GameConstants.testLead + " Runs: " + run);
                    GameConstants.testLead -= run;
                    Debug.Log("TestLeadNew: " + GameConstants.testLead);
                }
                else
                    GameConstants.testLead = 0;
                
            }
            else if (GameConstants.InningNo == 3)
            {
                GameConstants.testP2_Inn02_Score = run;
                // The fourth-innings TargetRun is run plus the carried lead. A lead of 15 with run
                // 25 gives 40, so the final side needs 41.
                int score = run + GameConstants.testLead;
                
                test_Inn02_Interface02.gameObject.SetActive(true);
                scoreC.text = (score).ToString();

                PlayerPrefs.SetInt("TargetRun",score);

                Debug.Log("FINAL TARGET: " + score);
            }
        }
	}
	/// <summary>
	/// Closes the multiplayer tap-to-bat hint by itself after 3.5 seconds and marks the tutorial as
	/// shown, so it appears only once.
	/// </summary>
	IEnumerator FalseTapToBat(){

		yield return new WaitForSeconds (3.5f);
		BatsManFunctionality.popUpOn=false;
		tapToBat_Multiplayer.SetActive (false);
		GameConstants.tutorialShown = true;

	}

	/// <summary>
	/// Final step of multiplayer start-up. It applies the uniforms, names the bowler type for 1.5
	/// seconds, shows the one-time tap hint on the host, activates the bowler model chosen by
	/// TypeOfBowler, and on the host alone starts the repeating MoveBowler.
	/// </summary>
	public IEnumerator ShowBowlerNotification(){

		Debug.Log ("BOWLER : Timer called123  "+ GameConstants.mycolorCode+ "  "+ GameConstants.OppcolorCode);

		yield return new WaitForSeconds(0.05f);
		// changeClotherDelay waits 0.01 seconds, so the colours are applied while the notification
		// is already showing.
		StartCoroutine (changeClotherDelay());
		bowlerNotification.gameObject.SetActive (true);
		// The label reads GameConstants.typeOfBowler, while the model below reads the TypeOfBowler
		// preference. Timer sets both to the same value on the host.
		if (GameConstants.typeOfBowler == 1) {
			bowlerNotificationtxt.text = ("FAST BOWLER");
		} else if (GameConstants.typeOfBowler == 2) {
			bowlerNotificationtxt.text = ("LEG SPIN BOWLER");
		} else if (GameConstants.typeOfBowler == 3) {
			bowlerNotificationtxt.text = ("OFF SPIN BOWLER");
		} else if (GameConstants.typeOfBowler == 4) {
			bowlerNotificationtxt.text = ("MEDIUM PACE BOWLER");
		} else {
			bowlerNotificationtxt.text = ("BOWLER GETTING READY");
		}
		yield return new WaitForSeconds (1.5f);
		Debug.Log ("BOWLER : After 1.5f");
		bowlerNotification.gameObject.SetActive (false);
		// Only the host bats at this point, so only the host gets the hint, and FalseTapToBat
		// hides it again.
		if (GameConstants.MyPlayerID == (PlayerPrefs.GetString("host")) && !GameConstants.tutorialShown) {
			tapToBat_Multiplayer.SetActive (true);
			BatsManFunctionality.popUpOn=true;
			StartCoroutine(FalseTapToBat());
		}
        Debug.Log("BOWLER : Moving bowler : " + PlayerPrefs.GetInt("TypeOfBowler",-999));
		// This uses the same index mapping as the practice setup in Start, without recolouring
		// jerseys, since changeClotherDelay already set the multiplayer uniforms.
		if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
			for (int i = 0; i < 4; i++) {
				bowlerTypes [i].gameObject.SetActive (false);
			}
			ball = currBall [0];
			ballShadow = currShadow [0];
			bowlerTypes [0].gameObject.SetActive (true);
			bowler = bowlerTypes [0].GetComponent <Animator>();
			bowler.speed = 0.9f;
		}

		if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 3) {
			for (int i = 0; i < 4; i++) {
				bowlerTypes [i].gameObject.SetActive (false);
			}
			ball = currBall [3];
			ballShadow = currShadow [3];
			bowlerTypes [3].gameObject.SetActive (true);
			bowler = bowlerTypes [3].GetComponent <Animator>();
		}
		if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 2) {
			for (int i = 0; i < 4; i++) {
				bowlerTypes [i].gameObject.SetActive (false);
			}
			ball = currBall [2];
			ballShadow = currShadow [2];
			bowlerTypes [2].gameObject.SetActive (true);
			bowler = bowlerTypes [2].GetComponent <Animator>();
			keeperParent.transform.localScale = new Vector3 (-1, 1, 1);
			nonStriker.gameObject.transform.position = new Vector3 (-1.8f, -2f, 0);
			nonStriker.gameObject.transform.localScale = new Vector3 (-0.9f, 0.9f, 0);
		}

		if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
			for (int i = 0; i < 4; i++) {
				bowlerTypes [i].gameObject.SetActive (false);
			}
			ball = currBall [1];
			ballShadow = currShadow [1];
			bowlerTypes [1].gameObject.SetActive (true);
			bowler = bowlerTypes [1].GetComponent <Animator>();
			bowler.speed = .8f;
		}

		// The host alone bowls by timer, with the first delivery 1.5 seconds after this call and
		// one every 6.2 seconds after that. The guest's ball count advances in ChangeBall instead.
		if (GameConstants.MyPlayerID == (PlayerPrefs.GetString("host"))) {
			InvokeRepeating ("MoveBowler", 1.5f, 6.2f);
		}
	}

	/// <summary>
	/// Copies this player's selected colour code into GameConstants and sends it as
	/// "Uniform,&lt;code&gt;" so the other device can learn the colour.
	/// </summary>
	void UniformApply(){
		
		GameConstants.mycolorCode=PlayerColors.colorCode;
		GameServicesHelper.sendTextMessage ("Uniform,"+GameConstants.mycolorCode.ToString());
	}
	/// <summary>
	/// The batsmen wear the host's colour and the bowler and keeper the guest's. The host applies
	/// its own code to the batsmen, and the guest applies the opponent's code to them.
	/// </summary>
	IEnumerator changeClotherDelay(){
		yield return new WaitForSeconds(0.01f);
	 
		if (GameConstants.MyPlayerID == (PlayerPrefs.GetString("host"))) { 
			m_oChangeUniform.ApplyColorToBatsMan(GameConstants.mycolorCode);
			m_oChangeUniform.ApplyColorToBowlerKeeper(GameConstants.OppcolorCode);
		}else{
			m_oChangeUniform.ApplyColorToBatsMan(GameConstants.OppcolorCode);
			m_oChangeUniform.ApplyColorToBowlerKeeper(GameConstants.mycolorCode);
		}

	}
	/// <summary>
	/// Practice batsmen get a white jersey with blue stripes. Then the bowler and keeper are
	/// coloured using the random opponent code.
	/// </summary>
	void UniformForPractiseMode(){

		batsman01Jersey.color = Color.white;
		batsman01Stripes.color = new Color (.15f, 0.4f, 0.66f);
		batsman02Jersey.color = Color.white;
		batsman02Stripes.color = new Color (.15f, 0.4f, 0.66f);
		bowlerKeeperFirst();
	}

	/// <summary>
	/// If the random code differs from the player's own code, it is used as the opponent uniform.
	/// Otherwise the code one below it is used, so the bowling side does not match the player's
	/// colour. For example, with a player code of 5 and a random 5, code 4 is used.
	/// </summary>
	void  bowlerKeeperFirst(){
		if (randomColorPra != PlayerColors.colorCode) {
			m_oColors.OppUniform(randomColorPra);
			keeperJersey.color = Color.white;
			keeperStripes.color = new Color (.15f, 0.4f, 0.66f);
			bowJer.color = Color.white;
			bowStr.color = new Color (.15f, 0.4f, 0.66f);
		} else {
			// With randomColorPra limited to 1..16 by Start, this check passes whenever this
			// branch is reached.
			if(randomColorPra<17){m_oColors.OppUniform(randomColorPra-1);}
			keeperJersey.color = Color.white;
			keeperStripes.color = new Color (.15f, 0.4f, 0.66f);
			bowJer.color = Color.white;
			bowStr.color = new Color (.15f, 0.4f, 0.66f);
		}
	}
	/// <summary>
	/// Pausing the app during a multiplayer match forfeits it. The device tells the opponent, takes
	/// the room bet from the coins, updates the coin display and returns to the main menu with
	/// redirect code 3. Pausing in practice hands over to the batsman's pause handling.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		if (pauseStatus && GameConstants.gameModeID==GameModeName.MultiPlayer) {
			
			// The opponent is told before the scene changes, because after loading the main menu
			// this object no longer exists to send anything.
			GameServicesHelper.sendTextMessage("GameInterrupt1");
			GameCurrency.CoinsDeducted(GameConstants.roomBet);
			UpdateCoins.CallUpdate(GameConstants.MyCoins);
			MainMenuManager.isRedirect = 3;
			Application.LoadLevel("MainMenu");
		} 
		else if (pauseStatus && GameConstants.gameModeID==GameModeName.Practice){
			//when practice mode pause
			if(pauseStatus){
				// The outer condition already requires pauseStatus, so a practice pause always
				// reaches the batsman's PracticePause.
				m_oBat.PracticePause();
			} else if(!m_oBat.PractiseWarning.gameObject.activeSelf){
				Time.timeScale=0.9f;
			}
		}
	}
}
