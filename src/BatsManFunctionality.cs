/*
 * Runs the batsman's side of each delivery in a cricket scene. A touch chooses the left or right
 * half of the screen. A click while BowlerFunctionality.ballThrow is set makes PlayShot pick a
 * shot number from a table keyed by ball id, bowler type and ball time, and ChangeShot plays that
 * shot on the batsman Animator. ShowRun then runs DisplayRun, which turns the static shotNum into
 * runs through GiveRun, adds them to TotalRunScored, fills the score and per-ball labels and, in
 * multiplayer, copies the result into the shared ball data. In multiplayer only the host's clicks
 * pick shots, while HitShotForClient and ClientRun take a shot number and runs given from outside.
 * Start lays out the test-match innings labels, and Escape raises popUpOn, which blocks shots
 * until a dialog button clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BatsManFunctionality : MonoBehaviour
{
    /// <summary>
    /// Driven only through the integer parameter "Shot": ChangeShot writes the chosen shot number
    /// and puts it back to 0 one frame later.
    /// </summary>
    public Animator batsman;
    /// <summary>
    /// Driven only through the integer parameter "UmpireAction": DisplayRun and ClientRun request 3
    /// after a four and 2 after a six, and UmpireAction resets it to 0 a frame later.
    /// </summary>
    public Animator Umpire;
    /// <summary>
    /// Static so that other scripts can read the shot last chosen; it is set right after PlayShot
    /// from shotChoices[shotIndex], and DisplayRun scores this value.
    /// </summary>
    public static int shotNum;
    /// <summary>
    /// Scratch array shared by both FastShotSelection methods and kept between calls. A branch that
    /// matches assigns a fresh array to it, and the method returns whatever it holds at the end.
    /// </summary>
    private int[] batShot;
    public int tempNo;


    public static float timing;
    /// <summary>
    /// Result of the last GiveRun call. It is zeroed at the start of each call, so shot numbers
    /// outside the switch score 0.
    /// </summary>
    public int runCount;
    /// <summary>
    /// Run-board images indexed by outcome: entries 1 to 4 for one to four runs and entry 5 for a
    /// six. Zero runs sets no sprite, so the array needs at least six entries.
    /// </summary>
    public Sprite[] sprites;
    /// <summary>
    /// Hidden in Start. ShowRun and ClientRun show it for about 2 s after a scoring ball.
    /// </summary>
    public SpriteRenderer runBoard;
    /// <summary>
    /// Looked up in Start from the scene object named "Bowler"; its bowlStartTime is used to time
    /// the host's stroke.
    /// </summary>
    BowlerFunctionality m_oBall;
    /// <summary>
    /// Found in Start only in multiplayer, so it stays null in practice. Every use in this class
    /// sits behind a multiplayer check.
    /// </summary>
    MultiplayerSetting m_MPController;
    /// <summary>
    /// Runs for the current innings in this scene. It is zeroed in Start and Restart, grows in
    /// DisplayRun and ClientRun, and DisplayRun writes it into ballData.bd_total.
    /// </summary>
    public int TotalRunScored;
    /// <summary>
    /// scoreTextP is written in Practice mode. scoreTextM is written in multiplayer when the match
    /// is not a test match.
    /// </summary>
    public UILabel scoreTextP;
    public UILabel scoreTextM;
    /// <summary>
    /// Test-match innings labels. Start highlights and fills them; DisplayRun writes the P1 labels
    /// and ClientRun writes the P2 labels, choosing the first-innings label for innings 1–2 and the
    /// second-innings label for innings 3–4.
    /// </summary>
    public UILabel score_P1_Inn01;
    public UILabel score_P1_Inn02;
    public UILabel score_P2_Inn01;
    public UILabel score_P2_Inn02;
    /// <summary>
    /// Chase line written only in innings 3 and 4 of a test match, for example "Need 9 runs in 2
    /// balls".
    /// </summary>
    public UILabel test_StatsRemaining;

    /// <summary>
    /// One label per ball of the over, indexed by ball number minus one. runtxtP is used in
    /// practice and runtxtM in multiplayer.
    /// </summary>
    public UILabel[] runtxtP;
    public UILabel[] runtxtM;
    /// <summary>
    /// Runs on the latest ball: 0, 1, 2, 3, 4 or 6. ShowRun reads it to decide whether to show the
    /// run board.
    /// </summary>
    public int runOnball;

    /// <summary>
    /// PlayShot sets this on every shot, and nothing in this class sets it back to false.
    /// </summary>
    public static bool isNorunBug;
    public GameObject multiWarning;
    public GameObject PractiseWarning;
    /// <summary>
    /// Static, so a raised dialog blocks shots in Update. Both Escape handlers set it;
    /// practiseBack, MultiBack and NoButton clear it, and NoButton clears it again after 0.2 s.
    /// </summary>
    public static bool popUpOn;

    /// <summary>
    /// Start shows myOnline on the host and OppOnline on the other player, whatever the game mode.
    /// </summary>
    public GameObject myOnline;
    public GameObject OppOnline;

    /// <summary>
    /// Turned on by GiveRun for boundary-style outcomes and turned off by TrailStop 0.75 s after
    /// Update first sees it on.
    /// </summary>
    public TrailRenderer trail;
    public enum ShotDirection
    {
        Left,
        Right
    }
    /// <summary>
    /// The last half of the screen touched. It keeps its value between touches and starts as Left,
    /// the enum's first member, so a mouse-only player without touches always plays left-side
    /// shots.
    /// </summary>
    private ShotDirection shotDir;
    /// <summary>
    /// Holds the shot table picked by the last PlayShot. Update reads shotChoices[shotIndex] right
    /// after PlayShot, so both fields must be set together.
    /// </summary>
    private int[] shotChoices;
    /// <summary>
    /// Index into shotChoices from Random.Range, so it is always between 0 and shotChoices.Length −
    /// 1.
    /// </summary>
    private int shotIndex;
    /// <summary>
    /// Sound is either started with the crowd loop or muted once here, according to the saved
    /// setting.
    /// </summary>
    void Awake()
    {
        if (GameConstants.soundsEnabled == true)
        {
            SoundManager.PlayCrowd();
        }
        else
        {
            SoundManager.Mute();
        }

        // 0.9 is the game speed that practiseBack and NoButton restore. Every WaitForSeconds in
        // this class uses scaled time, so a 1 s wait takes about 1 / 0.9 ≈ 1.11 s of real time.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 60;
        Time.timeScale = 0.9f;
        // The trail stays off until GiveRun turns it on for a scoring shot.
        trail.enabled = false;
    }
    /// <summary>
    /// Builds the test-match scoreboard first, then resets the per-scene state and looks up scene
    /// objects. The label colour and visibility depend on the innings number and on whether this
    /// player is the host.
    /// </summary>
    void Start()
    {

        if (GameConstants.gameModeID == GameModeName.MultiPlayer)
        {
            if (GameConstants.isTestMatch == true)
            {
                if (GameConstants.InningNo == 1)
                {
                    // Host means this player's id equals the id saved under the "host" key. The
                    // host highlights a P1 label and the other player a P2 label.
                    if (GameConstants.MyPlayerID  == PlayerPrefs.GetString("host"))
                    {
                        // In innings 1 each player sees only their own first-innings label.
                        score_P1_Inn01.color = Color.yellow;
                        score_P1_Inn01.gameObject.SetActive(true);
                        score_P2_Inn01.gameObject.SetActive(false);
                        score_P1_Inn02.gameObject.SetActive(false);
                        score_P2_Inn02.gameObject.SetActive(false);
                       
                    }
                    else
                    {
                        score_P2_Inn01.color = Color.yellow;
                        score_P1_Inn01.gameObject.SetActive(false);
                        score_P2_Inn01.gameObject.SetActive(true);
                        score_P1_Inn02.gameObject.SetActive(false);
                        score_P2_Inn02.gameObject.SetActive(false);
                    }
                }
                else if (GameConstants.InningNo == 2)
                {
                    // In innings 2 both first-innings labels are shown, and each player's own
                    // label stays yellow.
                    if (GameConstants.MyPlayerID  == PlayerPrefs.GetString("host"))
                    {
                        score_P1_Inn01.color = Color.yellow;
                        score_P1_Inn01.gameObject.SetActive(true);
                        score_P2_Inn01.gameObject.SetActive(true);
                        score_P1_Inn02.gameObject.SetActive(false);
                        score_P2_Inn02.gameObject.SetActive(false);
                       
                    }
                    else
                    {
                        score_P2_Inn01.color = Color.yellow;
                        score_P1_Inn01.gameObject.SetActive(true);
                        score_P2_Inn01.gameObject.SetActive(true);
                        score_P1_Inn02.gameObject.SetActive(false);
                        score_P2_Inn02.gameObject.SetActive(false);
                    }
                }
                else if (GameConstants.InningNo == 3)
                {
                    // In innings 3 the host sees both first-innings labels plus its own
                    // second-innings label.
                    if (GameConstants.MyPlayerID == PlayerPrefs.GetString("host"))
                    {
                        score_P1_Inn02.color = Color.yellow;
                        score_P1_Inn01.gameObject.SetActive(true);
                        score_P2_Inn01.gameObject.SetActive(true);
                        score_P1_Inn02.gameObject.SetActive(true);
                        score_P2_Inn02.gameObject.SetActive(false);
                       
                    }
                    else
                    {
                        // The guest sees its own second-innings label but not the host's, which is
                        // still hidden at this point.
                        score_P2_Inn02.color = Color.yellow;
                        score_P1_Inn01.gameObject.SetActive(true);
                        score_P2_Inn01.gameObject.SetActive(true);
                        score_P1_Inn02.gameObject.SetActive(false);
                        score_P2_Inn02.gameObject.SetActive(true);
                    }
                }
                else if (GameConstants.InningNo == 4)
                {
                    // In innings 4 all four labels are visible, and each side highlights its own
                    // second-innings label.
                    if (GameConstants.MyPlayerID  == PlayerPrefs.GetString("host"))
                    {
                        score_P1_Inn02.color = Color.yellow;
                        score_P1_Inn01.gameObject.SetActive(true);
                        score_P2_Inn01.gameObject.SetActive(true);
                        score_P1_Inn02.gameObject.SetActive(true);
                        score_P2_Inn02.gameObject.SetActive(true);
                        
                    }
                    else
                    {
                        score_P2_Inn02.color = Color.yellow;
                        score_P1_Inn01.gameObject.SetActive(true);
                        score_P2_Inn01.gameObject.SetActive(true);
                        score_P1_Inn02.gameObject.SetActive(true);
                        score_P2_Inn02.gameObject.SetActive(true);
                    }
                }
            }
        }

        Debug.Log("my player id" + GameConstants.MyPlayerID + "   Opp ID" + GameConstants.OpponentPlayerID);
        // The total restarts at 0 in every loaded scene. Earlier innings come only from the
        // GameConstants test scores filled in below.
        TotalRunScored = 0;
        runBoard.gameObject.SetActive(false);
        // Needs a scene object named exactly "Bowler" with a BowlerFunctionality component, or
        // this line throws and the rest of Start is skipped.
        m_oBall = GameObject.Find("Bowler").GetComponent<BowlerFunctionality>();
        multiWarning.SetActive(false);
        PractiseWarning.SetActive(false);
        myOnline.gameObject.SetActive(false);
        OppOnline.gameObject.SetActive(false);

        // Unlike the layout above, this block is not limited to test matches. For limited-overs
        // games the labels are filled here but left in whatever visibility the scene gives them.
        if (GameConstants.gameModeID == GameModeName.MultiPlayer)
        {
            m_MPController = GameObject.Find("ScriptObject").GetComponent<MultiplayerSetting>();
            // Innings 2 shows only the other side's completed first innings, since this player's
            // own label fills live from DisplayRun.
            if (GameConstants.InningNo == 2)
            {
                if (GameConstants.MyPlayerID == PlayerPrefs.GetString("host"))
                {
                    score_P2_Inn01.text = GameConstants.testP2_Inn01_Score.ToString();
                }
                else
                {
                    score_P1_Inn01.text = GameConstants.testP1_Inn01_Score.ToString();
                }
            }
            else if (GameConstants.InningNo == 3)
            {
                // Both branches are the same here: both first-innings totals are known at the
                // start of innings 3.
                if (GameConstants.MyPlayerID == PlayerPrefs.GetString("host"))
                {
                    score_P2_Inn01.text = GameConstants.testP2_Inn01_Score.ToString();
                    score_P1_Inn01.text = GameConstants.testP1_Inn01_Score.ToString();
                }
                else
                {
                    score_P2_Inn01.text = GameConstants.testP2_Inn01_Score.ToString();
                    score_P1_Inn01.text = GameConstants.testP1_Inn01_Score.ToString();
                }
            }
            else if (GameConstants.InningNo == 4)
            {
                // In innings 4 each side also shows the other side's second innings, P2 for the
                // host and P1 for the guest.
                if (GameConstants.MyPlayerID == PlayerPrefs.GetString("host"))
                {
                    score_P2_Inn01.text = GameConstants.testP2_Inn01_Score.ToString();
                    score_P1_Inn01.text = GameConstants.testP1_Inn01_Score.ToString();
                    score_P2_Inn02.text = GameConstants.testP2_Inn02_Score.ToString();
                }
                else
                {
                    score_P2_Inn01.text = GameConstants.testP2_Inn01_Score.ToString();
                    score_P1_Inn01.text = GameConstants.testP1_Inn01_Score.ToString();
                    score_P1_Inn02.text = GameConstants.testP1_Inn02_Score.ToString();
                }
            }
        }

        // The online indicators only depend on host status, so they also change in practice mode.
        if (GameConstants.MyPlayerID == PlayerPrefs.GetString("host"))
        {
            myOnline.gameObject.SetActive(true);
            OppOnline.gameObject.SetActive(false);
        }
        else
        {
            myOnline.gameObject.SetActive(false);
            OppOnline.gameObject.SetActive(true);
        }
        // Logs an event through FlurryHelper once per multiplayer scene start.
        if (GameConstants.gameModeID == GameModeName.MultiPlayer)
            FlurryHelper.logEvent("Start Multiplayer Mode");
    }
    /// <summary>
    /// Several copies can run at once because Update starts one every frame while the trail is on;
    /// the first copy to finish switches it off 0.75 s after it began.
    /// </summary>
    IEnumerator TrailStop()
    {
      
        yield return new WaitForSeconds(0.750f);
        trail.enabled = false;
    }
    /// <summary>
    /// The touch block runs before the mouse block, so a tap sets shotDir in the same frame that a
    /// click is read. Shots are only taken while ballThrow is true, which PlayShot clears.
    /// </summary>
    void Update()
    {
        #region  TOUCH

        if (Input.touchCount > 0)
        {
            Touch firstTouch = Input.GetTouch(0);
            // Screen.width / 2 uses integer division. With a width of 1081 the split is at 540, so
            // x = 540.5 counts as Right and x = 540 counts as Left.
            if (firstTouch.position.x > Screen.width / 2)
            {
                shotDir = ShotDirection.Right;
                Debug.Log("Right Click");
            }

            else
            {
                shotDir = ShotDirection.Left;
                Debug.Log("Left Click");
            }
        }
        #endregion

        #region Mouse
        // In multiplayer only the host's clicks play shots. The other player shows strokes through
        // HitShotForClient.
        if (popUpOn == false && Input.GetMouseButtonDown(0) && GameConstants.MyPlayerID  == PlayerPrefs.GetString("host") && GameConstants.gameModeID == GameModeName.MultiPlayer &&
        BowlerFunctionality.ballThrow == true)
        {

            // PlayShot must run first: it clears ballThrow, which stops this branch running again
            // for the same delivery, and it fills shotChoices and shotIndex, which are read on the
            // next line.
            PlayShot(shotDir);

            shotNum = shotChoices[shotIndex];
            // Stroke timing is measured in scaled seconds since the bowler's recorded
            // bowlStartTime. For example, a bowlStartTime of 12.4 and a click at 13.1 give 0.7.
            float fPressedTime = Time.time - m_oBall.bowlStartTime;
            // Stroke number and press time are written into the shared ballData only on the host.
            m_MPController.ballData.bd_batsmanStroke = shotNum;
            m_MPController.ballData.bd_time_Stroke = fPressedTime;
        }

        // In practice any click counts. Nothing is written to ballData because m_MPController is
        // null in this mode.
        if (Input.GetMouseButtonDown(0) && GameConstants.gameModeID == GameModeName.Practice && BowlerFunctionality.ballThrow == true &&popUpOn==false)
        {
            PlayShot(shotDir);
            shotNum = shotChoices[shotIndex];
        }
        #endregion

        #region  PAUSE
        //Pop Up
        if (Input.GetKeyDown(KeyCode.Escape) && GameConstants.gameModeID == GameModeName.MultiPlayer)
        {
            // Multiplayer Escape shows the warning without touching timeScale, so play goes on
            // behind the dialog; only new shots are blocked.
            popUpOn = true;
            multiWarning.gameObject.SetActive(true);
           
        }
        // Practice Escape pauses the game through PracticePause.
        if (Input.GetKeyDown(KeyCode.Escape) && GameConstants.gameModeID == GameModeName.Practice)
        {
            PracticePause();
        }
#endregion
        // This check runs every frame, so each frame with the trail on starts another TrailStop.
        if (trail.enabled == true)
        {
            StartCoroutine(TrailStop());
        }
    }
    /// <summary>
    /// Setting timeScale to 0 also freezes every scaled WaitForSeconds in this class until
    /// practiseBack or NoButton sets it back to 0.9.
    /// </summary>
    public void PracticePause()
    {
        PractiseWarning.SetActive(true);
        popUpOn = true;
        Time.timeScale = 0;
    }
    /// <summary>
    /// Confirms leaving a multiplayer match: it deducts GameConstants.roomBet coins, logs the
    /// choice, leaves the room, sets MainMenuManager.isRedirect to 3 and loads the MainMenu scene.
    /// </summary>
    public void MultiBack()
    {
        GameCurrency.CoinsDeducted(GameConstants.roomBet);
        FlurryHelper.logEvent("Match Cancel Popup - Yes");
        popUpOn = false;
        GameServicesHelper.leaveRoom();
        MainMenuManager.isRedirect = 3;
        Application.LoadLevel("MainMenu");
    }
    /// <summary>
    /// Restores timeScale before loading MainMenu, because a scene load does not reset a timeScale
    /// of 0 left by PracticePause, then sets isRedirect to 4.
    /// </summary>
    public void practiseBack()
    {
        Time.timeScale = 0.9f;
        popUpOn = false;
        MainMenuManager.isRedirect = 4;
        Application.LoadLevel("MainMenu");
    }

    /// <summary>
    /// Shared "No" handler for both dialogs. It restores speed, hides both warnings and clears
    /// popUpOn both at once and again 0.2 s later through justsmallDelay.
    /// </summary>
    public void NoButton()
    {
        Time.timeScale = 0.9f;
        multiWarning.gameObject.SetActive(false);
        FlurryHelper.logEvent("Match Cancel Popup - No");
        popUpOn =false;
        PractiseWarning.SetActive(false);
        StartCoroutine(justsmallDelay());
    }

    /// <summary>
    /// Chooses the shot for the current delivery and starts its animation. It needs
    /// BowlerFunctionality.ballId and the saved "TypeOfBowler" to match some table branch;
    /// otherwise the selection method returns the array left from the previous shot.
    /// </summary>
    public void PlayShot(ShotDirection dir)
    {
        //prevent for match be played again until bowler delivers ball
        BowlerFunctionality.ballThrow = false;
        isNorunBug = true;
        if (dir == ShotDirection.Left)
        {
            // Left and Right are the only enum members, so one of these two calls always runs and
            // shotChoices is always reassigned.
            shotChoices = FastShotSelection_Left(BowlerFunctionality.ballId);
        }
        else if (dir == ShotDirection.Right)
        {
            shotChoices = FastShotSelection_Right(BowlerFunctionality.ballId);
        }

        // Random.Range with ints leaves out the upper bound. For a table of {10, 6} the index is 0
        // or 1, each equally likely, and a one-entry table always gives 0.
        shotIndex = Random.Range(0, shotChoices.Length);
        // The same shotChoices[shotIndex] is what Update copies into shotNum, so the animation and
        // the scored shot match.
        StartCoroutine(ChangeShot(shotChoices[shotIndex]));
    }
    /// <summary>
    /// Waits 0.1 s, sets "Shot", then waits one frame with WaitForSeconds(0) before resetting it.
    /// This gives the Animator one frame to read the value, and the parameter is back at 0 before
    /// the next delivery.
    /// </summary>
    public IEnumerator ChangeShot(int num)
    {
        yield return new WaitForSeconds((0.1f));
        batsman.SetInteger("Shot", num);
        yield return new WaitForSeconds((0));
        batsman.SetInteger("Shot", 0);
    }
    #region HitShotForClient
    /// <summary>
    /// Plays a given shot number without choosing from a table, clearing ballThrow or touching
    /// shotNum, so the animation and the scoring stay independent.
    /// </summary>
    public void HitShotForClient(int shotNo)
    {
        Debug.Log("Change shot  " + shotNo);
        StartCoroutine(ChangeShot(shotNo));
    }
    #endregion

    #region UmpireAction
    /// <summary>
    /// Waits 1 s of scaled time before the signal, so the umpire reacts after the run board's own
    /// 0.9 s delay in ShowRun.
    /// </summary>
    private IEnumerator UmpireAction(int num)
    {
        yield return new WaitForSeconds((1f));
        Umpire.SetInteger("UmpireAction", num);
        yield return new WaitForSeconds((0));
        Umpire.SetInteger("UmpireAction", 0);
    }
    #endregion
    #region  OnGUI
    void OnGUI()
    {
    }
    #endregion

    #region selection of shots
    /// <summary>
    /// Picks the right-side shot table from the ball id (1–12), the saved "TypeOfBowler" (read with
    /// default 0) and BallTime.GetBallTime(), split at ≤ 1 versus above. For example, ball 4 with
    /// bowler type 2 gives {6, 8} at a time of 1 and {19} at a time of 2. Types 1 and 4 always
    /// share a table.
    /// </summary>
    private int[] FastShotSelection_Right(int ballnumber)
    {
        Debug.Log("BallTime: " + BallTime.GetBallTime());

        switch (ballnumber)
        {
            #region ball1 MyLogic
            case 1:
                // Ball 1 with bowler type 1 or 4 gives shot 8 whatever the ball time. Some other
                // branches also return the same table on both sides of the time split.
                if(PlayerPrefs.GetInt("TypeOfBowler",0)==1||PlayerPrefs.GetInt("TypeOfBowler", 0)==4)
                {
                    batShot = new int[] { 8};

                }
                else if(PlayerPrefs.GetInt("TypeOfBowler", 0) == 3)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        // bowl Time is 0
                        batShot = new int[] { 16 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 16};
                    }
                }
                else if(PlayerPrefs.GetInt("TypeOfBowler", 0) == 2)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 10 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 5 };
                    }
                }
                break;
            #endregion
            #region ball2 MyLogic
            case 2:
                if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 1||PlayerPrefs.GetInt("TypeOfBowler", 0) == 4)
                {
                    //shot time is 1
                    batShot = new int[] { 8 };
                }
                else if(PlayerPrefs.GetInt("TypeOfBowler", 0)==3)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 6 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 19 };
                    }
                }
                else if(PlayerPrefs.GetInt("TypeOfBowler", 0) == 2)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        // bowl Time is 0
                        batShot = new int[] { 10, 11 };
                    }
                    else
                    {
                       // shot time is 1
                        batShot = new int[] { 10 };
                    }
                }
                break;
            #endregion
            #region ball3 MyLogic
            case 3:
                if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 1||PlayerPrefs.GetInt("TypeOfBowler", 0) == 4)
                {
                    batShot = new int[] { 16,4};
                }
                else if(PlayerPrefs.GetInt("TypeOfBowler", 0) == 3)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                       batShot = new int[] { 4};
                    }
                    else
                    {
                        //shot time is 1
                         batShot = new int[] { 4 };
                    }
                }
                else if(PlayerPrefs.GetInt("TypeOfBowler", 0) == 2)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 11, 6 };
                    }
                    else
                    {
                        //shot time is 1
                       batShot = new int[] { 6 };
                    }
                }
                break;
            #endregion
            #region ball4 MyLogic
            case 4:
                if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 1||PlayerPrefs.GetInt("TypeOfBowler", 0) == 4)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 16 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 17 };
                    }
                }
                else if(PlayerPrefs.GetInt("TypeOfBowler", 0) == 3)
                {
                    if (BallTime.GetBallTime()<= 1)
                    {
                        //shot time is 0
                          batShot = new int[] { 10 };
                    }
                    else
                    {
                        //shot time is 1
                         batShot = new int[] { 5 };
                    }
                }
                else if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 2)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 6, 8 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 19 };
                    }
                }
                break;
            #endregion
            #region ball5 MyLogic
            case 5:
                if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 1||PlayerPrefs.GetInt("TypeOfBowler", 0) == 4)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 10, 6 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 10 };
                    }
                }
                else if(PlayerPrefs.GetInt("TypeOfBowler", 0) == 3)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 16, 6 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 16 };
                    }
                }
                else if(PlayerPrefs.GetInt("TypeOfBowler", 0) == 2)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 6, 10 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 6 };
                       
                    }
                }
                break;
            #endregion
            #region ball6 MyLogic
            case 6:
                if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 1||PlayerPrefs.GetInt("TypeOfBowler", 0) == 4)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 7 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 17 };
                    }
                }
                else if(PlayerPrefs.GetInt("TypeOfBowler", 0) == 2)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        batShot = new int[] { 10, 6 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 5 };
                    }
                }
                else if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 3)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        batShot = new int[] { 10 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 5 };
                    }
                }
                break;
            #endregion
            #region ball7 MyLogic

            case 7:
                // Balls 7 and 8 have branches only for types 1, 4 and 3. Any other type leaves
                // batShot as it was.
                if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 1 || PlayerPrefs.GetInt("TypeOfBowler", 0) == 4)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 10 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 10};
                    }
                }
                else if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 3)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 10 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 19 };
                    }
                }
                break;
            #endregion
            #region ball8 MyLogic
            case 8:
                if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 1||PlayerPrefs.GetInt("TypeOfBowler", 0) == 4)
                {
                    batShot = new int[] { 7 };
                }
                else if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 3)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 6 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 6 };
                    }
                }
                break;
            #endregion
            #region ball9 MyLogic
            case 9:
                // From ball 9 onward the bowler type is not read at all, and balls 11 and 12
                // ignore the ball time too.
                if (BallTime.GetBallTime() <= 1)
                {
                    //shot time is 0
                    batShot = new int[] { 10 };
                }
                else
                {
                    //shot time is 1
                    batShot = new int[] { 20, 5 };
                }
                break;
            #endregion
            #region ball10 MyLogic
            case 10:
                if (BallTime.GetBallTime() <= 1)
                {
                    //shot time is 0
                    batShot = new int[] { 10 };
                }
                else
                {
                    //shot time is 1
                    batShot = new int[] { 12 };
                }
                break;
            #endregion
            #region ball11 MyLogic
            case 11:
                batShot = new int[] { 7, 9 };
                break;
            #endregion
            #region ball12 MyLogic
            case 12:
                batShot = new int[] { 7, 9 };
                break;
                #endregion
        }
        // When no case or branch matched, this returns the array from the previous call of either
        // selection method, because the two methods share batShot.
        return batShot;
    }

    /// <summary>
    /// Mirror of FastShotSelection_Right with left-side shot numbers. The key is the same, and the
    /// same rule applies that an unmatched ball id or bowler type returns the previous batShot.
    /// </summary>
    private int[] FastShotSelection_Left(int ballnumber)
    {
        Debug.Log("BallTime: " + BallTime.GetBallTime());
        switch (ballnumber)
        {
            #region ball1 MyLogic
            case 1:
                if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 1||PlayerPrefs.GetInt("TypeOfBowler", 0) == 4)
                {
                    // Unlike the right side, ball 1 for types 1 and 4 depends on ball time: 3 at a
                    // time of 1 or less, 15 above it.
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 3};
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 15};
                    }
                }
                else if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 3)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                          batShot = new int[] { 3 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 3 };
                    }
                }
                else if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 2)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 1};
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 17};
                    }
                }
                break;
            #endregion
            #region ball2 MyLogic
            case 2:
                if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 1||PlayerPrefs.GetInt("TypeOfBowler", 0) == 4)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 3 , 18 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 15 };
                    }
                }
                else if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 3)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 3, 18 };
                    }
                    else
                    {
                        //shot time is 1
                         batShot = new int[] { 18 };
                    }
                }
                else if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 2)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 1, 3};
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 1 };
                    }
                }
                break;
            #endregion
            #region ball3 MyLogic
            case 3:
                if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 1 || PlayerPrefs.GetInt("TypeOfBowler", 0) == 4)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 3, 18 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 18 };
                    }
                }
                else if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 3)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 18 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 18 };
                    }
                }
                else if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 2)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 18 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 12 };
                    }
                }
                break;
            #endregion
            #region ball4 MyLogic
            case 4:
                if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 1 || PlayerPrefs.GetInt("TypeOfBowler", 0) == 4)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 1, 18 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 17};
                    }
                }
                else if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 3)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 1};
                    }
                    else
                    {
                        //shot time is 1
                       batShot = new int[] { 17 };
                    }
                }
                else if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 2)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 1};
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 12 };
                    }
                }
                break;
            #endregion
            #region ball5 MyLogic
            case 5:
                if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 1 || PlayerPrefs.GetInt("TypeOfBowler", 0) == 4)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 1,18 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 1};
                    }
                }
                else if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 3)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 18};
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 18};
                    }
                }
                else if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 2)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 1, 3 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 1 };
                    }
                }
                break;
            #endregion
            #region ball6 MyLogic
            case 6:
                if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 1 || PlayerPrefs.GetInt("TypeOfBowler", 0) == 4)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 18, 3 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 18 };
                    }
                }
                else if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 3)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 1 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 1};
                    }
                }
                else if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 2)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 1};
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 1};
                    }
                }
                break;
            #endregion
            #region ball7 MyLogic
            case 7:
                if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 1 || PlayerPrefs.GetInt("TypeOfBowler", 0) == 4)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 18};
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 18 };
                    }
                }
                else if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 3)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 1 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 1 };
                    }
                }
                break;
            #endregion
            #region ball8 MyLogic
            case 8:
                if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 1 || PlayerPrefs.GetInt("TypeOfBowler", 0) == 4)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 15};
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 15 };
                    }
                }
                else if (PlayerPrefs.GetInt("TypeOfBowler", 0) == 3)
                {
                    if (BallTime.GetBallTime() <= 1)
                    {
                        //shot time is 0
                        batShot = new int[] { 18 };
                    }
                    else
                    {
                        //shot time is 1
                        batShot = new int[] { 15 };
                    }
                }
                break;
            #endregion
            #region ball9 MyLogic
            // Balls 9 to 12 ignore the bowler type. Ball 11 always gives 13, and ball 12 gives 13
            // or 15 by ball time.
            case 9:
                if (BallTime.GetBallTime() <= 1)
                {
                    //shot time is 0
                    batShot = new int[] { 1 };
                }
                else
                {
                    //shot time is 1
                    batShot = new int[] { 20 };
                }
                break;
            #endregion
            #region ball10 MyLogic
            case 10:
                if (BallTime.GetBallTime() <= 1)
                {
                    //shot time is 0
                    batShot = new int[] { 1};
                }
                else
                {
                    //shot time is 1
                    batShot = new int[] { 12 };
                }
                break;
            #endregion
            #region ball11 MyLogic
            case 11:
                if (BallTime.GetBallTime() <= 1)
                {
                    //shot time is 0
                    batShot = new int[] { 13};
                }
                else
                {
                    //shot time is 1
                    batShot = new int[] {13};
                }
                break;
            #endregion
            #region ball12 MyLogic
            case 12:
                if (BallTime.GetBallTime() <= 1)
                {
                    //shot time is 0
                    batShot = new int[] { 13 };
                }
                else
                {
                    //shot time is 1
                    batShot = new int[] { 15 };
                }
                break;
                #endregion
        }
        // The returned array is the shared batShot itself, not a copy, so the next selection call
        // replaces what PlayShot kept in shotChoices.
        return batShot;
    }

    #endregion
    #region GiveRun
    /// <summary>
    /// Maps a shot number (1–20) and CheckCollsionBall.batTimer to runs, and turns on the bat trail
    /// for some outcomes. For example, shot 16 with batTimer 1 gives 6, shot 16 with batTimer 3
    /// gives 4, and both turn the trail on.
    /// </summary>
    public int GiveRun(int shot)
    {
        runCount = 0;
        switch (shot)
        {

            #region ball 1 MyLogic
            case 1:
                trail.enabled = true;
                // Shot 1 is the only case that tests batTimer for equality with BatTime.VeryLate:
                // six only then, four for every other timing.
                if (CheckCollsionBall.batTimer == BatTime.VeryLate)
                {
                    runCount = 6;
                }
                else
                {
                    runCount = 4;
                }
                break;
            #endregion

            #region ball 2 MyLogic
            case 2:
                trail.enabled = true;
                // Shot 2 and shot 4 use a threshold of 2 rather than 1, so a batTimer of 2 still
                // gives the higher score.
                if (CheckCollsionBall.batTimer <= 2)
                {
                    runCount = 6;
                }
                else
                {
                    runCount = 4;
                }
                break;
            #endregion

            #region ball 3 MyLogic
            case 3:
                if (CheckCollsionBall.batTimer <= 1)
                {
                    runCount = 4;
                    trail.enabled = true;
                }
                else
                {
                    runCount = 2;
                }


                break;
            #endregion

            #region ball 4 MyLogic
            case 4:
                if (CheckCollsionBall.batTimer <= 2)
                {
                    runCount = 4;
                    trail.enabled = true;
                }
                else
                {
                    runCount = 3;
                }

                break;
            #endregion

            #region ball 5 MyLogic
            case 5:
                if (CheckCollsionBall.batTimer <= 1)
                {
                    runCount = 2;
                }
                else
                {
                    runCount = 1;
                }

                break;
            #endregion

            #region ball 6 MyLogic
            case 6:
                // Shot 6 always scores four with the trail, whatever the timing.
                runCount = 4;
                trail.enabled = true;
                break;
            #endregion

            #region ball 7 MyLogic
            case 7:
                trail.enabled = true;
                if (CheckCollsionBall.batTimer <= 1)
                {
                    runCount = 6;
                }
                else
                {
                    runCount = 4;
                }
                break;
            #endregion

            #region ball 8 MyLogic
            case 8:
                if (CheckCollsionBall.batTimer <= 1)
                {
                    runCount = 4;
                    trail.enabled = true;
                }
                else
                {
                    runCount = 2;
                }
                break;
            #endregion

            #region ball 9 MyLogic
            case 9:
                if (CheckCollsionBall.batTimer <= 1)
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
            #endregion

            #region ball 10 MyLogic
            case 10:
                if (CheckCollsionBall.batTimer <= 1)
                {
                    runCount = 4;
                    trail.enabled = true;
                }
                else
                {
                    runCount = 3;
                }

                break;
            #endregion

            #region ball 11 MyLogic
            case 11:
                if (CheckCollsionBall.batTimer <= 1)
                {
                    runCount = 2;
                }
                else
                {
                    runCount = 1;
                }


                break;
            #endregion

            #region ball 12 MyLogic
            case 12:
                //this shot is nothing
                runCount = 0;

                break;
            #endregion

            #region ball 13 MyLogic
            // Shot 13 always scores two without the trail. Shots 12, 17, 19 and 20 always score 0.
            case 13:
                runCount = 2;
                break;
            #endregion

            #region ball 14 MyLogic
            case 14:
                if (CheckCollsionBall.batTimer <= 1)
                {
                    runCount = 4;
                    trail.enabled = true;
                }
                else
                {
                    runCount = 2;
                }
                break;
            #endregion

            #region ball 15 MyLogic
            case 15:
                if (CheckCollsionBall.batTimer <= 1)
                {
                    runCount = 4;
                    trail.enabled = true;
                }
                else
                {
                    runCount = 1;
                }
                break;
            #endregion

            #region ball 16 MyLogic
            case 16:
                if (CheckCollsionBall.batTimer <= 1)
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
            #endregion

            #region ball 17 MyLogic
            case 17:
                runCount = 0;
                break;
            #endregion

            #region ball 18 MyLogic
            case 18:
                if (CheckCollsionBall.batTimer <= 1)
                {
                    runCount = 3;
                }
                else
                {
                    runCount = 2;
                }
                break;
            #endregion

            #region ball 19 MyLogic
            case 19:
                runCount = 0;
                break;
            #endregion

            #region ball 20 MyLogic
            case 20:
                runCount = 0;
                break;
            #endregion

        }
        //Cheer for 4 and 6
        if (runCount == 4 || runCount == 6)
        {
            // The cheer needs sound enabled and a four or six. This covers every caller of
            // GiveRun, while ClientRun cheers on its own.
            if (GameConstants.soundsEnabled == true)
            {
                SoundManager.PlayCheer();
            }
        }
        return runCount;
    }
    #endregion

    #region  Display Run
    /// <summary>
    /// Scores the current shotNum: it sets runOnball, the run-board sprite and the running total,
    /// then writes the labels for the current mode. It does not show the board; ShowRun does that.
    /// </summary>
    public void DisplayRun()
    {

        // shotNum is static and set in Update after PlayShot, so this scores the last shot picked
        // in this scene. If no shot was picked this ball, the previous value is scored again.
        int runs = GiveRun(shotNum);
        if (runs == 1)
        {
            runOnball = 1;
            // A five never comes out of GiveRun, so only these five outcomes and zero are handled.
            runBoard.sprite = sprites[1];
            TotalRunScored = TotalRunScored + 1;
        }
        if (runs == 2)
        {
            runOnball = 2;
            runBoard.sprite = sprites[2];
            TotalRunScored = TotalRunScored + 2;
        }
        if (runs == 3)
        {
            runOnball = 3;
            runBoard.sprite = sprites[3];
            TotalRunScored = TotalRunScored + 3;
        }
        if (runs == 4)
        {
            runOnball = 4;
            runBoard.sprite = sprites[4];
            TotalRunScored = TotalRunScored + 4;
            StartCoroutine(UmpireAction(3));
        }
        if (runs == 6)
        {
            runOnball = 6;
            runBoard.sprite = sprites[5];
            TotalRunScored = TotalRunScored + 6;
            StartCoroutine(UmpireAction(2));
        }
        // Zero runs changes neither the sprite nor the total, so the board keeps the last image,
        // but ShowRun does not show it.
        if (runs == 0)
        {
            runOnball = 0;
        }

        // Exactly one of the score labels is updated, chosen by mode and, in multiplayer, by test
        // match or not.
        if (GameConstants.gameModeID == GameModeName.Practice)
        {
            scoreTextP.text = TotalRunScored.ToString();
        }
        if (GameConstants.gameModeID == GameModeName.MultiPlayer)
        {
            if (GameConstants.isTestMatch == false)
            {
                scoreTextM.text = TotalRunScored.ToString();
            }
            else if (GameConstants.isTestMatch == true)
            {
                // Innings 1 and 2 write the first-innings P1 label and innings 3 and above the
                // second-innings one, whatever this player's host status.
                if (GameConstants.InningNo <= 2)
                {
                    score_P1_Inn01.text = TotalRunScored.ToString();
                 
                }
                else
                {
                    score_P1_Inn02.text = TotalRunScored.ToString();
                    // Runs needed to pass TargetRun. With TargetRun 50 and a total of 42 this
                    // gives 50 + 1 − 42 = 9, and with ballCount 4 the line reads "Need 9 runs in 2
                    // balls". A negative result is shown as 0.
                    int n = (PlayerPrefs.GetInt("TargetRun", 0) + 1) - TotalRunScored;
                    if (n < 0)
                    {
                        n = 0;
                        test_StatsRemaining.text = "Need " + n.ToString() + " runs in " + (6 - BowlerFunctionality.ballCount).ToString() + " balls";
                    }
                    else
                    {
                        test_StatsRemaining.text = "Need " + n.ToString() + " runs in " + (6 - BowlerFunctionality.ballCount).ToString() + " balls";
                    }
                }
            }
        }

        if (GameConstants.gameModeID == GameModeName.Practice)
        {
            // Needs BowlerFunctionality.ballCount to be the current ball counted from 1. A count
            // of 0 would index −1 and throw.
            runtxtP[BowlerFunctionality.ballCount - 1].text = runOnball.ToString();
        }
        if (GameConstants.gameModeID == GameModeName.MultiPlayer)
        {
            runtxtM[BowlerFunctionality.ballCount-1].text = runOnball.ToString();
        }
        //MP run
        if (GameConstants.gameModeID == GameModeName.MultiPlayer)
        {
            // Per-ball runs and the running total go into the shared ballData next to the stroke
            // data that Update stored.
            m_MPController.ballData.bd_runs = runs;
            m_MPController.ballData.bd_total = TotalRunScored;
        }
    }
    #endregion
    #region Cliend Run
    /// <summary>
    /// Guest-side scoring. runs is the runs on the ball, total is the host's reported total, which
    /// is what gets shown, and ballNo is the 1-based ball number. TotalRunScored is also updated
    /// locally, but the labels use total. The run board is shown for 2 s even when no runs were
    /// scored.
    /// </summary>
    public void ClientRun(int runs,int total,int ballNo)
    {
        Debug.Log("CLIENT RUN : in client run function  value of run   " + runs + "," + total + "," + ballNo);
        // The board is switched on here right away, not after the 0.9 s delay ShowRun uses, and
        // the sprite choice matches DisplayRun.
        if (runs == 1)
        {
            runBoard.gameObject.SetActive(true);
            runOnball = 1;
            runBoard.sprite = sprites[1];
        }
        if (runs == 2)
        {
            runBoard.gameObject.SetActive(true);
            runOnball = 2;
            runBoard.sprite = sprites[2];
        }
        if (runs == 3)
        {
            runBoard.gameObject.SetActive(true);
            runOnball = 3;
            runBoard.sprite = sprites[3];
        }
        if (runs == 4)
        {
            runBoard.gameObject.SetActive(true);
            runOnball = 4;
            runBoard.sprite = sprites[4];
            StartCoroutine(UmpireAction(3));
        }
        if (runs == 6)
        {
            runBoard.gameObject.SetActive(true);
            runOnball = 6;
            runBoard.sprite = sprites[5];
            StartCoroutine(UmpireAction(2));
        }
        // With zero runs the board is not activated here, but makeRunboardFalse below still hides
        // it after 2 s.
        if (runs == 0)
        {
            Debug.Log("it zero on client");
            runOnball = 0;
        }
        // The local total is kept in step, but every label below shows the total argument instead.
        TotalRunScored = TotalRunScored + runs;
        if (runOnball == 4 || runOnball == 6)
        {
            if (GameConstants.soundsEnabled == true)
            {
                SoundManager.PlayCheer();
            }
        }
        // ClientRun does not check the game mode, so it always writes multiplayer labels and the
        // P2 innings labels.
        if (GameConstants.isTestMatch == false)
        {
            scoreTextM.text = total.ToString();
        }
        else if(GameConstants.isTestMatch ==true)
        {
            if (GameConstants.InningNo <= 2)
            {
                score_P2_Inn01.text = total.ToString();
            }
            else
            {
                score_P2_Inn02.text = total.ToString();
                // Same chase sum as DisplayRun but from total: TargetRun 80 and total 75 give 6
                // runs needed, while a total above TargetRun + 1 is shown as "Need 0 runs".
                int n = (PlayerPrefs.GetInt("TargetRun", 0) + 1) - total;
                if (n < 0)
                {
                    test_StatsRemaining.text = "Need 0 runs in " + (6 - BowlerFunctionality.ballCount).ToString() + " balls";
                }
                else
                {
                    test_StatsRemaining.text = "Need " + n.ToString() + " runs in " + (6 - BowlerFunctionality.ballCount).ToString() + " balls";
                }
            }
        }
        
        Debug.Log("CLIENT RUN : present array is "+runtxtM[ballNo-1]);
        // ballNo is 1-based and indexes the per-ball labels directly, so it must be between 1 and
        // runtxtM.Length.
        runtxtM[ballNo - 1].text = runOnball.ToString();
        Debug.Log("CLIENT RUN : Calling makefalse ");
        StartCoroutine(makeRunboardFalse());
    }
    #endregion
    #region ShowRun
    /// <summary>
    /// Delays scoring slightly (0.1 s in multiplayer, 0.01 s in practice), scores through
    /// DisplayRun, shows the board 0.9 s later when runs were scored and hides it after another 2
    /// s. A four in multiplayer is therefore visible from about 1.0 s to 3.0 s of scaled time.
    /// </summary>
    public IEnumerator ShowRun()
    {
        if (GameConstants.gameModeID == GameModeName.MultiPlayer)  //Multiplayer
        {
            yield return new WaitForSeconds(0.1f); 
            DisplayRun();
            // runOnball was just set by DisplayRun, so a dot ball skips showing the board but
            // still waits the 2 s before hiding it.
            if (runOnball != 0)
            {
                yield return new WaitForSeconds(0.9f);
                runBoard.gameObject.SetActive(true);
            }
            yield return new WaitForSeconds(2f);
            runBoard.gameObject.SetActive(false);
        }
        else //practise
        {
            yield return new WaitForSeconds(0.01f);
            DisplayRun();
            if (runOnball != 0)
            {
                yield return new WaitForSeconds(0.9f);
                runBoard.gameObject.SetActive(true);
            }
            yield return new WaitForSeconds(2f);
            runBoard.gameObject.SetActive(false);
        }
    }
    #endregion
    #region MakRunboard false
    /// <summary>
    /// Hides the board 2 s of scaled time after ClientRun, whether or not it was shown.
    /// </summary>
    IEnumerator makeRunboardFalse()
    {
        Debug.Log("runboard false");
        yield return new WaitForSeconds(2f);
        runBoard.gameObject.SetActive(false);
    }
    #endregion
    #region Restart
    /// <summary>
    /// Resets the total and the bowler's ball count, sets timeScale to 1 rather than the 0.9 used
    /// elsewhere, and loads the "TempIntro" scene. Nothing in this class calls it directly.
    /// </summary>
    void Restart()
    {
        TotalRunScored = 0;
        BowlerFunctionality.ballCount = 0;
        Time.timeScale = 1;
        Application.LoadLevel("TempIntro");
    }
    #endregion
    #region pause Delay
    /// <summary>
    /// Clears popUpOn again 0.2 s after NoButton.
    /// </summary>
    IEnumerator justsmallDelay()
    {
        yield return new WaitForSeconds(0.2f);
        popUpOn = false;
    }
    #endregion
}
