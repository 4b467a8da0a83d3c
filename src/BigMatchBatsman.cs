/*
 * Drives the batsman in big-match play: a tap picks a screen side, and when
 * BigMatchBowler.ballThrow is set the tap starts a shot drawn at random from a list chosen by ball
 * ID, bowler type and ball time. The chosen shot number goes into the static shotNum, and ShowRun,
 * once started, turns it through DisplayRun and GiveRun into runs, a run-board sprite, umpire and
 * trail effects, score labels and BallData. BigMatchBowler.ballThrow is the shared gate: this
 * class clears it when a shot starts or play pauses, and sets it when play resumes. Pause, the
 * Escape warning and going to the background freeze play with Time.timeScale 0, and every resume
 * path restores 0.9 rather than 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BigMatchBatsman : MonoBehaviour {
	public Animator batsman;
	public Animator umpire;
	/// <summary>
	/// Static, so the value is shared by every instance and stays set across scene loads until the
	/// next shot overwrites it.
	/// </summary>
	public static int shotNum;
	/// <summary>
	/// Reused as the result buffer of both selection methods. Each matched branch replaces it, and
	/// a ball ID or bowler type that no branch matches returns whatever array the previous call
	/// left here.
	/// </summary>
	public int[] batShot;
	public int tempNo;
	public static float timing;
	public int runCount;
	public Sprite[] sprites;
	public SpriteRenderer runBoard;
	public BigMatchBowler m_oBall;
	public int totalRunsScored;
	/// <summary>
	/// Starts from the bowler's myScore in Start, so the shown total includes the score carried in.
	/// totalRunsScored starts at zero, and that is the value measured against targetRuns.
	/// </summary>
	int runsToDisplay;
	public UILabel scoreText;
	public UILabel[] runboardText;
	public int runOnBall;
	public static bool isNoRunBug = false;
	public GameObject Warning;
	public UIPanel PauseMenu;
	/// <summary>
	/// While true, Update ignores shot input. Escape and Pause set it; LeaveGame, NoButton,
	/// shortDelay and resuming from Pause clear it.
	/// </summary>
	public static bool popUpOn = false;
	public BallData ballData; 
	public UILabel statsNeeded;
	public TrailRenderer trail;
	/// <summary>
	/// Holds the side of the last touch between frames. With no touch at all it keeps its default
	/// value, Left.
	/// </summary>
	ShotDirection shotDir;

	int[] shotChoices;
	int shotIndex;

	public enum ShotDirection
	{
		Left,
		Right
	}

	void Awake()
	{
		if(GameConstants.soundsEnabled == true)
		{
			SoundManager.PlayCrowd();
		}
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.targetFrameRate = 60;
		// Play runs at 90% speed. Pause, NoButton and LeaveGame all return to 0.9 rather than 1,
		// so a change here has to be repeated there.
		Time.timeScale = 0.9f;
		// Only GiveRun turns the trail on, and only for fours and sixes.
		trail.enabled = false;
	}
	
	// Use this for initialization
	void Start () {
		totalRunsScored = 0;
		runsToDisplay = m_oBall.myScore;
		m_oBall.myRunsText.text = runsToDisplay.ToString();
		Warning.SetActive (false);
	}

	/// <summary>
	/// WaitForSeconds counts scaled time, so at timeScale 0.9 the 0.75 s wait lasts about 0.83 s of
	/// real time. At timeScale 0 it does not finish until play resumes.
	/// </summary>
	IEnumerator TrailStop()
	{
		yield return new WaitForSeconds(0.75f);
		trail.enabled = false;
	}

	// Update is called once per frame
	void Update () {
		// The first touch picks the direction. Screen.width / 2 is integer division: on a
		// 1080-pixel-wide screen x = 540.0 counts as Left, and only x above 540 counts as Right.
		// This runs before the tap check below, so the tap that fires a shot also sets its
		// direction.
		if (Input.touchCount > 0)
		{
			if(Input.GetTouch(0).position.x > Screen.width / 2)
			{
				shotDir = ShotDirection.Right;
				print("Right Click");
			}
			else
			{
				shotDir = ShotDirection.Left;
				print("Left Click");
			}
		}
		if(!popUpOn)
		{ 
			// Besides popUpOn, a shot needs game mode 4, ballThrow set and the game not paused. On
			// touch devices Unity's default mouse emulation reports a tap as button 0, which is
			// how a touch reaches this check.
			if(Input.GetMouseButtonDown(0) && GameConstants.gameModeID == 4 && BigMatchBowler.ballThrow == true && GameConstants.isPaused == false)
			{
				print("Hit!!!");

				// Cleared at once, so further taps start no second shot until the bowler sets it
				// again.
				BigMatchBowler.ballThrow = false;

				PlayShot(shotDir);
				
				// This must come after PlayShot, which fills shotChoices and shotIndex. DisplayRun later
				// reads the static shotNum through GiveRun, so the shot that scores is the same
				// entry that was animated.
				shotNum = shotChoices[shotIndex];
			}
		}
		// Escape opens the leave-game warning and freezes time but does not set
		// GameConstants.isPaused. NoButton or LeaveGame undoes it.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			popUpOn = true;
			Warning.SetActive (true);
			Time.timeScale = 0;
		}

		// A new TrailStop starts on every frame the trail is on. The earliest one to finish
		// switches the trail off, 0.75 scaled seconds after it was turned on.
		if(trail.enabled == true)
		{
			StartCoroutine(TrailStop());
		}
	}

	/// <summary>
	/// Picks the shot list for the current BigMatchBowler.ballID and side, draws one entry and
	/// starts its animation. Random.Range with int arguments excludes the upper bound, so for {10,
	/// 11} shotIndex is 0 or 1 with equal chance, and a one-entry list always gives 0. shotChoices
	/// and shotIndex stay set for Update to read afterwards.
	/// </summary>
	public void PlayShot(ShotDirection dir)
	{
		BigMatchBowler.ballThrow = false;
		isNoRunBug = true;
		
		if(dir == ShotDirection.Left)
		{
			shotChoices = FastShotSelection_Left(BigMatchBowler.ballID);
		}
		else if(dir == ShotDirection.Right)
		{
			shotChoices = FastShotSelection_Right(BigMatchBowler.ballID);
		}
		
		shotIndex = Random.Range(0, shotChoices.Length);

		StartCoroutine(ChangeShot(shotChoices[shotIndex]));
	}

	/// <summary>
	/// Time.timeScale is global and carries into the loaded scene. For that reason it is restored,
	/// along with the static popUpOn, before the main menu loads.
	/// </summary>
	public void LeaveGame()
	{
		Time.timeScale = 0.9f;
		popUpOn = false;
		FlurryHelper.logEvent ("Big Match Cancel PopUp - Yes",false);
		MainMenuManager.isRedirect = 0;
		Application.LoadLevel("MainMenu");
	}

	/// <summary>
	/// Dismisses the Escape warning and restarts time. shortDelay clears popUpOn a second time 0.2
	/// scaled seconds later.
	/// </summary>
	public void NoButton()
	{
		Time.timeScale = 0.9f;
		FlurryHelper.logEvent ("Big Match Cancel PopUp - No",false);
		Warning.SetActive (false);
		popUpOn = false;
		StartCoroutine(shortDelay());
	}

	/// <summary>
	/// Toggles on GameConstants.isPaused. Pausing stops every coroutine on this component,
	/// including any pending ChangeShot, UmpireAction, TrailStop, ShowRun or shortDelay. It also
	/// resets the Shot parameter, so a shot that was still waiting is not played.
	/// </summary>
	public void Pause()
	{
			if(!GameConstants.isPaused)
			{
				BigMatchBowler.ballThrow = false;
				batsman.SetInteger("Shot", 0);
				StopAllCoroutines();
				popUpOn = true;
				GameConstants.isPaused = true;
				Time.timeScale = 0;
				FlurryHelper.logEvent ("Big Matches - Pause",false);
				PauseMenu.gameObject.SetActive (true);
			}
			else
			{
				// Resuming sets ballThrow to true whatever it was before the pause, so the first
				// tap after resuming can start a shot.
				Time.timeScale = 0.9f;
				FlurryHelper.logEvent ("Big Matches - Resume",false);
				PauseMenu.gameObject.SetActive (false);
				popUpOn = false;
				BigMatchBowler.ballThrow = true;
				GameConstants.isPaused = false;
			}
	}
	
	/// <summary>
	/// After 0.1 scaled seconds the Shot parameter takes the number. WaitForSeconds(0) then waits
	/// one frame before setting it back to 0, so the Animator sees the value for one update.
	/// Because of the reset, a later shot with the same number changes the parameter again.
	/// </summary>
	IEnumerator ChangeShot(int num)
	{
		yield return new WaitForSeconds(0.1f);
		batsman.SetInteger("Shot", num);
		yield return new WaitForSeconds(0);
		batsman.SetInteger("Shot", 0);
	}	

	/// <summary>
	/// Gives the UmpireAction parameter the same one-frame pulse, after a one-second delay.
	/// DisplayRun sends 3 for a four and 2 for a six.
	/// </summary>
	IEnumerator UmpireAction(int num)
	{
		yield return new WaitForSeconds(1);
		umpire.SetInteger("UmpireAction", num);
		yield return new WaitForSeconds(0);
		umpire.SetInteger("UmpireAction", 0);
	}	
	
	/// <summary>
	/// Returns the candidate shots for ball IDs 1 to 12 on a right-side tap. The PlayerPrefs value
	/// TypeOfBowler picks the branch, with types 1 and 4 sharing one, and a ball time of at most 1
	/// picks the first list, otherwise the second. For example, ball 2 with bowler type 2 and a
	/// ball time of 0.8 gives {10, 11}. Balls 9 to 12 ignore the bowler type. Balls 7 and 8 have no
	/// type 2 branch, so that case returns the previous batShot.
	/// </summary>
	int[] FastShotSelection_Right(int ballnumber)
	{
		Debug.Log("BallTime: " + BallTime.GetBallTime());
		switch(ballnumber)
		{
		case 1:                           
			if(PlayerPrefs.GetInt("TypeOfBowler") == 1 || PlayerPrefs.GetInt("TypeOfBowler") == 4)
			{
				batShot = new int[] {8};
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 3)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {16};
				}
				else
				{
					batShot = new int[] {16};
				}
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 2)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {10};
				}
				else
				{
					batShot = new int[] {5};
				}
			}
			break;
		case 2:
			if(PlayerPrefs.GetInt("TypeOfBowler") == 1 || PlayerPrefs.GetInt("TypeOfBowler") == 4)
			{
				batShot = new int[] {8};
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 3)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {6};
				}
				else
				{
					batShot = new int[] {19};
				}
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 2)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {10,11};
				}
				else
				{
					batShot = new int[] {10}; //If changing this, change in TimeSelectionring
				}
			}
			break;
		case 3:
			if(PlayerPrefs.GetInt("TypeOfBowler") == 1 || PlayerPrefs.GetInt("TypeOfBowler") == 4)
			{
				batShot = new int[] {16,4};
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 3)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {4};
				}
				else
				{
					batShot = new int[] {4};
				}
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 2)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {11, 6};
				}
				else
				{
					batShot = new int[] {6};
				}
			}
			break;
		case 4:
			if(PlayerPrefs.GetInt("TypeOfBowler") == 1 || PlayerPrefs.GetInt("TypeOfBowler") == 4)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {16};
				}
				else
				{
					batShot = new int[] {17};
				}
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 3)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {10};
				}
				else
				{
					batShot = new int[] {5};
				}
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 2)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {6,8};
				}
				else
				{
					batShot = new int[] {19};
				}
			}
			break;
		case 5:
			if(PlayerPrefs.GetInt("TypeOfBowler") == 1 || PlayerPrefs.GetInt("TypeOfBowler") == 4)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {10, 6};
				}
				else
				{
					batShot = new int[] {10};
				}
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 3)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {16, 6};
				}
				else
				{
					batShot = new int[] {16};
				}
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 2)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {6, 10};
				}
				else
				{
					batShot = new int[] {6};
				}
			}
			break;
		case 6:
			if(PlayerPrefs.GetInt("TypeOfBowler") == 1 || PlayerPrefs.GetInt("TypeOfBowler") == 4)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {7};
				}
				else
				{
					batShot = new int[] {17};
				}
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 3)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {10};
				}
				else
				{
					batShot = new int[] {5};
				}
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 2)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {10, 6};
				}
				else
				{
					batShot = new int[] {5}; //If changing this, change in TimeSelectionring
				}
			}
			break;
		case 7:
			if(PlayerPrefs.GetInt("TypeOfBowler") == 1 || PlayerPrefs.GetInt("TypeOfBowler") == 4)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {10};
				}
				else
				{
					batShot = new int[] {10};
				}
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 3)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {10};
				}
				else
				{
					batShot = new int[] {19};
				}
			}
			break;
		case 8:
			if(PlayerPrefs.GetInt("TypeOfBowler") == 1 || PlayerPrefs.GetInt("TypeOfBowler") == 4)
			{
				batShot = new int[] {7};
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 3)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {6};
				}
				else
				{
					batShot = new int[] {6};
				}
			}
			break;
		case 9:
			if(BallTime.GetBallTime()<= 1)
			{
				batShot = new int[] {10};
			}
			else
			{
				batShot = new int[] {20, 5};
			}
			break;
		case 10:
			if(BallTime.GetBallTime()<= 1)
			{
				batShot = new int[] {10};
			}
			else
			{
				batShot = new int[] {12};
			}
			break;
		case 11:
			batShot = new int[] {7,9};
			break;
		case 12:
			batShot = new int[] {7,9};
			break;
		}
		return batShot;
	}
	
	/// <summary>
	/// Left-side counterpart of FastShotSelection_Right, with the same branching on TypeOfBowler
	/// and ball time. Here too, balls 7 and 8 have no type 2 branch, and balls 9 to 12 depend only
	/// on ball time. For instance, ball 1 with bowler type 1 gives {3} at a ball time of 1 and {15}
	/// at 1.2.
	/// </summary>
	int[] FastShotSelection_Left(int ballnumber)
	{
		Debug.Log("BallTime: " + BallTime.GetBallTime());
		switch(ballnumber)
		{
		case 1:
			if(PlayerPrefs.GetInt("TypeOfBowler") == 1 || PlayerPrefs.GetInt("TypeOfBowler") == 4)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {3};
				}
				else
				{
					batShot = new int[] {15};
				}
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 3)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {3};
				}
				else
				{
					batShot = new int[] {3};
				}
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 2)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {1};
				}
				else
				{
					batShot = new int[] {17};
				}
			}
			break;
		case 2:
			if(PlayerPrefs.GetInt("TypeOfBowler") == 1 || PlayerPrefs.GetInt("TypeOfBowler") == 4)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {3,18};
				}
				else
				{
					batShot = new int[] {15};
				}
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 3)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {3,18};
				}
				else
				{
					batShot = new int[] {18};
				}
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 2)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {1, 3};
				}
				else
				{
					batShot = new int[] {1}; //If changing this, change in TimeSelectionring
				}
			}
			break;
		case 3:
			if(PlayerPrefs.GetInt("TypeOfBowler") == 1 || PlayerPrefs.GetInt("TypeOfBowler") == 4)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {3,18};
				}
				else
				{
					batShot = new int[] {18};
				}
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 3)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {18};
				}
				else
				{
					batShot = new int[] {18};
				}
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 2)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {18};
				}
				else
				{
					batShot = new int[] {12};
				}
			}
			break;
		case 4:
			if(PlayerPrefs.GetInt("TypeOfBowler") == 1 || PlayerPrefs.GetInt("TypeOfBowler") == 4)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {1,18};
				}
				else
				{
					batShot = new int[] {17};
				}
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 3)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {1};
				}
				else
				{
					batShot = new int[] {17};
				}
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 2)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {1};
				}
				else
				{
					batShot = new int[] {12};
				}
			}
			break;
		case 5:
			if(PlayerPrefs.GetInt("TypeOfBowler") == 1 || PlayerPrefs.GetInt("TypeOfBowler") == 4)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {1,18};
				}
				else
				{
					batShot = new int[] {1};
				}
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 3)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {18};
				}
				else
				{
					batShot = new int[] {18};
				}
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 2)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {1, 3};
				}
				else
				{
					batShot = new int[] {1}; //If changing this, change in TimeSelectionring
				}
			}
			break;
		case 6:
			if(PlayerPrefs.GetInt("TypeOfBowler") == 1 || PlayerPrefs.GetInt("TypeOfBowler") == 4)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {18,3};
				}
				else
				{
					batShot = new int[] {18};
				}
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 3)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {1};
				}
				else
				{
					batShot = new int[] {1};
				}
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 2)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {1};
				}
				else
				{
					batShot = new int[] {1}; //If changing this, change in TimeSelectionring
				}
			}
			break;
		case 7:
			if(PlayerPrefs.GetInt("TypeOfBowler") == 1 || PlayerPrefs.GetInt("TypeOfBowler") == 4)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {18};
				}
				else
				{
					batShot = new int[] {18};
				}
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 3)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {1};
				}
				else
				{
					batShot = new int[] {1};
				}
			}
			break;
		case 8:
			if(PlayerPrefs.GetInt("TypeOfBowler") == 1 || PlayerPrefs.GetInt("TypeOfBowler") == 4)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {15};
				}
				else
				{
					batShot = new int[] {15};
				}
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 3)
			{
				if(BallTime.GetBallTime()<= 1)
				{
					batShot = new int[] {18};
				}
				else
				{
					batShot = new int[] {15};
				}
			}
			break;
		case 9:
			if(BallTime.GetBallTime()<= 1)
			{
				batShot = new int[] {1};
			}
			else
			{
				batShot = new int[] {20};
			}
			break;
		case 10:
			if(BallTime.GetBallTime()<= 1)
			{
				batShot = new int[] {1};
			}
			else
			{
				batShot = new int[] {12};
			}
			break;
		case 11:
			if(BallTime.GetBallTime()<= 1)
			{
				batShot = new int[] {13};
			}
			else
			{
				batShot = new int[] {13};
			}
			break;
		case 12:
			if(BallTime.GetBallTime()<= 1)
			{
				batShot = new int[] {13};
			}
			else
			{
				batShot = new int[] {15};
			}
			break;
		}
		return batShot;
	}
	
	/// <summary>
	/// Maps a shot number to runs, mostly by CheckCollsionBall.batTimer: a timer of at most 1 (at
	/// most 2 for shots 2 and 4) gives the higher score. Shot 1 instead needs batTimer equal to
	/// BatTime.VeryLate for a six. runCount is reset first, so shots 12, 17, 19 and 20 and any
	/// unlisted number score 0. Shot 6 always gives 4 and shot 13 always gives 2.
	/// </summary>
	public int GiveRun(int shot)
	{
		runCount = 0;
		switch(shot)
		{
		case 1:
			// The trail is switched on in exactly the branches that return 4 or 6, the same
			// results that trigger the cheer below.
			trail.enabled = true;
			if(CheckCollsionBall.batTimer == BatTime.VeryLate)
			{
				runCount = 6;
			}
			else
			{
				runCount = 4;
			}
			break;
		case 2:			
			trail.enabled = true;
			if(CheckCollsionBall.batTimer <= 2)
			{
				runCount = 6;
			}
			else
			{
				runCount = 4;
			}
			break;
		case 3:
			if(CheckCollsionBall.batTimer <= 1)
			{
				runCount = 4;
				trail.enabled = true;
			}
			else
			{
				runCount = 2;
			}			
			break;
		case 4:
			if(CheckCollsionBall.batTimer <= 2)
			{
				runCount = 4;
				trail.enabled = true;
			}
			else
			{
				runCount = 3;
			}			
			break;
		case 5:
			if(CheckCollsionBall.batTimer <= 1)
			{
				runCount = 2;
			}
			else
			{
				runCount = 1;
			}			
			break;
		case 6:
			runCount = 4;
			trail.enabled = true;
			break;
		case 7:
			trail.enabled = true;
			if(CheckCollsionBall.batTimer <= 1)
			{
				runCount = 6;
			}
			else
			{
				runCount = 4;
			}
			break;
		case 8:			
			if(CheckCollsionBall.batTimer <= 1)
			{
				runCount = 4;
				trail.enabled = true;
			}
			else
			{
				runCount = 2;
			}
			break;
		case 9:			
			if(CheckCollsionBall.batTimer <= 1)
			{
				runCount = 6;
				trail.enabled = true;
			}
			else
			{
				runCount = 4;
				trail.enabled = true;
			}
			break;
		case 10:			
			if(CheckCollsionBall.batTimer <= 1)
			{
				runCount = 4;
				trail.enabled = true;
			}
			else
			{
				runCount = 3;
			}
			break;
		case 11:			
			if(CheckCollsionBall.batTimer <= 1)
			{
				runCount = 2;
			}
			else
			{
				runCount = 1;
			}
			break;
		case 12:
			runCount = 0;
			break;
		case 13:
			runCount = 2;
			break;
		case 14:			
			if(CheckCollsionBall.batTimer <= 1)
			{
				runCount = 4;
				trail.enabled = true;
			}
			else
			{
				runCount = 2;
			}			
			break;
		case 15:			
			if(CheckCollsionBall.batTimer <= 1)
			{
				runCount = 4;
				trail.enabled = true;
			}
			else
			{
				runCount = 1;
			}
			break;
		case 16:			
			if(CheckCollsionBall.batTimer <= 1)
			{
				runCount = 6;
				trail.enabled = true;
			}
			else
			{
				runCount = 4;
				trail.enabled = true;
			}
			break;
		case 17:
			runCount = 0;
			break;
		case 18:			
			if(CheckCollsionBall.batTimer <= 1)
			{
				runCount = 3;
			}
			else
			{
				runCount = 2;
			}			
			break;
		case 19:
			runCount = 0;
			break;
		case 20:
			runCount = 0;
			break;
		}
		
		if(runCount == 4 || runCount == 6)
		{
			if(GameConstants.soundsEnabled == true)
			{
				SoundManager.PlayCheer();
			}
		}
		
		return runCount;
		
	}

	/// <summary>
	/// Scores the ball stored in shotNum. Runs of 1 to 4 use the sprite at the same index, but a
	/// six uses index 5, so sprites needs at least six entries. Fours and sixes also queue the
	/// umpire signal.
	/// </summary>
	public void DisplayRun()
	{
		int runs = GiveRun(shotNum);
		if((runs) == 1)
		{
			runOnBall = 1;
			runBoard.sprite = sprites[1];
			totalRunsScored = totalRunsScored + 1;
		}
		if((runs) == 2)
		{
			runOnBall = 2;
			runBoard.sprite = sprites[2];
			totalRunsScored = totalRunsScored + 2;
		}
		if(runs == 3)
		{
			runOnBall = 3;
			runBoard.sprite = sprites[3];
			totalRunsScored = totalRunsScored + 3;
		}
		if(runs == 4)
		{
			runOnBall = 4;
			runBoard.sprite = sprites[4];
			totalRunsScored = totalRunsScored + 4;
			StartCoroutine(UmpireAction(3));
		}
		if(runs == 6)
		{
			runOnBall = 6;
			runBoard.sprite = sprites[5];
			totalRunsScored = totalRunsScored + 6;
			StartCoroutine(UmpireAction(2));
		}
		if(runs == 0)
		{
			runOnBall = 0;
		}
		
		runsToDisplay = runsToDisplay + runOnBall;
		m_oBall.myRunsText.text = runsToDisplay.ToString();
		
		// Clamped at zero once the target is passed: with targetRuns 30 and totalRunsScored 34 the
		// label reads Need 0.
		int runsNeeded = m_oBall.targetRuns - totalRunsScored;
		if(runsNeeded <= 0)
		{
			runsNeeded = 0;
		}
		statsNeeded.text = "Need " + runsNeeded.ToString() + " runs in " + m_oBall.bowlsRemainCount + " balls";
		// ballCount is used as a 1-based index, so the third ball writes slot 2. It must lie
		// between 1 and runboardText.Length when this runs.
		runboardText[BigMatchBowler.ballCount - 1].text = runOnBall.ToString();

		// BallData gets this ball's runs and the running total counted since Start.
		ballData.bd_runs = runs;
		ballData.bd_total = totalRunsScored;
	}

	/// <summary>
	/// Scores the ball at once. For a nonzero result it shows the run board one second after the
	/// next frame and hides it two seconds later; a dot ball never shows the board but still
	/// reaches the hide. At timeScale 0.9 these waits last about 1.1 and 2.2 seconds of real time.
	/// </summary>
	public IEnumerator ShowRun()
	{
		DisplayRun();
		yield return new WaitForSeconds(0);
		if(runOnBall != 0)
		{
			yield return new WaitForSeconds(1);
			runBoard.gameObject.SetActive (true);
		}
		yield return new WaitForSeconds(2);
		runBoard.gameObject.SetActive (false);
	}
	
	IEnumerator shortDelay()
	{
		yield return new WaitForSeconds(0.2f);
		popUpOn = false;
	}
	
	/// <summary>
	/// Unity calls this when the app moves to or returns from the background. The isPaused guard
	/// means it can only open the pause menu and never turns an existing pause into a resume.
	/// </summary>
	void OnApplicationPause( bool gamePaused )
	{
		if(gamePaused == true && GameConstants.isPaused == false)
		{
			Pause();
		}
	}
}
