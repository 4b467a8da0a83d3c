/*
 * Runs the bowling side of a cricket run chase: it sets team colours and scoreboards, then bowls
 * deliveries on a timer until the target is reached or the overs run out. ShowBowlerNotification
 * starts each over, either straight away or after HideTutorial, and it picks and announces the
 * bowler, activates that bowler's model, ball and shadow, and repeats MoveBowler every 6.2
 * seconds. Each MoveBowler call draws a random delivery id for the current bowler type, and that
 * id drives both the bowler animation (ChangeBall) and the marker and keeper placement
 * (SetMarkerPos). PutRun then updates the scoreboard about 3.6 seconds later. After six balls
 * MoveBowler stops the repeat and decides between win, loss and the next over. The bowler type is
 * read from the PlayerPrefs key TypeOfBowler each time it matters, and ball count, delivery id and
 * keeper timing are kept in static fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BigMatchBowler : MonoBehaviour
{
	//**********State Variables*********

	public int overCount;
	/// <summary>
	/// Runs needed to win, copied from GameConstants in Awake and raised to 0 in Start if negative;
	/// MoveBowler compares bigBatsman.totalRunsScored against it.
	/// </summary>
	public int targetRuns = 0;
	/// <summary>
	/// Copy of the batsman's total, taken in PutRun after each delivery.
	/// </summary>
	public int runsAcquired;
	/// <summary>
	/// Overs available; Start turns it into bowlsRemainCount at six balls per over, and MoveBowler
	/// ends the match as lost once overCount reaches it.
	/// </summary>
	public int targetOver = 0;
	public int targetWickets = 0;
	public string playCountry,oppCountry;
	
	public Animator bowler;
	public Animator keeper;
	public Animator nonStriker;

	/// <summary>
	/// Bowler models used by ShowBowlerNotification: TypeOfBowler 1 uses index 0, 4 uses 1, 2 uses
	/// 2 and 3 uses 3, so at least four entries are required.
	/// </summary>
	public GameObject[] bowlerTypes ;
	
	
	/// <summary>
	/// Delivery id for the current ball, drawn in MoveBowler; it is static, so when TypeOfBowler
	/// matches none of the four types it keeps the previous ball's value.
	/// </summary>
	public static int ballID;
	/// <summary>
	/// Ball and shadow in play; ShowBowlerNotification swaps them for the currBall and currShadow
	/// entries of the active bowler.
	/// </summary>
	public GameObject ball;
	public GameObject ballShadow;
	
	public GameObject keeperParent;
	/// <summary>
	/// Indexed the same way as bowlerTypes, one ball and one shadow per bowler model.
	/// </summary>
	public GameObject[] currBall;
	public GameObject[] currShadow;
	//**********Tracker Variables************

	public GameObject marker;
	//**********Ball Run Gathered*************

	public Transform[] runText;
	/// <summary>
	/// Balls bowled in the current over, 0 to 6; it is reset in Start and at each over's end, and
	/// PutRun uses ballCount - 1 as the runText slot, so runText needs six entries.
	/// </summary>
	public static int ballCount = 0;
	
	//*********.. UI
	
	public UILabel overText;
	public UILabel ballNumText;

	/// <summary>
	/// Set only for some pace deliveries in SetMarkerPos; the other cases leave the previous value
	/// in place.
	/// </summary>
	public static float keeperTym ;
	public static int KeeperActionNum;
	
	public UILabel score;
	
	public BigMatchBatsman bigBatsman;

	//**********Notification Panel************
	
	public GameObject MatchUIPanel;
	public GameObject bowlerNotification;
	public UILabel bowlerNotifText;
	public UILabel targetRun;
	public UILabel remainingBalls;

	//***********For Bowling Ball management*************
	
	public static bool ballThrow;
	
	//********** Material change *****************
	public SpriteRenderer batsman01Jersey;
	public SpriteRenderer batsman01Stripes;

	public SpriteRenderer batsman02Jersey;
	public SpriteRenderer batsman02Stripes;
	
	public SpriteRenderer keeperJersey;
	public SpriteRenderer keeperStripes;
	
	public SpriteRenderer bowJer;
	public SpriteRenderer bowStr;

	public SpriteRenderer[] bowlerJersey;
	public SpriteRenderer[] bowlerStripes;
	
	public PlayerColors playerCols;
	//**************Tutorial ***************
	public GameObject tapToBat;
	
	// Field Check
	public GameObject warning;
	
	/// <summary>
	/// Time.time at the moment the latest MoveBowler call began.
	/// </summary>
	public float bowlStartTime;

	public UISprite myCountryFlag , oppCountryFlag;
	public UILabel myCountryName , oppCountryName;

	public UILabel myRunsText,myWicketsText,oppRunsText,oppWicketsText;

	/// <summary>
	/// Balls left in the innings: targetOver × 6 at Start, minus one per delivery; with 2 overs it
	/// counts 12, 11, 10 and so on, and feeds the "Need … runs in … balls" text.
	/// </summary>
	public int bowlsRemainCount = 0;
	/// <summary>
	/// Looked up by object name in Awake and used by both uniform methods.
	/// </summary>
	private  PlayerColors m_oColors = null;

	public BigMatchHelper bigHelper;
	/// <summary>
	/// Match totals read from bigHelper in Awake and shown as labels in Start.
	/// </summary>
	public int myScore, oppScore;
	public int myWickets,oppWickets;
	/// <summary>
	/// Static, so it keeps its value across scene loads; only the two ad handlers set it.
	/// </summary>
	public static bool isInterstititialLoaded = false;


	/// <summary>
	/// Reads the match setup from GameConstants and bigHelper and colours the players; Unity runs
	/// Awake before Start, so Start can fill its labels from these fields.
	/// </summary>
	void Awake()
	{
		// Stops the screen dimming while deliveries run on timers.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// The country code serves both as label text and as flag sprite name, so a flag sprite
		// must exist under that exact code.
		myCountryName.text = myCountryFlag.spriteName = GameConstants.bigMatchMyCountry;
		oppCountryName.text = oppCountryFlag.spriteName = GameConstants.bigMatchOppCountry;

		// MyUniformApply and OppUniformApply below call m_oColors, so this lookup must come first.
		m_oColors = GameObject.Find("ColorScripts").GetComponent<PlayerColors>();

		// Order matters: MyUniformApply copies the PlayerColors statics to the batsmen before
		// OppUniformApply runs OppUniform and copies the same statics to keeper and bowlers.
		MyUniformApply();
		OppUniformApply();
		myScore = bigHelper.GetMyRuns();
		myWickets = bigHelper.GetMyWickets();
		oppScore = bigHelper.GetOppRuns();
		oppWickets = bigHelper.GetOppWickets	();
		// Targets are copied once here; later changes to GameConstants do not affect a match
		// already running.
		targetOver = GameConstants.bigMatchTargetOver;
		targetRuns =  GameConstants.bigMatchTargetRuns;
		targetWickets = GameConstants.bigMatchTargetWickets;
		
	}

	//**********************************************

	// Use this for initialization
	void Start ()
	{

		
		FlurryHelper.logEvent("Start Screen",false);
		FlurryHelper.logEvent("Start screen - Big Match", false);

		// Clears both loss reasons so GameOver sees only what this match sets; MoveBowler sets
		// bBigMatchOverLose when the overs run out.
		GameConstants.bBigMatchOverLose = false;
		GameConstants.bBigMatchWicketLose = false;
		
		// For example, a target of 3 overs gives 18 balls.
		bowlsRemainCount = targetOver *6;

		// A negative target becomes 0, so the "Need" text never shows a negative number; with a
		// target of 0 the first MoveBowler call already meets the win test.
		if(targetRuns <= 0)
		{
			targetRuns = 0;

		}

		bigBatsman.statsNeeded.text = "Need " + targetRuns.ToString() + " runs in " + bowlsRemainCount.ToString() + " balls";

		Debug.Log("TargetRuns:" + targetRuns);
		
		myRunsText.text = myScore.ToString();
		myWicketsText.text = myWickets.ToString();
		

		oppRunsText.text = oppScore.ToString();
		oppWicketsText.text = oppWickets.ToString();


		warning.SetActive (false);
		// ballCount is static and outlives the scene, so it must be reset before the first over.
		ballCount = 0;
		
		// The marker stays hidden until SetMarkerPos shows it for the first delivery.
		marker.gameObject.SetActive(false);
		// Either shows the tutorial and waits for HideTutorial, or starts the first over at once.
		BeginMatch();
		
		//Adding inter ads init 
		if ( GameConstants.RemoveAds == 0){
			// Handlers are added only while ads are enabled; each handler removes both
			// subscriptions, so one request produces one update of isInterstititialLoaded.
			MoPubAndroidManager.onInterstitialLoadedEvent += HandleonInterstitialLoadedEvent;
			MoPubAndroidManager.onInterstitialFailedEvent += HandleonInterstitialFailedEvent;
			// Chooses the phone or tablet ad unit by device size.
			MoPubHelper.requestInterstitial (DeviceSize.isPhone () ? GameConstants.MOPUB_ANDROID_PHONE_INTER_ID : GameConstants.MOPUB_ANDROID_TAB_INTER_ID, null);
		}
	}
	
	// Update is called once per frame
	
	void Update ()
	{
	}
	
	//ball movement..
	public void MoveBowler ()
	{
		
		Debug.Log ("ball count " + ballCount);
		ballThrow = true;
		bowlStartTime = Time.time; 
		
		// Calls one to six of an over bowl a ball; the seventh call, 6.2 s after the sixth, closes
		// the over.
		if (ballCount < 6) {
			//Check goal
			if(bigBatsman.totalRunsScored >= targetRuns)
			{
				// The win is checked only when a delivery is due, so a winning hit is acted on at
				// the next MoveBowler call.
				Application.LoadLevel("GameOver");
				GameConstants.wasbigMatchWon = true;
				
			}

			
			// Reset before each ball so CheckCollsionBall starts the delivery with isRunScore
			// false.
			CheckCollsionBall.isRunScore = false;
			ball.SetActive (true);
			ballShadow.SetActive (true);
			
			// Random.Range with ints excludes the upper bound: types 1 and 4 draw ids 1–12, type 3
			// draws 1–8 and type 2 draws 1–6, matching the cases SetMarkerPos handles for each
			// type.
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
				ballID = Random.Range (1, 13);
				
			} else if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				
				ballID = Random.Range (1, 13);
			} else if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 3) {
				
				ballID = Random.Range (1, 9);
			} else if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 2) {
				ballID = Random.Range (1, 7);
			}
			// ChangeBall and SetMarkerPos receive the same ballID, so the bowler animation and the
			// marker and keeper placement agree; ChangeBall also schedules PutRun.
			StartCoroutine (ChangeBall (ballID));

			SetMarkerPos (ballID);

			// Generic keeper pulse 0.1 s in; the delivery-specific keeper action follows later
			// through delayKeeper.
			StartCoroutine (KeeperAction (1));
		
			// The coroutines started above first run after a wait, so PutRun sees the incremented
			// count: on the first ball ballCount becomes 1 and PutRun lights runText[0].
			ballCount++;

			bowlsRemainCount--;
			// Stored so PutRun can read it back and tell whether this ball completed an over.
			PlayerPrefs.SetInt ("ballNum", ballCount);
			StartCoroutine (NonStrikerAction (1));
		} else {
			
			// Stops the 6.2 s repeat; ShowBowlerNotification starts it again for the next over.
			CancelInvoke ("MoveBowler");
			
			// overCount is incremented in PutRun after each sixth ball. By the time this branch
			// runs, it already includes the over just bowled.
			// A target reached with the over's last ball wins before the overs are counted.
			if (bigBatsman.totalRunsScored >= targetRuns) {
				Application.LoadLevel("GameOver");
				GameConstants.wasbigMatchWon = true;
			} else if (overCount >= targetOver) {
				GameConstants.wasbigMatchWon = false;
				GameConstants.bBigMatchOverLose = true;
				Application.LoadLevel("GameOver");
				
				    
			} else {
				// For the next over, the ball indicators and the batsman's per-ball run board
				// return to empty before the new bowler is announced.
				foreach (var item in runText) {
					
					item.GetComponent<UISprite> ().spriteName = "BallScoreBG";
				}
				
				foreach (var item in bigBatsman.runboardText) {
					
					item.text = "0";
				}
				

				ballCount = 0;
				StartCoroutine (ShowBowlerNotification());
			
				
			}

		}
		
	} 
	
	// Uniform bowlers and batsmen
	void MyUniformApply()
	{
		
		// Maps the country code to the name PlayerColors.MyColors takes; any other code falls back
		// to "Default".
		if ( GameConstants.bigMatchMyCountry == "AUS")
		{	
			m_oColors.MyColors("Aus");
		}
		else if(GameConstants.bigMatchMyCountry == "SL")
		{
			m_oColors.MyColors("SL");
		}
		else if(GameConstants.bigMatchMyCountry == "SA")
		{
			m_oColors.MyColors("SA");
		}
		else if (GameConstants.bigMatchMyCountry == "IND")
		{
			
			m_oColors.MyColors("India");
		}
		else if (GameConstants.bigMatchMyCountry == "PAK")
		{
			
			m_oColors.MyColors("Pak");
		}
		else if(GameConstants.bigMatchMyCountry == "WI")
		{
			m_oColors.MyColors("WI");
		}
		else if( GameConstants.bigMatchMyCountry == "ENG")
		{
			m_oColors.MyColors("Eng");
		}
		else if(GameConstants.bigMatchMyCountry == "NZ")
		{
			m_oColors.MyColors("NZ");
		}
		else
		{
			m_oColors.MyColors("Default");
		}
		
		
		// Batsmen colours are copied from the static PlayerColors.myJersey and myStripes fields
		// right after MyColors runs.
		batsman01Jersey.color = batsman01Jersey.color = PlayerColors.myJersey;
		batsman02Jersey.color = batsman02Jersey.color = PlayerColors.myJersey;
		
		batsman01Stripes.color = batsman01Stripes.color  = PlayerColors.myStripes;
		batsman02Stripes.color = batsman02Stripes.color  = PlayerColors.myStripes;
		
	}
	
	// For keeper and bowlers
	
	void OppUniformApply()
	{
		//******* Setup Opp Colours **************
		
		if ( GameConstants.bigMatchOppCountry == "AUS")
		{
			// Maps the opponent code to an OppUniform index from 0 to 8, with 0 for any unknown
			// code.
			m_oColors.OppUniform(4);
		}
		else if(GameConstants.bigMatchOppCountry == "SL")
		{
			m_oColors.OppUniform(8);
		}
		else if(GameConstants.bigMatchOppCountry == "SA")
		{
			m_oColors.OppUniform(6);
		}
		else if (GameConstants.bigMatchOppCountry == "IND")
		{
			
			m_oColors.OppUniform(1);
		}
		else if (GameConstants.bigMatchOppCountry == "PAK")
		{
			
			m_oColors.OppUniform(2);
		}
		else if(GameConstants.bigMatchOppCountry == "WI")
		{
			m_oColors.OppUniform(7);
		}
		else if( GameConstants.bigMatchOppCountry == "ENG")
		{
			m_oColors.OppUniform(3);
		}
		else if(GameConstants.bigMatchOppCountry == "NZ")
		{
			m_oColors.OppUniform(5);
		}
		else
		{
			m_oColors.OppUniform(0);
		}
		
		// Keeper and bowlers read the same static myJersey and myStripes fields as the batsmen,
		// this time after OppUniform has run.
		keeperJersey.color = PlayerColors.myJersey;
		keeperStripes.color = PlayerColors.myStripes;
		
		
	
		// bowlerStripes is indexed up to bowlerJersey.Length, so it must be at least as long.
		for (int i = 0; i < bowlerJersey.Length; i++) {


			bowlerJersey[i].color = PlayerColors.myJersey;
			bowlerStripes[i].color = PlayerColors.myStripes;
		}
		
	}
	
	/// <summary>
	/// Pulses BallID on the bowler animator: set to the delivery id 0.1 s in, back to 0 a frame
	/// later so the transition fires once, then starts PutRun, which waits 3.5 s more.
	/// </summary>
	IEnumerator ChangeBall (int num)
	{
		yield return new WaitForSeconds (0.1f);
		bowler.SetInteger ("BallID", num);
		yield return new WaitForSeconds (0f);
		bowler.SetInteger ("BallID", 0);
		
		StartCoroutine (PutRun ());
		
	}
	
	//keeper move
	
	IEnumerator KeeperAction (int num)
	{
		// Same one-frame pulse as ChangeBall, on the keeper's KeeperAction parameter.
		yield return new WaitForSeconds (0.1f);
		keeper.SetInteger ("KeeperAction", num);
		yield return new WaitForSeconds (0f);
		keeper.SetInteger ("KeeperAction", 0);
		
	}
	
	/// <summary>
	/// Pace bowlers (1 and 4) move the non-striker after 1 s; spinners after 2 s. A run-up's state
	/// starts SetIdle, which starts this method again once with state 3.
	/// </summary>
	IEnumerator NonStrikerAction (int num)
	{
		if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1 || PlayerPrefs.GetInt ("TypeOfBowler", 0)== 4) {
			yield return new WaitForSeconds (1.0f);
			nonStriker.SetInteger ("NSState", num);
			yield return new WaitForSeconds (0.0f);
			nonStriker.SetInteger ("NSState", 0);
			// State 3 ends the chain: for a pace bowler state 1 fires at 1 s, SetIdle waits 0.5 s,
			// and state 3 fires about 1 s later, near 2.5 s; for spinners 2 s, 0.5 s and 2 s give
			// about 4.5 s.
			if (num != 3) StartCoroutine (SetIdle ());
		} else {
		
			yield return new WaitForSeconds (2f);
			nonStriker.SetInteger ("NSState", num);
			yield return new WaitForSeconds (0f);	
			nonStriker.SetInteger ("NSState", 0);
			if (num != 3) StartCoroutine (SetIdle ());
		}
		
	}
	
	IEnumerator SetIdle ()
	{
		yield return new WaitForSeconds (0.5f);
		StartCoroutine (NonStrikerAction (3));
		
	}
	
	/// <summary>
	/// For each delivery id and bowler type, places the marker, lines the keeper up on the marker's
	/// local x plus an offset while keeping his y, and schedules his action. Example: id 1 for type
	/// 1 puts the marker at x -0.2, the keeper at x -0.3, and keeper action 5 after 2.4 s plus
	/// KeeperAction's 0.1 s.
	/// </summary>
	void SetMarkerPos (int deliveryId)
	{
		// Start and MarkerDeact are where the marker is hidden again.
		marker.gameObject.SetActive (true);	
		
		switch (deliveryId) {
		case 1:
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
				keeperTym = 0.2f;
				marker.transform.localPosition = new Vector3 (-0.2f, -0.6f, 0f);
				// Assigning a Vector2 to position sets z to 0, while y is taken from the keeper's
				// current position.
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.4f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				keeperTym = 0.05f;
				marker.transform.localPosition = new Vector3 (-0.2f, -0.6f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.6f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 3) {
				marker.transform.localPosition = new Vector3 (-0.16f, -0.43f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.65f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 2) {
				marker.transform.localPosition = new Vector3 (0.74f, -0.66f, 0f);
				// For type 2, whose keeper ShowBowlerNotification mirrors with x scale -1, the
				// keeper stands 1 to 1.8 left of the marker across cases 1–6.
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 1f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.75f));
			}
			
			break;
			
		case 2:
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
				keeperTym = 0.05f;
				marker.transform.localPosition = new Vector3 (-0.2f, -0.6f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x + 0.2f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 1.9f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				keeperTym = 0.1f;
				marker.transform.localPosition = new Vector3 (-0.2f, -0.6f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x + 0.2f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.2f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 3) {
				marker.transform.localPosition = new Vector3 (-0.24f, -1.00f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x + 0.1f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.75f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 2) {
				marker.transform.localPosition = new Vector3 (0.67f, -0.65f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 1.2f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.75f));
			}
			break;
			
		case 3:
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
				keeperTym = 0.0f;
				marker.transform.localPosition = new Vector3 (0.16f, -0.65f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.0f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				keeperTym = 0.0f;
				marker.transform.localPosition = new Vector3 (0.16f, -0.65f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.4f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 3) {
				marker.transform.localPosition = new Vector3 (-0.24f, -0.86f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.05f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.25f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 2) {
				marker.transform.localPosition = new Vector3 (0.295f, -0.789f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 1.5f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.7f));	
			}
			break;
		case 4:
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
				marker.transform.localPosition = new Vector3 (0.2f, -0.64f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.0f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				marker.transform.localPosition = new Vector3 (0.2f, -0.64f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.2f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.4f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 3) {
				marker.transform.localPosition = new Vector3 (0.12f, -0.5f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x + 0.1f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.05f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 2) {
				marker.transform.localPosition = new Vector3 (1.24f, -1.03f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 1.8f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.7f));
			}
			break;
		case 5:
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
				marker.transform.localPosition = new Vector3 (0.2f, -1.03f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.2f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.0f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				marker.transform.localPosition = new Vector3 (0.2f, -1.03f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.2f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.4f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 3) {
				marker.transform.localPosition = new Vector3 (-0.2f, -0.5f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x + 0.1f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.05f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 2) {
				marker.transform.localPosition = new Vector3 (0.68f, -1.03f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 1.5f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.7f));
			}
			break;
		case 6:
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
				marker.transform.localPosition = new Vector3 (-0.14f, -1.03f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x + 0.3f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.1f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				marker.transform.localPosition = new Vector3 (-0.14f, -1.03f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x + 0.3f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.7f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 3) {
				marker.transform.localPosition = new Vector3 (0.26f, -0.88f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x + 0.1f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.95f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 2) {
				marker.transform.localPosition = new Vector3 (0.72f, -1.03f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 1.2f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.7f));
			}
			break;
		case 7:
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
				keeperTym = 0.1f;
				marker.transform.localPosition = new Vector3 (0.17f, -1.03f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x + 0.2f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.1f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				marker.transform.localPosition = new Vector3 (0.17f, -1.03f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x + 0.2f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.25f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 3) {
				marker.transform.localPosition = new Vector3 (0.26f, -0.5f, 0f);
				// Random.Range(0, 11) gives 0–10, so 3 or 6 comes up 2 times in 11; the keeper
				// then stands 0.8 left of the marker and uses action 3 instead of 6.
				int keeperLast = Random.Range(0,11);
				if(keeperLast == 3 || keeperLast == 6){
					keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x -0.8f, keeperParent.gameObject.transform.position.y);
					StartCoroutine (delayKeeper (3, 2.85f));
				}
				else{
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x + 0.05f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.9f));
				}
			}
			break;
		case 8:
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
				marker.transform.localPosition = new Vector3 (-0.2f, -1.09f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.0f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				marker.transform.localPosition = new Vector3 (-0.2f, -1.09f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.3f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 3) {
				marker.transform.localPosition = new Vector3 (-0.5f, -0.835f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (6, 2.8f));
			}
			break;
		// Ids 9 to 12 are drawn only by types 1 and 4, so only those two have branches here.
		case 9:
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
				marker.transform.localPosition = new Vector3 (0.38f, -1.49f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (4, 2.3f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				marker.transform.localPosition = new Vector3 (0.38f, -1.49f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (4, 2.6f));
			}
			break;
		case 10:
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
				marker.transform.localPosition = new Vector3 (0.38f, -0.49f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.1f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				marker.transform.localPosition = new Vector3 (0.38f, -0.47f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (5, 2.5f));
			}
			break;
		case 11:
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
				marker.transform.localPosition = new Vector3 (-0.19f, -1.43f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x + 0.1f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (4, 2.5f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				marker.transform.localPosition = new Vector3 (-0.19f, -1.43f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (4, 2.9f));
			}
			break;
		case 12:
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
				marker.transform.localPosition = new Vector3 (-0.04f, -1.43f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (4, 2.5f));
			}
			if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
				marker.transform.localPosition = new Vector3 (-0.04f, -1.43f, 0f);
				keeperParent.transform.position = new Vector2 (marker.transform.localPosition.x - 0.1f, keeperParent.gameObject.transform.position.y);
				StartCoroutine (delayKeeper (4, 2.7f));
			}
			break;
			
		}
		
	}
	
	/// <summary>
	/// KeeperActionNum is published immediately, so other code can read the coming action during
	/// the wait.
	/// </summary>
	IEnumerator delayKeeper (int action, float delay)
	{
		KeeperActionNum = action;
		yield return new WaitForSeconds (delay);
		// KeeperAction adds 0.1 s, so the action fires delay + 0.1 s after SetMarkerPos.
		StartCoroutine (KeeperAction (action));
	}
	
	public IEnumerator MarkerDeact ()
	{
		// Hides the marker 0.1 s after this coroutine starts.
		yield return new WaitForSeconds (0.1f);
		marker.gameObject.SetActive (false);
	}
	
	/// <summary>
	/// Updates the scoreboard 3.6 s after MoveBowler launches a ball (0.1 s in ChangeBall plus 3.5
	/// s here), before the next delivery at 6.2 s.
	/// </summary>
	IEnumerator PutRun ()
	{
		yield return new WaitForSeconds (3.5f);
		// Runs still needed, floored at 0: with a target of 30 and 34 scored it shows 0 rather
		// than -4.
		int scoreTemp = targetRuns - bigBatsman.totalRunsScored;
		if (scoreTemp <= 0) {
			scoreTemp = 0;
		}

		bigBatsman.statsNeeded.text = "Need " + scoreTemp.ToString() + " runs in " + bowlsRemainCount.ToString() + " balls";
		
		// MoveBowler already incremented ballCount, so ballCount - 1 is this ball's slot, 0 to 5.
		runText [ballCount - 1].GetComponent<UISprite> ().spriteName = "BallScore";
		
		runsAcquired = bigBatsman.totalRunsScored;
		
		
		// Every sixth stored ball completes an over. ballNum starts again each over, so the over
		// label shows overCount: 2 after the second over.
		if (PlayerPrefs.GetInt ("ballNum", 0) % 6 == 0) {
			overCount++;
			Debug.Log ("OverCount: " + overCount);
			overText.text = overCount.ToString ();
			// On the over's sixth ball the ball label shows 0 instead of 6.
			ballNumText.text = ("0");
			
		} else {
			
			ballNumText.text = PlayerPrefs.GetInt ("ballNum", 0).ToString ();
		}
		
		
	}
	
	//Tutorial Setup
	
	void BeginMatch ()
	{
		// popUpOn stays set while the tutorial shows; HideTutorial clears it before starting the
		// over.
		if (!GameConstants.tutorialShown) {
			tapToBat.SetActive (true);
			BigMatchBatsman.popUpOn = true;
		} else {
			StartCoroutine(ShowBowlerNotification());
		}
	}
	
	/// <summary>
	/// Marks the tutorial as shown in GameConstants, so BeginMatch skips it while that value holds,
	/// then starts the first over.
	/// </summary>
	public void HideTutorial ()
	{
		BigMatchBatsman.popUpOn = false;
		tapToBat.SetActive (false);
		GameConstants.tutorialShown = true;
		StartCoroutine(ShowBowlerNotification());

		
	}
	
	/// <summary>
	/// Announces the over's bowler, switches the scene to that bowler and starts the delivery
	/// timer; from this call to the first ball takes 0.5 + 1.5 + 0.5 = 2.5 s.
	/// </summary>
	public IEnumerator ShowBowlerNotification ()
	{
		bigHelper.SetBowler(overCount);
		// Read right after SetBowler(overCount); GetInt without a default returns 0 when the key
		// is missing, which shows "BOWLER GETTING READY".
		GameConstants.typeOfBowler = PlayerPrefs.GetInt ("TypeOfBowler");
		Debug.Log ("Bowler ID: " + GameConstants.typeOfBowler);
		yield return new WaitForSeconds (0.5f);
		bowlerNotification.SetActive (true);
		if (GameConstants.typeOfBowler == 1) {
			bowlerNotifText.text = "FAST BOWLER";
		} else if (GameConstants.typeOfBowler == 2) {
			bowlerNotifText.text = "LEG SPIN BOWLER";
		} else if (GameConstants.typeOfBowler == 3) {
			bowlerNotifText.text = "OFF SPIN BOWLER";
		} else if (GameConstants.typeOfBowler == 4) {
			bowlerNotifText.text = "MEDIUM PACE BOWLER";
		} else {
			bowlerNotifText.text = "BOWLER GETTING READY";
		}
		yield return new WaitForSeconds (1.5f);
		Debug.Log ("BOWLER : After 1.5f");
		bowlerNotification.gameObject.SetActive (false);
		
		Debug.Log ("Bowler Moving: " + PlayerPrefs.GetInt ("TypeOfBowler", 0));
		// Each branch hides all four models and activates one; ball and shadow come from the same
		// index.
		if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 1) {
			for (int i = 0; i < 4; i++) {
				bowlerTypes [i].gameObject.SetActive (false);
			}
			ball = currBall [0];
			ballShadow = currShadow [0];
			bowlerTypes [0].gameObject.SetActive (true);
			bowler = bowlerTypes [0].GetComponent<Animator> ();
			keeperParent.transform.localScale = new Vector3 (1, 1, 1);
			nonStriker.gameObject.transform.position = new Vector3 (1.8f, -2.0f, 0.0f);
			nonStriker.gameObject.transform.localScale = new Vector3 (0.9f, 0.9f, 0.0f);
			// Animator speed is set only for types 1 and 4, so spinners keep whatever speed their
			// animator already had.
			bowler.speed = 0.9f;
		}
		if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 3) {
			for (int i = 0; i < 4; i++) {
				bowlerTypes [i].gameObject.SetActive (false);
			}
			ball = currBall [3];
			ballShadow = currShadow [3];
			bowlerTypes [3].gameObject.SetActive (true);
			bowler = bowlerTypes [3].GetComponent<Animator> ();
			keeperParent.transform.localScale = new Vector3 (1, 1, 1);
			nonStriker.gameObject.transform.position = new Vector3 (1.8f, -2.0f, 0.0f);
			nonStriker.gameObject.transform.localScale = new Vector3 (0.9f, 0.9f, 0.0f);
		}
		if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 2) {
			for (int i = 0; i < 4; i++) {
				bowlerTypes [i].gameObject.SetActive (false);
			}
			ball = currBall [2];
			ballShadow = currShadow [2];
			bowlerTypes [2].gameObject.SetActive (true);
			bowler = bowlerTypes [2].GetComponent<Animator> ();
			// Leg spin mirrors the keeper and moves the non-striker to x -1.8 with a mirrored x
			// scale; the other types put them back at x 1.8 with normal scale.
			keeperParent.transform.localScale = new Vector3 (-1, 1, 1);
			nonStriker.gameObject.transform.position = new Vector3 (-1.8f, -2.0f, 0.0f);
			nonStriker.gameObject.transform.localScale = new Vector3 (-0.9f, 0.9f, 0.0f);
			
		}
		if (PlayerPrefs.GetInt ("TypeOfBowler", 0) == 4) {
			for (int i = 0; i < 4; i++) {
				bowlerTypes [i].gameObject.SetActive (false);
			}
			ball = currBall [1];
			ballShadow = currShadow [1];
			bowlerTypes [1].gameObject.SetActive (true);
			bowler = bowlerTypes [1].GetComponent<Animator> ();
			keeperParent.transform.localScale = new Vector3 (1, 1, 1);
			nonStriker.gameObject.transform.position = new Vector3 (1.8f, -2.0f, 0.0f);
			nonStriker.gameObject.transform.localScale = new Vector3 (0.9f, 0.9f, 0.0f);
			bowler.speed = 0.8f;
		}
		
		
		// With an unknown type no model is switched, yet deliveries still start and MoveBowler
		// draws no new ballID; the first ball comes 0.5 s after the notification closes, then one
		// every 6.2 s until MoveBowler cancels.
		InvokeRepeating ("MoveBowler", 0.5f, 6.2f);
		
	}


	//******************* Show Ads - Mopub Video/InterStitials  *************//
	
	static void HandleonInterstitialFailedEvent ()
	{
		// Both handlers remove both subscriptions, so whichever event fires first ends listening
		// for this request.
		MoPubAndroidManager.onInterstitialFailedEvent -= HandleonInterstitialFailedEvent;
		MoPubAndroidManager.onInterstitialLoadedEvent -= HandleonInterstitialLoadedEvent;
		isInterstititialLoaded = false;
		
	}
	
	static void HandleonInterstitialLoadedEvent ()
	{
		MoPubAndroidManager.onInterstitialFailedEvent -= HandleonInterstitialFailedEvent;
		MoPubAndroidManager.onInterstitialLoadedEvent -= HandleonInterstitialLoadedEvent;
		isInterstititialLoaded = true;
		
	}
}
