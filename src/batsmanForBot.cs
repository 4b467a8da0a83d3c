/*
 * Runs the batting side of a match against a bot: it turns a tap into a shot animation, converts
 * the shot into runs and writes them to the scoreboard. Update reads which half of the screen was
 * touched. When the bowler has released a ball and the human bats in innings 1 or 3, it calls
 * PlayShot, which picks a shot list from the ball id, the saved bowler type and the ball time,
 * draws one shot at random and pulses the batsman Animator. ShowRun, DisplayRun and GiveRun then
 * turn the stored shot number into runs and update the limited-overs or test-innings labels.
 * GiveRun uses bat-timing tables for the player and the older bot, and a difficulty table for the
 * newer bot. State is shared with bowlerForBot, BotFunctionality and checkColBot through static
 * fields, so it matters who writes them and when.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>
/// Awake dereferences trail at once, so every serialized reference (Animators, labels, sprites,
/// trail, popup and turn indicators) must be assigned in the Inspector before the scene runs.
/// </summary>
public class batsmanForBot:MonoBehaviour{
	
	/// <summary>
	/// Driven only through the integer "Shot" parameter, which ChangeShot sets to a shot number and
	/// then puts back to 0.
	/// </summary>
	public Animator batsman;
	/// <summary>
	/// Receives "UmpireAction" pulses from DisplayRun: 3 after a four and 2 after a six.
	/// </summary>
	public Animator Umpire;
	/// <summary>
	/// Static, so it outlives this instance. Update copies the drawn shot here right after
	/// PlayShot, and DisplayRun scores it when the bot is not batting.
	/// </summary>
	public static int shotNum;
    /// <summary>
    /// Kept as a field, not a local. The selectors assign it only inside matching branches and then
    /// return it, so a ball id or bowler type with no branch returns the previous call's list, and
    /// before any call it is null.
    /// </summary>
    private int[] batShot;
    public int tempNo;
	
	public static float timing;
	
	/// <summary>
	/// Overwritten at the start of each GiveRun branch, so it only ever holds the runs of the
	/// latest delivery scored.
	/// </summary>
	public int runCount;
	/// <summary>
	/// DisplayRun reads indices 1 to 4 for one to four runs and index 5 for a six, so the array
	/// needs at least six entries; index 0 is not read here.
	/// </summary>
	public Sprite[] sprites;
	/// <summary>
	/// Hidden in Start; ShowRun shows it only for deliveries that scored and hides it again
	/// afterwards.
	/// </summary>
	public SpriteRenderer runBoard;
	
	/// <summary>
	/// Running total that DisplayRun adds to after every delivery; only Start and Restart set it
	/// back to zero.
	/// </summary>
	public int TotalRunScored;
	
	/// <summary>
	/// Limited-overs total; the four score labels below are used only in test matches.
	/// </summary>
	public UILabel scoreTextM;
	/// <summary>
	/// plScore01 and plScore02 show the player's total in innings 1 and 3.
	/// </summary>
	public UILabel plScore01;
	public UILabel plScore02;
	/// <summary>
	/// botScore01 and botScore02 show the bot's total in innings 2 and 4.
	/// </summary>
	public UILabel botScore01;
	public UILabel botScore02;
	/// <summary>
	/// Written only in innings 4 of a test match, with the runs and balls the bot still needs.
	/// </summary>
	public UILabel test_StatsRemaining;
	/// <summary>
	/// One label per ball of the innings, indexed by bowlerForBot.ballCount - 1.
	/// </summary>
	public UILabel[] runtxtM;
	/// <summary>
	/// Runs of the last delivery. DisplayRun sets it, and ShowRun uses it afterwards to decide
	/// whether the run board appears.
	/// </summary>
	public int runOnball;

    /// <summary>
    /// Set to true by PlayShot each time a shot is played; nothing in this class sets it back.
    /// </summary>
    public static bool isNorunBug;
    public GameObject botWarning;
    /// <summary>
    /// Static flag for the leave-match popup. While it is true, Update ignores clicks as shots;
    /// Escape sets it and both popup buttons clear it.
    /// </summary>
    public static bool Botpopupon;

    /// <summary>
    /// Update shows myOnline while the player bats (innings 1 and 3) and oppOnline otherwise.
    /// </summary>
    public GameObject myOnline;
    public GameObject oppOnline;


    /// <summary>
    /// GiveRun switches it on for boundaries in the timing tables, and TrailStop switches it off.
    /// </summary>
    public TrailRenderer trail;
    /// <summary>
    /// Which half of the screen was touched; it chooses between the left and right shot tables.
    /// </summary>
    public enum ShotDirection {
		Left,
		Right}
	;
    /// <summary>
    /// Runs before Start. Setting Screen.sleepTimeout to -1 keeps the screen awake. The 0.9 time
    /// scale also stretches every WaitForSeconds in this class, because those waits use scaled
    /// time: a 1 s wait lasts about 1.11 real seconds.
    /// </summary>
    void Awake()
    {
        trail.enabled = false;
        if (GameConstants.soundsEnabled)
        {
            SoundManager.PlayCrowd();
        }
		else 
		{
            SoundManager.Mute();
        }
        Screen.sleepTimeout = (-1);
        Application.targetFrameRate = 60;
        Time.timeScale = 0.9f;
    }

	/// <summary>
	/// Defaults to Left, the first enum member, until a touch is seen. A mouse click with no touch
	/// ever registered therefore plays a left-side shot.
	/// </summary>
	public ShotDirection shotDir;
	/// <summary>
	/// PlayShot fills shotChoices and shotIndex, and Update reads them straight after that call.
	/// </summary>
	int[] shotChoices;
	int shotIndex;
	/// <summary>
	/// Sends analytics events for the match start and hides the turn indicators, the run board and
	/// the popup until they are needed.
	/// </summary>
	void Start(){		
		FlurryHelper.logEvent("Start Multiplayer Mode");
		
		myOnline.gameObject.SetActive(false);
		oppOnline.gameObject.SetActive(false);

		Debug.Log("my player id" + GameConstants.MyPlayerID + "   Opp ID" + GameConstants.OpponentPlayerID);

		TotalRunScored = 0;
		runBoard.gameObject.SetActive(false);
		
        botWarning.SetActive(false);
		
		FlurryHelper.logEvent("Start Screen");
		FlurryHelper.logEvent("Start Screen - Multiplayer");
		FlurryHelper.logEvent("Multiplayer - Bot Opponent");
		
		System.Collections.Generic.Dictionary<string,string> _params = new System.Collections.Generic.Dictionary<string, string>();
		
		// Ground ids 1 to 6 map to a room name. Any other id still sends the event, but with an
		// empty parameter set.
		if (GroundChange.groundID == 1)
		{
			_params.Add("Challenge Room:", "Eden");
		}
		else if(GroundChange.groundID == 2)
		{
			_params.Add("Challenge Room:", "Gaddafi");
		}
		else if(GroundChange.groundID == 3)
		{
			_params.Add("Challenge Room:", "MCG");
		}
		else if(GroundChange.groundID == 4)
		{
			_params.Add("Challenge Room:", "England");
		}
		else if(GroundChange.groundID == 5)
		{
			_params.Add("Challenge Room:", "Australia");
		}
		else if(GroundChange.groundID == 6)
		{
			_params.Add("Challenge Room:", "Lords");
		}
		
		FlurryHelper.logEventWithParameters("Multiplayer - Bot Opponent - Start", _params);
		
		// The yellow highlight is set only here, when the first test innings begins; this class
		// does not restore the colour later.
		if(GameConstants.isTestMatch && GameConstants.InningNo==1)
			plScore01.color=Color.yellow;
	}
    /// <summary>
    /// Waits 0.75 s of scaled time, about 0.83 s real time at the 0.9 scale set in Awake, and then
    /// hides the trail.
    /// </summary>
    IEnumerator TrailStop()
    {
        yield return new WaitForSeconds(0.75f);
        trail.enabled = false;
    }
	void Update(){
		
		// Only the first touch is read, on every frame a finger is down, even while the popup is
		// open. Screen.width / 2 is integer division: with a width of 1081 the split is at 540, so
		// a touch at x = 540.5 counts as Right and x = 540 as Left.
		if(Input.touchCount>0)
		{
			if(Input.GetTouch(0).position.x>Screen.width/2)
			{
				shotDir=ShotDirection.Right;
				Debug.Log("Right Click");
			}
			else
			{
				shotDir=ShotDirection.Left;
				Debug.Log("Left Click");
			}
		}
		
		// A shot is played only if all four checks pass: the popup is closed, the button went down
		// this frame, the bowler has flagged a ball in flight, and the player is batting.
		if (!Botpopupon) {
			if (Input.GetMouseButtonDown (0)) {
				if (bowlerForBot.ballThrow) {
					if (GameConstants.InningNo == 1 || GameConstants.InningNo == 3) {
						
						PlayShot (shotDir);  //  Player
						// PlayShot has just refilled shotChoices and shotIndex, so this must come after
						// it. Read before the call, it would pick from the previous delivery's
						// shot list.
						shotNum = shotChoices [shotIndex];
						
					}
				}
			}
		}
        // The back key opens the leave-match popup; the two button handlers below close it.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            botWarning.SetActive(true);
            Botpopupon = true;
        }
        //--------------------------------------------
        if (GameConstants.InningNo == 1 || GameConstants.InningNo == 3)
        {
            myOnline.gameObject.SetActive(true);
            oppOnline.gameObject.SetActive(false);
        }
        else
        {
            myOnline.gameObject.SetActive(false);
            oppOnline.gameObject.SetActive(true);
        }

        // While the trail is on, a new TrailStop starts on every frame. The first one turns the
        // trail off 0.75 s after it came on; the ones started later finish afterwards and set it
        // off again.
        if (trail.enabled)
        {
             StartCoroutine(TrailStop());
        }
        //--------------------------------------------
    }
    /// <summary>
    /// "Yes" on the leave popup. It charges the room bet, sets the main-menu redirect code to 5 and
    /// loads the menu. Botpopupon is static and would survive the scene load, so it is cleared
    /// first; otherwise the next match would start with shot input blocked.
    /// </summary>
    public void backfrmbot()
    {
        Botpopupon = false;
        botWarning.SetActive(false);
		FlurryHelper.logEvent("Match Cancel Popup - Yes");

        GameCurrency.CoinsDeducted(GameConstants.roomBet);
        MainMenuManager.isRedirect = 5;
        Application.LoadLevel("MainMenu"); 
    }
    /// <summary>
    /// "No" on the leave popup: closes it and lets Update accept shots again.
    /// </summary>
    public void NoButton()
    {
		FlurryHelper.logEvent("Match Cancel Popup - No");
		
        Botpopupon = false;
        botWarning.SetActive(false);
    }

	/// <summary>
	/// Called from Update for the player's tap. It chooses the table for the side touched, then
	/// starts the animation for one randomly drawn shot from the list.
	/// </summary>
	public void PlayShot(ShotDirection dir){
		// Cleared first, so further clicks before the bowler flags the next ball cannot play a
		// second shot on the same delivery.
		bowlerForBot.ballThrow=false;
		isNorunBug=true;   //isNoRunBug
		if(dir==ShotDirection.Left){
			shotChoices=FastShotSelection_Left(bowlerForBot.ballId);
		}
		else if(dir==ShotDirection.Right){
			shotChoices=FastShotSelection_Right(bowlerForBot.ballId);
		}
		// The integer overload of Random.Range excludes its upper bound. A list of length 2 gives
		// index 0 or 1 with equal chance; a list of length 1 always gives 0.
		shotIndex = UnityEngine.Random.Range(0,shotChoices.Length);
		StartCoroutine(ChangeShot (shotChoices[shotIndex]));				
	}
	
    /// <summary>
    /// Publishes the shot to BotFunctionality.botShotNo, which DisplayRun scores when the bot bats.
    /// After 0.1 s it sets "Shot" on the Animator and, after a zero-length wait, puts it back to 0
    /// so the next delivery can trigger a shot again.
    /// </summary>
    public IEnumerator ChangeShot(int num){
        Debug.Log("hit shot num  " + num);
        BotFunctionality.botShotNo = num;
		
        yield return new WaitForSeconds(0.1f);
        batsman.SetInteger ("Shot", num);
		
        yield return new WaitForSeconds(0.0f);
        batsman.SetInteger ("Shot", 0);
	}
	
	/// <summary>
	/// Waits 1 s so the signal follows the shot, then pulses "UmpireAction" the same way ChangeShot
	/// pulses "Shot".
	/// </summary>
	IEnumerator UmpireAction(int num){
		yield return new WaitForSeconds(1f);
		Umpire.SetInteger("UmpireAction",num);
		yield return new WaitForSeconds(0.0f);
		Umpire.SetInteger("UmpireAction",0);
	}

	/// <summary>
	/// Maps the ball id (1 to 12) to candidate shots for a right-side tap. Ids 1 to 8 branch on the
	/// saved "TypeOfBowler" and then on the ball time. Example: ball 2, bowler type 2, ball time
	/// 0.8 gives {10, 11}, so PlayShot plays shot 10 or 11.
	/// </summary>
	int[] FastShotSelection_Right(int ballnumber){		
		Debug.Log ("BallTime: " + BallTime.GetBallTime ().ToString ());
		switch(ballnumber) {
		case 1:			
			// Bowler types 1 and 4 share a branch, and 3 and 2 each have their own. Any other
			// stored value assigns nothing, so the previous list in batShot is returned.
			if (PlayerPrefs.GetInt ("TypeOfBowler") == 1 || PlayerPrefs.GetInt ("TypeOfBowler") == 4) {
				batShot = new int[]{8};
			} else if (PlayerPrefs.GetInt ("TypeOfBowler") == 3) {
				// The threshold is inclusive: a ball time of exactly 1 takes the first branch.
				// Both branches here give the same list.
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{16};
				}else{
					batShot = new int[]{16};
				}
			}else if (PlayerPrefs.GetInt ("TypeOfBowler") == 2) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{10};
				}else{
					batShot = new int[]{5};
				}
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt ("TypeOfBowler") == 1 || PlayerPrefs.GetInt ("TypeOfBowler") == 4) {
				batShot = new int[]{8};
			} else if (PlayerPrefs.GetInt ("TypeOfBowler") == 3) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{6};
				}else{
					batShot = new int[]{19};
				}
			}else if (PlayerPrefs.GetInt ("TypeOfBowler") == 2) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{10,11};
				}else{
					batShot = new int[]{10};
				}
			}
			break;
		case 3:
			if (PlayerPrefs.GetInt ("TypeOfBowler") == 1 || PlayerPrefs.GetInt ("TypeOfBowler") == 4) {
				batShot = new int[]{16,4};
			} else if (PlayerPrefs.GetInt ("TypeOfBowler") == 3) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{4};
				}else{
					batShot = new int[]{4};
				}
			}else if (PlayerPrefs.GetInt ("TypeOfBowler") == 2) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{11,6};
				}else{
					batShot = new int[]{6};
				}
			}
			break;
		case 4:
			if (PlayerPrefs.GetInt ("TypeOfBowler") == 1 || PlayerPrefs.GetInt ("TypeOfBowler") == 4) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{16};
				}else{
					batShot = new int[]{17};
				}
			} else if (PlayerPrefs.GetInt ("TypeOfBowler") == 3) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{10};
				}else{
					batShot = new int[]{5};
				}
			}else if (PlayerPrefs.GetInt ("TypeOfBowler") == 2) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{6,8};
				}else{
					batShot = new int[]{19};
				}
			}
			break;
		case 5:
			if (PlayerPrefs.GetInt ("TypeOfBowler") == 1 || PlayerPrefs.GetInt ("TypeOfBowler") == 4) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{10,6};
				}else{
					batShot = new int[]{10};
				}
			} else if (PlayerPrefs.GetInt ("TypeOfBowler") == 3) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{16,6};
				}else{
					batShot = new int[]{16};
				}
			}else if (PlayerPrefs.GetInt ("TypeOfBowler") == 2) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{6,10};
				}else{
					batShot = new int[]{6};
				}
			}
			break;
		case 6:
			if (PlayerPrefs.GetInt ("TypeOfBowler") == 1 || PlayerPrefs.GetInt ("TypeOfBowler") == 4) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{7};
				}else{
					batShot = new int[]{17};
				}
			} else if (PlayerPrefs.GetInt ("TypeOfBowler") == 3) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{10};
				}else{
					batShot = new int[]{5};
				}
			}else if (PlayerPrefs.GetInt ("TypeOfBowler") == 2) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{10,6};
				}else{
					batShot = new int[]{5};
				}
			}
			break;
		case 7:
			// Cases 7 and 8 have no branch for bowler type 2, so with that type the list from the
			// previous call comes back.
			if (PlayerPrefs.GetInt ("TypeOfBowler") == 1 || PlayerPrefs.GetInt ("TypeOfBowler") == 4) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{10};
				}else{
					batShot = new int[]{10};
				}
			} else if (PlayerPrefs.GetInt ("TypeOfBowler") == 3) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{10};
				}else{
					batShot = new int[]{19};
				}
			}
			break;
		case 8:
			if (PlayerPrefs.GetInt ("TypeOfBowler") == 1 || PlayerPrefs.GetInt ("TypeOfBowler") == 4) {
				batShot = new int[]{7};
			} else if (PlayerPrefs.GetInt ("TypeOfBowler") == 3) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{6};
				}else{
					batShot = new int[]{6};
				}
			}
			break;
		// From ball id 9 onwards the bowler type is ignored and only the ball time decides.
		case 9:
			if(BallTime.GetBallTime() <= 1)
			{
				batShot = new int[]{10};
			}else{
				batShot = new int[]{20,5};
			}
			break;
		case 10:
			if (BallTime.GetBallTime() <= 1) {
				batShot = new int[]{10};
			} else {
				batShot = new int[]{12};
			}
			break;
        // Ball ids 11 and 12 ignore both bowler type and ball time and always offer shots 7 or 9.
        case 11:
            batShot = new int[] { 7, 9 };
            break;
        case 12:
            batShot = new int[] { 7, 9 };
            break;
		}
		
		return batShot;
	}
	
	/// <summary>
	/// Left-side counterpart of FastShotSelection_Right, with the same branching on ball id, bowler
	/// type and ball time, but mostly different shot numbers.
	/// </summary>
	int[] FastShotSelection_Left(int ballnumber){
		Debug.Log ("BallTime: " + BallTime.GetBallTime ().ToString ());
		switch(ballnumber) {
		case 1:
			if (PlayerPrefs.GetInt ("TypeOfBowler") == 1 || PlayerPrefs.GetInt ("TypeOfBowler") == 4) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{3};
				}else{
					batShot = new int[]{15};
				}
			} else if (PlayerPrefs.GetInt ("TypeOfBowler") == 3) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{3};
				}else{
					batShot = new int[]{3};
				}
			}else if (PlayerPrefs.GetInt ("TypeOfBowler") == 2) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{1};
				}else{
					batShot = new int[]{17};
				}
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt ("TypeOfBowler") == 1 || PlayerPrefs.GetInt ("TypeOfBowler") == 4) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{3,18};
				}else{
					batShot = new int[]{15};
				}
			} else if (PlayerPrefs.GetInt ("TypeOfBowler") == 3) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{3,18};
				}else{
					batShot = new int[]{18};
				}
			}else if (PlayerPrefs.GetInt ("TypeOfBowler") == 2) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{1,3};
				}else{
					batShot = new int[]{1};
				}
			}
			break;
		case 3:
			if (PlayerPrefs.GetInt ("TypeOfBowler") == 1 || PlayerPrefs.GetInt ("TypeOfBowler") == 4) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{3,18};
				}else{
					batShot = new int[]{18};
				}
			} else if (PlayerPrefs.GetInt ("TypeOfBowler") == 3) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{18};
				}else{
					batShot = new int[]{18};
				}
			}else if (PlayerPrefs.GetInt ("TypeOfBowler") == 2) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{18};
				}else{
					batShot = new int[]{12};
				}
			}
			break;
		case 4:
			if (PlayerPrefs.GetInt ("TypeOfBowler") == 1 || PlayerPrefs.GetInt ("TypeOfBowler") == 4) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{1,18};
				}else{
					batShot = new int[]{17};
				}
			} else if (PlayerPrefs.GetInt ("TypeOfBowler") == 3) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{1};
				}else{
					batShot = new int[]{17};
				}
			}else if (PlayerPrefs.GetInt ("TypeOfBowler") == 2) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{1};
				}else{
					batShot = new int[]{12};
				}
			}
			break;
		case 5:
			if (PlayerPrefs.GetInt ("TypeOfBowler") == 1 || PlayerPrefs.GetInt ("TypeOfBowler") == 4) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{1,18};
				}else{
					batShot = new int[]{1};
				}
			} else if (PlayerPrefs.GetInt ("TypeOfBowler") == 3) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{18};
				}else{
					batShot = new int[]{18};
				}
			}else if (PlayerPrefs.GetInt ("TypeOfBowler") == 2) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{1,3};
				}else{
					batShot = new int[]{1};
				}
			}
			break;
		case 6:
			if (PlayerPrefs.GetInt ("TypeOfBowler") == 1 || PlayerPrefs.GetInt ("TypeOfBowler") == 4) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{18,3};
				}else{
					batShot = new int[]{18};
				}
			} else if (PlayerPrefs.GetInt ("TypeOfBowler") == 3) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{1};
				}else{
					batShot = new int[]{1};
				}
			}else if (PlayerPrefs.GetInt ("TypeOfBowler") == 2) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{1};
				}else{
					batShot = new int[]{1};
				}
			}
			break;
		// As on the right side, ball ids 7 and 8 have no branch for bowler type 2 and fall back to
		// the previous list in batShot.
		case 7:
			if (PlayerPrefs.GetInt ("TypeOfBowler") == 1 || PlayerPrefs.GetInt ("TypeOfBowler") == 4) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{18};
				}else{
					batShot = new int[]{18};
				}
			} else if (PlayerPrefs.GetInt ("TypeOfBowler") == 3) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{1};
				}else{
					batShot = new int[]{1};
				}
			}
			break;
		case 8:
			if (PlayerPrefs.GetInt ("TypeOfBowler") == 1 || PlayerPrefs.GetInt ("TypeOfBowler") == 4) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{15};
				}else{
					batShot = new int[]{15};
				}
			} else if (PlayerPrefs.GetInt ("TypeOfBowler") == 3) {
				if (BallTime.GetBallTime() <= 1) {
					batShot = new int[]{18};
				}else{
					batShot = new int[]{15};
				}
			}
			break;
		case 9:
			if(BallTime.GetBallTime() <= 1)
			{
				batShot = new int[]{1};
			}else{
				batShot = new int[]{20};
			}
			break;
		case 10:
			if(BallTime.GetBallTime() <= 1)
			{
				batShot = new int[]{1};
			}else{
				batShot = new int[]{12};
			}
			break;
		// Ball id 11 always gives shot 13, whatever the ball time.
		case 11:
			if(BallTime.GetBallTime() <= 1)
			{
				batShot = new int[]{13};
			}else{
				batShot = new int[]{13};
			}
			break;
		case 12:
			if(BallTime.GetBallTime() <= 1)
			{
				batShot = new int[]{13};
			}else{
				batShot = new int[]{15};
			}
			break;
		}
		
		return batShot;
	}
	
	/// <summary>
	/// Converts a shot number (1 to 20) into runs. The player and the older bot share one table
	/// driven by checkColBot.batTimer, and the newer bot uses a table driven by
	/// BotFunctionality.botDiffi. Any shot outside 1 to 20 matches no case and scores 0. A four or
	/// a six also plays the crowd cheer.
	/// </summary>
	public int GiveRun(int shot){
        // The player is batting; the bot is off.
        if (!BotFunctionality.isBotOn)
        {
            Debug.Log("Player Runs");

            runCount = 0;

            switch (shot)
            {

                case 1: trail.enabled = true;
                    // Shot 1 compares for equality with BatTime.VeryLate, so only that exact
                    // timing gives a six and every other value gives four.
                    if (checkColBot.batTimer == BatTime.VeryLate)
                    {
                        runCount = 6;
                    }
                    else
                    {
                        runCount = 4;
                    }
                    break;

                case 2: trail.enabled = true;
                    // Shots 2 and 4 pay more when batTimer is at or below 2; every other timed
                    // shot uses 1. In each of these threshold cases the lower batTimer earns more
                    // runs: shot 15, for example, gives 4 at or below 1 and only 1 above it.
                    if (checkColBot.batTimer <= 2)
                    {
                        runCount = 6;

                    }
                    else
                    {
                        runCount = 4;
                    }
                    break;

                case 3:
                    if (checkColBot.batTimer <= 1)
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
                    if (checkColBot.batTimer <= 2)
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
                    if (checkColBot.batTimer <= 1)
                    {
                        runCount = 2;


                    }
                    else
                    {
                        runCount = 1;
                    }
                    break;

                case 6:
                    // Shot 6 always gives a four, whatever the timing.
                    runCount = 4;
                    trail.enabled = true;
                    break;

                case 7: trail.enabled = true;
                    if (checkColBot.batTimer <= 1)
                    {
                        runCount = 6;
                    }
                    else
                    {
                        runCount = 4;
                    }
                    break;

                case 8:
                    if (checkColBot.batTimer <= 1)
                    {
                        runCount = 4;
                        trail.enabled = true;
                    }
                    else
                    {
                        runCount = 2;

                    }
                    break;

                case 9: if (checkColBot.batTimer <= 1)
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

                case 10: if (checkColBot.batTimer <= 1)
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
                    if (checkColBot.batTimer <= 1)
                    {
                        runCount = 2;


                    }
                    else
                    {
                        runCount = 1;
                    }
                    break;

                // Shots 12, 17, 19 and 20 always give 0, and shot 13 always gives 2.
                case 12:
                    runCount = 0;
                    break;

                case 13:
                    runCount = 2;
                    break;

                case 14:
                    if (checkColBot.batTimer <= 1)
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
                    if (checkColBot.batTimer <= 1)
                    {
                        runCount = 4;
                        trail.enabled = true;
                    }
                    else
                    {
                        runCount = 1;
                    }
                    break;

                case 16: if (checkColBot.batTimer <= 1)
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
                    break;//wide

                case 18: if (checkColBot.batTimer <= 1)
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
            // In this table the trail is switched on exactly when the result is 4 or 6, so the
            // cheer and the trail always go together.
            if (runCount == 4 || runCount == 6)
            {
                if (GameConstants.soundsEnabled)
                {
                    SoundManager.PlayCheer();
                }
            }
        }
        #region BotLogic
        //--------------------bot-----------------//
        else if (BotFunctionality.isBotOn)
        {
            // The older bot uses the same timing table as the player, so the same shot and timing
            // give the same runs to both sides.
            if (!BotFunctionality.isNewBot)
            {
                Debug.Log("Bot Runs");
                runCount = 0;
                switch (shot)
                {

                    case 1:
                        trail.enabled = true;
                        if (checkColBot.batTimer == BatTime.VeryLate)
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
                        if (checkColBot.batTimer <= 2)
                        {
                            runCount = 6;

                        }
                        else
                        {
                            runCount = 4;
                        }
                        break;

                    case 3:
                        if (checkColBot.batTimer <= 1)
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
                        if (checkColBot.batTimer <= 2)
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
                        if (checkColBot.batTimer <= 1)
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
                        if (checkColBot.batTimer <= 1)
                        {
                            runCount = 6;
                        }
                        else
                        {
                            runCount = 4;
                        }
                        break;

                    case 8:
                        if (checkColBot.batTimer <= 1)
                        {
                            runCount = 4;
                            trail.enabled = true;
                        }
                        else
                        {
                            runCount = 2;

                        }
                        break;

                    case 9: if (checkColBot.batTimer <= 1)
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

                    case 10: if (checkColBot.batTimer <= 1)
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
                        if (checkColBot.batTimer <= 1)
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
                        if (checkColBot.batTimer <= 1)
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
                        if (checkColBot.batTimer <= 1)
                        {
                            runCount = 4;
                            trail.enabled = true;
                        }
                        else
                        {
                            runCount = 1;
                        }
                        break;

                    case 16: if (checkColBot.batTimer <= 1)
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
                        break;//wide

                    case 18: if (checkColBot.batTimer <= 1)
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
                if (runCount == 4 || runCount == 6)
                {
                    if (GameConstants.soundsEnabled)
                    {
                        SoundManager.PlayCheer();
                    }
                }
            }

            #region NEWBOT

            else
            {
                // The newer bot ignores timing and scales runs with botDiffi. Value 5 scores most,
                // 4 next, and anything else least; for example, shot 7 gives 6, 4 or 3. This table
                // never turns the trail on.
                Debug.Log("New Bot Runs");
                runCount = 0;
                switch (shot)
                {

                    case 1:

                        // Both branches give 6, so shot 1 is a six at every difficulty; shot 9
                        // below is likewise always 6.
                        if (BotFunctionality.botDiffi == 5)
                        {
                            runCount = 6;
                        }
                        else
                        {
                            runCount = 6;
                        }
                        break;

                    case 2:
                        if (BotFunctionality.botDiffi == 5)
                        {
                            runCount = 6;
                        }
                        else
                        {
                            runCount = 4;
                        }
                        break;

                    case 3:
                        // Three difficulty tiers: 5 gives 4 runs, 4 gives 3, and any other value,
                        // including 0 or values above 5, gives 2.
                        if (BotFunctionality.botDiffi == 5)
                        {

                            runCount = 4;
                        }
                        else if (BotFunctionality.botDiffi == 4)
                        {
                            runCount = 3;
                        }
                        else
                        {
                            runCount = 2;

                        }
                        break;

                    case 4:
                        if (BotFunctionality.botDiffi == 5)
                        {
                            runCount = 6;
                        }
                        else if (BotFunctionality.botDiffi == 4)
                        {
                            runCount = 4;
                        }
                        else
                        {
                            runCount = 2;
                        }
                        break;

                    case 5:
                        if (BotFunctionality.botDiffi == 5)
                        {
                            runCount = 4;


                        }
                        else if (BotFunctionality.botDiffi == 4)
                        {
                            runCount = 2;
                        }
                        else
                        {
                            runCount = 1;
                        }
                        break;

                    case 6:
                        if (BotFunctionality.botDiffi == 5)
                        {
                            runCount = 4;
                        }
                        else if (BotFunctionality.botDiffi == 4)
                        {
                            runCount = 3;
                        }
                        else
                        {
                            runCount = 1;
                        }
                        break;

                    case 7:
                        if (BotFunctionality.botDiffi == 5)
                        {
                            runCount = 6;
                        }
                        else if (BotFunctionality.botDiffi == 4)
                        {
                            runCount = 4;
                        }
                        else
                        {
                            runCount = 3;
                        }
                        break;

                    case 8:
                        if (BotFunctionality.botDiffi == 5)
                        {
                            runCount = 4;
                        }
                        else if (BotFunctionality.botDiffi == 4)
                        {
                            runCount = 3;
                        }
                        else
                        {
                            runCount = 2;
                        }
                        break;

                    case 9: if (BotFunctionality.botDiffi == 5)
                        {
                            runCount = 6;
                        }
                        else if (BotFunctionality.botDiffi == 4)
                        {
                            runCount = 6;
                        }
                        else
                        {
                            runCount = 6;
                        }
                        break;

                    case 10: if (BotFunctionality.botDiffi == 5)
                        {
                            runCount = 4;
                        }
                        else if (BotFunctionality.botDiffi == 4)
                        {
                            runCount = 3;
                        }
                        else
                        {
                            runCount = 2;
                        }
                        break;

                    case 11:
                        if (BotFunctionality.botDiffi == 5)
                        {
                            runCount = 4;


                        }
                        else if (BotFunctionality.botDiffi == 4)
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

                    // Shots 13, 16 and 18 have only two tiers here: difficulty 5 against
                    // everything else.
                    case 13:
                        if (BotFunctionality.botDiffi == 5)
                        {
                            runCount = 3;
                        }
                        else
                        {
                            runCount = 2;
                        }
                        break;

                    case 14:
                        if (BotFunctionality.botDiffi == 5)
                        {
                            runCount = 4;
                        }
                        else if (BotFunctionality.botDiffi == 4)
                        {
                            runCount = 3;
                        }
                        else
                        {
                            runCount = 2;
                        }
                        break;

                    case 15:
                        if (BotFunctionality.botDiffi == 5)
                        {
                            runCount = 3;
                        }
                        else if (BotFunctionality.botDiffi == 4)
                        {
                            runCount = 2;
                        }
                        else
                        {
                            runCount = 1;
                        }
                        break;

                    case 16: if (BotFunctionality.botDiffi == 5)
                        {
                            runCount = 6;

                        }
                        else
                        {
                            runCount = 4;

                        }
                        break;

                    case 17:
                        runCount = 0;
                        break;//wide

                    case 18: if (BotFunctionality.botDiffi == 5)
                        {
                            runCount = 4;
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
                if (runCount == 4 || runCount == 6)
                {
                    if (GameConstants.soundsEnabled)
                    {
                        SoundManager.PlayCheer();
                    }
                }

            }
            #endregion newbot
        }
        #endregion BotLogic
        // Always one of 0, 1, 2, 3, 4 or 6, and DisplayRun handles each of these values.
        return runCount;
	}	

    /// <summary>
    /// Scores the current delivery and writes it to the labels for the current match type and
    /// innings. It must run after the shot is chosen and after bowlerForBot.ballCount has been
    /// advanced for this ball.
    /// </summary>
    public void DisplayRun(){
		Debug.Log ("Display run");
		
		int runs;
		// The bot's shot comes from BotFunctionality.botShotNo, and the player's from shotNum,
		// which Update sets.
		if(BotFunctionality.isBotOn)
		{
			runs = GiveRun(BotFunctionality.botShotNo);
		}
		else
		{
			runs = GiveRun(shotNum);
		}
		
        // Each run value sets runOnball and the board sprite and adds to the total. There is no
        // sprite step for five, and a six uses sprites[5].
        if (runs == 1 )
        {			
			runOnball=1;
            runBoard.sprite=sprites[1];				
                     TotalRunScored=TotalRunScored+1;           
        }
        if (runs == 2)
        {
			runOnball=2;
            runBoard.sprite=sprites[2];				
                     TotalRunScored=TotalRunScored+2;        
        }
        if (runs == 3)
        {	
			runOnball=3;
            runBoard.sprite=sprites[3];				
                   TotalRunScored=TotalRunScored+3;       
        }
        if (runs == 4)
        {	
			runOnball=4;
            runBoard.sprite=sprites[4];			
                TotalRunScored=TotalRunScored+4;
			// A four signals the umpire with 3; a six signals with 2 below.
			StartCoroutine(UmpireAction(3));
        }
        if (runs == 6)
        {
			runOnball=6;
            runBoard.sprite=sprites[5];		
            TotalRunScored=TotalRunScored+6;
			StartCoroutine(UmpireAction(2));
        }		
        // A dot ball leaves the board sprite and the total unchanged; it only zeroes runOnball,
        // which keeps ShowRun from showing the board.
        if (runs == 0)
        {	
			runOnball=0;

        }
        // In limited-overs play the bot and the player write to the same total label.
        if (!GameConstants.isTestMatch)
        {
            scoreTextM.text = TotalRunScored.ToString();
			// ballCount is treated as 1-based: ballCount 3 writes runtxtM[2]. A count of 0, or one
			// above the array length, indexes outside runtxtM.
			runtxtM[bowlerForBot.ballCount - 1].text = runOnball.ToString();
		}
        else if (GameConstants.isTestMatch)
        {
			// In a test match the bot only updates labels in innings 2 and 4; a bot shot scored in
			// innings 1 or 3 changes the total but shows nothing.
			if(BotFunctionality.isBotOn)
			{
					if(GameConstants.InningNo==2)
					{
						botScore01.text = TotalRunScored.ToString();
						runtxtM[bowlerForBot.ballCount - 1].text = runOnball.ToString();
					}
					else if(GameConstants.InningNo==4)
					{
						botScore02.text = TotalRunScored.ToString();
						runtxtM[bowlerForBot.ballCount - 1].text = runOnball.ToString();
						// The target is one more than the stored TargetRunBot. With TargetRunBot =
						// 45 and 30 scored, 16 runs are still needed; once the total passes the
						// target the figure is held at 0.
						int runsNeeded = PlayerPrefs.GetInt("TargetRunBot", 0) + 1 - TotalRunScored;
						if(runsNeeded < 0)
						{
							runsNeeded = 0;
						}
                        // Balls left are BallsPerInnings - ballCount. With 12 balls per innings
                        // and ballCount 5 the label reads "Need 16 runs in 7 balls".
                        test_StatsRemaining.text = "Need " + runsNeeded.ToString() + " runs in " + (bowlerForBot.BallsPerInnings - bowlerForBot.ballCount).ToString() + " balls";
					}
			}
			else if(GameConstants.InningNo==1)
			{
					plScore01.text = TotalRunScored.ToString();
					runtxtM[bowlerForBot.ballCount - 1].text = runOnball.ToString();
			}
			else if(GameConstants.InningNo==3)
			{
				plScore02.text = TotalRunScored.ToString();
				runtxtM[bowlerForBot.ballCount - 1].text = runOnball.ToString();
			}	    
		}
		
    }
	
    /// <summary>
    /// Scores the ball at once, then shows the run board about 1 s later if it scored and hides it
    /// 1.8 s after that. A dot ball only waits and hides the board; all delays are in scaled time.
    /// </summary>
    public IEnumerator ShowRun(){
		DisplayRun();
        yield return new WaitForSeconds(0.0f);
		if(runOnball!=0)
		{
			yield return new WaitForSeconds(1f);
			runBoard.gameObject.SetActive(true);
		}
		yield return new WaitForSeconds(1.8f);
        runBoard.gameObject.SetActive(false);		
		
    }
	
	/// <summary>
	/// Hides the run board after 1 s of scaled time.
	/// </summary>
	IEnumerator makeRunboardFalse()
    {
		Debug.Log("runboard false");
		yield return new WaitForSeconds (1f);
		runBoard.gameObject.SetActive(false);
	}

    /// <summary>
    /// Clears the score and the shared ball counter, restores normal time speed (Awake set 0.9),
    /// then loads the intro scene.
    /// </summary>
    private void Restart(){
		TotalRunScored = 0;
		bowlerForBot.ballCount = 0;
		Time.timeScale=1;
		Application.LoadLevel("TempIntro");
	}    
}
