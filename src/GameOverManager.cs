/*
 * Runs the end-of-match screen. On Start it settles coins, records practice scores and multiplayer
 * wins, logs analytics events and shows the panel for the finished mode: practice, multiplayer or
 * bot, or big match. It reads the result from static GameConstants fields and PlayerPrefs, and
 * writes back the redirect code, host, inning and mode that the next scene reads. While enabled it
 * receives real-time room messages in RetryMatch; together with Rematch, ClientRequest and
 * callForGameOver this forms a comma-separated text handshake that restarts a multiplayer match on
 * both devices. Button handlers open the settings, shop and feedback overlays, the leaderboard
 * with a sign-in fallback, share and rate links, or load another scene.
 */
using UnityEngine;
using System;
using System.Collections;
using Prime31;
using System.Collections.Generic;


/// <summary>
/// Public fields are scene objects assigned in the inspector; the methods below use them without
/// null checks, so an unassigned field throws on the first path that touches it.
/// </summary>
public class GameOverManager : MonoBehaviour
{
	
	public UIPanel PanelPractice;
	public UIPanel PanelMultiplayer;
	public UIPanel PanelBigMatch;
	
	public UIPanel footer;
	
	
	public GameObject settingsPrefab;
	public GameObject storePrefab;
	public GameObject NGUIRoot;
	
	private GameObject settingsPanel;
	private GameObject storePanel;
	
	public GameObject myCrown;
	public GameObject OppCrown;
	

	public GameObject myChat;
	public GameObject OppChat;
	
	
	public UILabel PractiseModeRun;
	public UILabel practiseCoin;
	public UILabel bigMatchWinner;
	public UILabel bigMatchLoser;
	public UILabel bigMatchCoinsEarned;
	public UILabel bigMatchResult;
	
	/// <summary>
	/// Set when this side has asked for or been offered a real-player rematch; callForGameOver only
	/// loads the new match and answers "RetryFromClient" while it is true, then clears it.
	/// </summary>
	bool isRequestAccepted = false;
	
	public UILabel potvalue;
	public UILabel oppxpVal;
	public UILabel matchResult;
	
	public GameObject noNetPopUp;
	public GameObject AuthenticationPopup;
	public GameObject dontwanttoplayOpp;
	
	public UILabel RequestDeclineBot;
	public UILabel RequestAcceptText;
	
	/// <summary>
	/// Awake picks indexes 0 to 3 from both arrays (integer Random.Range excludes its upper bound),
	/// so each array needs at least four entries.
	/// </summary>
	public string[] requestDeclineTxt;
	public string[] requestAcceptance;
	
	public UILabel xpCounter;
	public GameObject levelUpPopUp;
	public GameObject notEnoughCoins;
	
	public UIButton btn_BigMatchNext;
	public UILabel xpLevelCount;
	public UIWidget BigMatchButtonsPane;
	
	public GameObject FeedbackForm;
	
	public GameObject UpdateGPGSPopup;
	
	public SendEmailData sendEmail;
	/// <summary>
	/// True while the not-enough-coins popup is up; Update checks it so that Escape does not jump
	/// to Home behind the popup.
	/// </summary>
	bool notenoughCoinOpen;
	
	/// <summary>
	/// Clears the tap debounce flag so share and rate work straight away, and subscribes to room
	/// messages and score-submission results; OnDisable removes the same handlers.
	/// </summary>
	void OnEnable()
	{
		GameConstants.flurryButtonTapped = false;
		YoyoImageCache.yoyoCounter++;
		GPGMultiplayerManager.onRealTimeMessageReceivedEvent += RetryMatch;
		GPGManager.submitScoreFailedEvent += HandlesubmitScoreFailedEvent;
		GPGManager.submitScoreSucceededEvent += HandlesubmitScoreSucceededEvent;
	}

	/// <summary>
	/// Runs after the leaderboard accepts the win submitted in Start; resetting MultiWinsReported
	/// to 0 marks that win as delivered.
	/// </summary>
	void HandlesubmitScoreSucceededEvent (string arg1, Dictionary<string, object> arg2)
	{
		GameConstants.MultiWinsReported = 0;		
		Debug.Log("Score submitted to leaderboards");
	}

	void HandlesubmitScoreFailedEvent (string arg1, string arg2)
	{
		Debug.Log("Score Submission failed");
	}
	 void HandleReportScoreFailed( string arg1 )
	{
		Debug.Log( arg1 );
	}
	
	
	void HandleReportScoreSucceeded( string arg1 )
	{
		Debug.Log( arg1 );
	}
	
	/// <summary>
	/// Also removes the sign-in handlers that Leaderboards may have added, because each sign-in
	/// handler removes only itself, so the other one can still be attached here.
	/// </summary>
	void OnDisable()
    {
		GPGMultiplayerManager.onRealTimeMessageReceivedEvent -= RetryMatch;
		GPGManager.submitScoreFailedEvent -= HandlesubmitScoreFailedEvent;
		GPGManager.submitScoreSucceededEvent -= HandlesubmitScoreSucceededEvent;
		GPGManager.authenticationSucceededEvent -=authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent -=authenticationFailedEvent;
	}
	
	/// <summary>
	/// Runs before Start, so the level-up and refusal popups are hidden before Start can turn the
	/// level-up popup on for a win.
	/// </summary>
	void Awake()
	{
		SoundManager.PlayMainScore();
		MoPubHelper.showBanner();
		levelUpPopUp.SetActive(false);
		RequestDeclineBot.text = requestDeclineTxt[UnityEngine.Random.Range(0,4)];
		RequestAcceptText.text = requestAcceptance[UnityEngine.Random.Range(0,4)];
		dontwanttoplayOpp.SetActive(false);
	}
	
	/// <summary>
	/// Start assumes the previous scene has already filled in gameModeID, matchStatus, winnerName,
	/// roomBet and the big-match fields. Practice, multiplayer and bot results are handled in three
	/// passes, and then the switch picks the panel.
	/// </summary>
	void Start()
	{
		GameConstants.gameplaysBeforePrizeSignin++;
		FlurryHelper.logEvent("End Screen");
		if (GameConstants.gameModeID == GameModeName.Practice)
		{
			AdMaker.InterstitialEventOccured();
			// The practice run total comes from PlayerPrefs, not GameConstants, and is read again
			// several times below.
			PractiseModeRun.text = PlayerPrefs.GetInt("PractiseModeRun",0).ToString();
			
			// Bowler types follow the mapping noted further down: 1 fast, 2 leg spin, 3 off spin,
			// 4 medium pace. Any other value stores no per-type score.
			if(PlayerPrefs.GetInt("TypeOfBowler") == 1)
			{
				PlayerPrefs.SetInt("PracticeFastRuns",PlayerPrefs.GetInt("PractiseModeRun"));
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 2)
			{
				PlayerPrefs.SetInt("PracticeLegRuns",PlayerPrefs.GetInt("PractiseModeRun"));
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 3)
			{
				PlayerPrefs.SetInt("PracticeOffRuns",PlayerPrefs.GetInt("PractiseModeRun"));
			}
			else if(PlayerPrefs.GetInt("TypeOfBowler") == 4)
			{
				PlayerPrefs.SetInt("PracticeMediumRuns",PlayerPrefs.GetInt("PractiseModeRun"));
			}
			
			// Practice coins are runs times the multiplier; for example, 25 runs with a multiplier
			// of 3 would add 75 coins and show "75".
			int coinVal = 0;
			coinVal = PlayerPrefs.GetInt("PractiseModeRun",0)*GameConstants.PracticeModeCoinMultiplier;
			practiseCoin.text = coinVal.ToString();
			GameCurrency.CoinsAdded(coinVal);
			UpdateCoins.CallUpdate(GameConstants.MyCoins);
		}
		// The room bet is always taken first in multiplayer and bot modes. A win later adds twice
		// the bet, so with a bet of 100 a win nets +100, a loss −100 and a draw −100, because no
		// branch below refunds a draw.
		if (GameConstants.gameModeID == GameModeName.MultiPlayer || GameConstants.gameModeID == GameModeName.Bot)
        {

			GameCurrency.CoinsDeducted(GameConstants.roomBet);
			UpdateCoins.CallUpdate(GameConstants.MyCoins);
		}
		
		myCrown.gameObject.SetActive(false);
		OppCrown.gameObject.SetActive(false);
		
		myChat.gameObject.SetActive(false);
		OppChat.gameObject.SetActive(false);

        Debug.Log("game status   "+ GameConstants.matchStatus +"  "+ GameConstants.gameModeID);
		if (GameConstants.gameModeID == GameModeName.MultiPlayer || GameConstants.gameModeID == GameModeName.Bot)
		{
			// Only "normal" matches set the winner and the crowns; "Draw" is handled in the next
			// block, and any other status leaves both crowns hidden and matchResult unchanged.
			if (GameConstants.matchStatus == "normal")
			{
				if (GameConstants.myName == GameConstants.winnerName)
				{
					if(GroundChange.groundID == 1)
					{
						FlurryHelper.logEvent("Multiplayer - Win Eden");
					}
					else if(GroundChange.groundID == 2)
					{
						FlurryHelper.logEvent("Multiplayer - Win Gaddafi");
					}
					else if(GroundChange.groundID == 3)
					{
						FlurryHelper.logEvent("Multiplayer - Win MCG");
					}
					else if(GroundChange.groundID == 4)
					{
						FlurryHelper.logEvent("Multiplayer - Win England");
					}
					else if(GroundChange.groundID == 5)
					{
						FlurryHelper.logEvent("Multiplayer - Win Australia");
					}
					else if(GroundChange.groundID == 6)
					{
						FlurryHelper.logEvent("Multiplayer - Win Lords");
					}
					
					// The win counter is submitted as the leaderboard score; MultiWinsReported
					// stays 1 until HandlesubmitScoreSucceededEvent sets it back to 0.
					GameConstants.MultiplayerWins ++;
					GameConstants.MultiWinsReported = 1;
					GameServicesHelper.submitScore(GameConstants.GAMESERVICES_ANDROID_LBOARD_MULTIPLAYER_WINS, GameConstants.MultiplayerWins);
					
					matchResult.text = "You Win!";
					// hasLevelUp is cleared here, so the popup shows once per level gained;
					// levelUpclose hides it after 3 seconds unless closeLevelUp does so first.
					if(GameConstants.hasLevelUp)
					{
						
						

						FlurryHelper.logEvent("Xp LevelUp");
						levelUpPopUp.SetActive(true);
						xpLevelCount.text = GameConstants.MyXPLevel.ToString();
						FlurryHelper.logEvent("XP Level Up "+GameConstants.MyXPLevel.ToString());
						levelUpPopUp.transform.GetChild(1).gameObject.animation.Play("LevelPopupEntry");
						GameConstants.hasLevelUp = false;
						StartCoroutine(levelUpclose());
					}
					// Pays out the pot of both bets; together with the deduction above, the player
					// is net up by one bet.
					GameCurrency.CoinsAdded(GameConstants.roomBet * 2);
					UpdateCoins.CallUpdate(GameConstants.MyCoins);

					Dictionary<String,string> param01 = new Dictionary<String,string>();
					param01.Add("Coins Earned:","" + GameConstants.roomBet);
					// The event logs the bet (the net gain) as coins earned, and the XP gap as my
					// level minus the opponent's. Note that OppXPLevel may still hold an older
					// value until the "SendXp" message arrives.
					param01.Add("xp_diff:","" + (GameConstants.MyXPLevel - GameConstants.OppXPLevel));
					FlurryHelper.logEventWithParameters("Multiplayer - Win",param01);
					
					if(GameConstants.gameModeID == GameModeName.MultiPlayer) // if real opponent
					{
						FlurryHelper.logEvent("Multiplayer - Real Opponent -Win");
					}
					else if(GameConstants.gameModeID == GameModeName.Bot) // if Bot
					{
						Dictionary<String,string> param02 = new Dictionary<String,string>();
						if(GroundChange.groundID == 1)
						{
							param02.Add("Challenge Room:","Eden");
						}
						else if(GroundChange.groundID == 2)
						{
							param02.Add("Challenge Room:","Gaddafi");
						}
						else if(GroundChange.groundID == 3)
						{
							param02.Add("Challenge Room:","MCG");
						}
						else if(GroundChange.groundID == 4)
						{
							param02.Add("Challenge Room:","England");
						}
						else if(GroundChange.groundID == 5)
						{
							param02.Add("Challenge Room:","Australia");
							param02.Add("Aus Bot Difficulty:",""+GameConstants.Aus_BotDiff);
						}
						else if(GroundChange.groundID == 6)
						{
							param02.Add("Challenge Room:","Lords");
						}
						
						 

						FlurryHelper.logEventWithParameters("Multiplayer - Bot Opponent -Win",param02);
					}
					myCrown.gameObject.SetActive(true);
					OppCrown.gameObject.SetActive(false);
				}
				else
				{
					matchResult.text = "You Lose!";
					FlurryHelper.logEvent("Multiplayer - Lose");
					
					if(GroundChange.groundID == 1)
					{
						FlurryHelper.logEvent("Multiplayer - Lose Eden");
					}
					else if(GroundChange.groundID == 2)
					{
						FlurryHelper.logEvent("Multiplayer - Lose Gaddafi");
					}
					else if(GroundChange.groundID == 3)
					{
						FlurryHelper.logEvent("Multiplayer - Lose MCG");
					}
					else if(GroundChange.groundID == 4)
					{
						FlurryHelper.logEvent("Multiplayer - Lose England");
					}
					else if(GroundChange.groundID == 5)
					{
						FlurryHelper.logEvent("Multiplayer - Lose Australia");
					}
					else if(GroundChange.groundID == 6)
					{
						FlurryHelper.logEvent("Multiplayer - Lose Lords");
					}
					
					if(GameConstants.gameModeID == GameModeName.MultiPlayer) // if real opponent
					{
						FlurryHelper.logEvent("Multiplayer - Real Opponent -Lose");
					}
					else if(GameConstants.gameModeID == GameModeName.Bot) // if Bot
					{
						Dictionary<String,string> param02 = new Dictionary<String,string>();
						if(GroundChange.groundID == 1)
						{
							param02.Add("Challenge Room:","Eden");
						}
						else if(GroundChange.groundID == 2)
						{
							param02.Add("Challenge Room:","Gaddafi");
						}
						else if(GroundChange.groundID == 3)
						{
							param02.Add("Challenge Room:","MCG");
						}
						else if(GroundChange.groundID == 4)
						{
							param02.Add("Challenge Room:","England");
						}
						else if(GroundChange.groundID == 5)
						{
							param02.Add("Challenge Room:","Australia");
							param02.Add("Aus Bot Difficulty:",""+GameConstants.Aus_BotDiff);
						}
						else if(GroundChange.groundID == 6)
						{
							param02.Add("Challenge Room:","Lords");
						}
						
						FlurryHelper.logEventWithParameters("Multiplayer - Bot Opponent -Lose",param02);
					}
					
					
					
					
					myCrown.gameObject.SetActive(false);
					OppCrown.gameObject.SetActive(true);
				}
					
			}
		}
		// A draw shows neither crown and, unlike a win, adds no coins back after the earlier
		// deduction.
		if (GameConstants.gameModeID == GameModeName.MultiPlayer || GameConstants.gameModeID == GameModeName.Bot)
		{
			if (GameConstants.matchStatus == "Draw")
			{
				FlurryHelper.logEvent("Its a Tie");
				matchResult.text = "It's a Tie!";
				
				myCrown.gameObject.SetActive(false);
				OppCrown.gameObject.SetActive(false);
				
				if(GroundChange.groundID == 1)
					{
						FlurryHelper.logEvent("Multiplayer - Tie Eden");
					}
					else if(GroundChange.groundID == 2)
					{
						FlurryHelper.logEvent("Multiplayer - Tie Gaddafi");
					}
					else if(GroundChange.groundID == 3)
					{
						FlurryHelper.logEvent("Multiplayer - Tie MCG");
					}
					else if(GroundChange.groundID == 4)
					{
						FlurryHelper.logEvent("Multiplayer - Tie England");
					}
					else if(GroundChange.groundID == 5)
					{
						FlurryHelper.logEvent("Multiplayer - Tie Australia");
					}
					else if(GroundChange.groundID == 6)
					{
						FlurryHelper.logEvent("Multiplayer - Tie Lords");
					}	
			}
		}

		// The switch only arranges panels and mode-specific logging; coin changes were already
		// made above. The Big Match case uses the literal 4, which is compared against the same
		// gameModeID as the named cases.
		switch (GameConstants.gameModeID)
		{
			case GameModeName.Practice:	// if in Practice Mode
				PanelPractice.gameObject.SetActive(true);
				PanelMultiplayer.gameObject.SetActive(false);
				PanelBigMatch.gameObject.SetActive(false);
				
				FlurryHelper.logEvent("End Screen - Practice");

					// The high score for a bowler type is raised only when this run beats it; the
					// matching Reported flag is set to 1 so that other code can see a new best is
					// waiting to be submitted.
					Dictionary<String,string> param = new Dictionary<String,string>();
					param.Add ("Score:",""+(PlayerPrefs.GetInt("PractiseModeRun")));				
					
					if(PlayerPrefs.GetInt("TypeOfBowler") == 1)
					{
						FlurryHelper.logEventWithParameters("Practice - Fast",param);
						if(PlayerPrefs.GetInt("PractiseModeRun") > GameConstants.HighScore_Fast)
						{
							GameConstants.HighScore_Fast = PlayerPrefs.GetInt("PractiseModeRun");
							GameConstants.HS_FastReported = 1;
						}
						
					}
					else if(PlayerPrefs.GetInt("TypeOfBowler") == 2)
					{
						FlurryHelper.logEventWithParameters("Practice - Leg Spinner",param);
						if(PlayerPrefs.GetInt("PractiseModeRun") > GameConstants.HighScore_Leg)
						{
							GameConstants.HighScore_Leg = PlayerPrefs.GetInt("PractiseModeRun");
							GameConstants.HS_LegReported = 1;
						}
					}
					else if(PlayerPrefs.GetInt("TypeOfBowler") == 3)
					{
						FlurryHelper.logEventWithParameters("Practice - Off Spinner",param);
						if(PlayerPrefs.GetInt("PractiseModeRun") > GameConstants.HighScore_Off)
						{
							GameConstants.HighScore_Off = PlayerPrefs.GetInt("PractiseModeRun");
							GameConstants.HS_OffReported = 1;
						}
						// Fast bowler = 1 , Leg Spinner = 2, Off Spinner = 3 , Medium Pacer = 4
					}
					else if(PlayerPrefs.GetInt("TypeOfBowler") == 4)
					{
						FlurryHelper.logEventWithParameters("Practice - Medium Pace",param);
						if(PlayerPrefs.GetInt("PractiseModeRun") > GameConstants.HighScore_Medium)
						{
							GameConstants.HighScore_Medium = PlayerPrefs.GetInt("PractiseModeRun");
							GameConstants.HS_MediumReported = 1;
						}
					}
					
																							
				break;
			case GameModeName.MultiPlayer:	// if in Multiplayer Mode
				PanelPractice.gameObject.SetActive(false);
				PanelMultiplayer.gameObject.SetActive(true);
				PanelBigMatch.gameObject.SetActive(false);
				UpdateCoins.CallUpdate(GameConstants.MyCoins);
				// The pot shown is both bets, matching the payout a winner receives above.
				potvalue.text = (GameConstants.roomBet * 2).ToString();
				UpdateXP.CallUpdate(GameConstants.MyXPLevel);
				FlurryHelper.logEvent("End Screen - Multiplayer");
				// Tells the opponent this player's XP level; the other device's RetryMatch
				// "SendXp" case shows it in its oppxpVal label.
				GameServicesHelper.sendTextMessage("SendXp,"+GameConstants.MyXPLevel);
					
				break;
			case GameModeName.Bot:	// if in Challenge Bot
				
				
				// Turns bot play off first; BotRematchRequest then decides whether the bot asks
				// for a rematch.
				BotFunctionality.isBotOn = false;
				
				PanelPractice.gameObject.SetActive(false);
				PanelMultiplayer.gameObject.SetActive(true);
				PanelBigMatch.gameObject.SetActive(false);
				UpdateCoins.CallUpdate(GameConstants.MyCoins);
				potvalue.text = (GameConstants.roomBet * 2).ToString();
				UpdateXP.CallUpdate(GameConstants.MyXPLevel);
				FlurryHelper.logEvent("End Screen - Multiplayer");
				StartCoroutine(BotRematchRequest());
				break;
			
			case 4:	// if in Big Match
				FlurryHelper.logEvent("End Screen - Big Match");
				PanelPractice.gameObject.SetActive(false);
				PanelMultiplayer.gameObject.SetActive(false);
				PanelBigMatch.gameObject.SetActive(true);
				// The interstitial is shown only if ads are not removed and the gameplay scene
				// reported one as loaded. The flag is cleared so the same ad is not shown twice,
				// and the ad unit ID is chosen by phone or tablet size.
				if (GameConstants.RemoveAds == 0 && BigMatchBowler.isInterstititialLoaded)
				{
					MoPubHelper.showInterstitial((DeviceSize.isPhone())? GameConstants.MOPUB_IOS_PHONE_INTER_ID : GameConstants.MOPUB_IOS_TAB_INTER_ID);
					BigMatchBowler.isInterstititialLoaded = false;
				}
				
				// The "BigMatchToggles"+id PlayerPrefs key records that this level has been won
				// before (0 means not yet). Four branches cover won or lost against that stored
				// flag. The Next button appears when the level is won now or was won earlier,
				// except at level 30. The button pane sits at x=0 with Next shown and at x=44 with
				// it hidden.
				if (GameConstants.wasbigMatchWon && PlayerPrefs.GetInt("BigMatchToggles"+GameConstants.bigMatchID.ToString()) == 0)
				{
					if (GameConstants.bigMatchID < 30)
					{
						bigMatchWinner.text = GetFullCountry(GameConstants.bigMatchMyCountry);
						bigMatchLoser.text = GetFullCountry(GameConstants.bigMatchOppCountry);
						bigMatchResult.text = "MATCH WON!";
						btn_BigMatchNext.gameObject.SetActive(true);
						BigMatchButtonsPane.transform.localPosition = new Vector3(0,0,0);
						// Only a first win of a level below 30 writes the flag, so a later loss on
						// the same level still shows Next through the fourth branch.
						PlayerPrefs.SetInt("BigMatchToggles"+GameConstants.bigMatchID.ToString(),1);
					}
					else if (GameConstants.bigMatchID == 30)
					{
						bigMatchWinner.text = GetFullCountry(GameConstants.bigMatchMyCountry);
						bigMatchLoser.text = GetFullCountry(GameConstants.bigMatchOppCountry);
						bigMatchResult.text = "MATCH WON!";
						btn_BigMatchNext.gameObject.SetActive(false);
						// Level 30 shows the win but hides Next; the flag for level 30 is not
						// written here.
						BigMatchButtonsPane.transform.localPosition = new Vector3(44,0,0);
						
					}
					
					FlurryHelper.logEvent("Big Match - Win Level "+GameConstants.bigMatchID.ToString());
				
				
					
				}
				else if (GameConstants.wasbigMatchWon && PlayerPrefs.GetInt("BigMatchToggles"+GameConstants.bigMatchID.ToString()) == 1)
				{
					if (GameConstants.bigMatchID < 30)
					{
						bigMatchWinner.text = GetFullCountry(GameConstants.bigMatchMyCountry);
						bigMatchLoser.text = GetFullCountry(GameConstants.bigMatchOppCountry);
						bigMatchResult.text = "MATCH WON!";
						btn_BigMatchNext.gameObject.SetActive(true);
						BigMatchButtonsPane.transform.localPosition = new Vector3(0,0,0);
					}
					else if (GameConstants.bigMatchID == 30)
					{
						bigMatchWinner.text = GetFullCountry(GameConstants.bigMatchMyCountry);
						bigMatchLoser.text = GetFullCountry(GameConstants.bigMatchOppCountry);
						bigMatchResult.text = "MATCH WON!";
						btn_BigMatchNext.gameObject.SetActive(false);
						BigMatchButtonsPane.transform.localPosition = new Vector3(44,0,0);
					}
					
					FlurryHelper.logEvent("Big Match - Win Level "+GameConstants.bigMatchID.ToString());
				}
				else if (!GameConstants.wasbigMatchWon && PlayerPrefs.GetInt("BigMatchToggles"+GameConstants.bigMatchID.ToString()) == 0)
				{
					bigMatchWinner.text = GetFullCountry(GameConstants.bigMatchOppCountry);
					bigMatchLoser.text = GetFullCountry(GameConstants.bigMatchMyCountry);
					bigMatchResult.text = "MATCH LOST!";
					
					Dictionary<String,string> param01 = new Dictionary<String,string>();
					
					if (GameConstants.bBigMatchOverLose)
					{
						param01.Add("Lose Condition","End of Overs");
					}
					else
					{
						param01.Add("Lose Condition","Wickets Lost");
					}
					
					FlurryHelper.logEventWithParameters("Big Match - Lose Level "+GameConstants.bigMatchID.ToString(),param01);
					btn_BigMatchNext.gameObject.SetActive(false);
					
					BigMatchButtonsPane.transform.localPosition = new Vector3(44,0,0);
				}
				else if (!GameConstants.wasbigMatchWon && PlayerPrefs.GetInt("BigMatchToggles"+GameConstants.bigMatchID.ToString()) == 1)
				{
					if (GameConstants.bigMatchID < 30)
					{
						bigMatchWinner.text = GetFullCountry(GameConstants.bigMatchOppCountry);
						bigMatchLoser.text = GetFullCountry(GameConstants.bigMatchMyCountry);
						bigMatchResult.text = "MATCH LOST!";
						
						Dictionary<String,string> param01 = new Dictionary<String,string>();
					
						if (GameConstants.bBigMatchOverLose)
						{
							param01.Add("Lose Condition","End of Overs");
						}
						else
						{
							param01.Add("Lose Condition","Wickets Lost");
						}
						
						FlurryHelper.logEventWithParameters("Big Match - Lose Level "+GameConstants.bigMatchID.ToString(),param01);
						
						btn_BigMatchNext.gameObject.SetActive(true);
						BigMatchButtonsPane.transform.localPosition = new Vector3(0,0,0);
					}
					else if (GameConstants.bigMatchID == 30)
					{
						bigMatchWinner.text = GetFullCountry(GameConstants.bigMatchOppCountry);
						bigMatchLoser.text = GetFullCountry(GameConstants.bigMatchMyCountry);
						bigMatchResult.text = "MATCH LOST!";
						Dictionary<String,string> param01 = new Dictionary<String,string>();
					
						if (GameConstants.bBigMatchOverLose)
						{
							param01.Add("Lose Condition","End of Overs");
						}
						else
						{
							param01.Add("Lose Condition","Wickets Lost");
						}
						
						FlurryHelper.logEventWithParameters("Big Match - Lose Level "+GameConstants.bigMatchID.ToString(),param01);
						btn_BigMatchNext.gameObject.SetActive(false);
						BigMatchButtonsPane.transform.localPosition = new Vector3(44,0,0);
					}
					
				}
				break;
				
			default:
				Debug.Log("Wrong Game Mode!");
				break;
		}
		noNetPopUp.SetActive(false);
		
		// The low-coin check applies only to multiplayer and bot, after the bet and any winnings
		// have been settled. Each of the five flags logs its exhaustion event once, in order. Once
		// all five are set, nothing more is logged, but the gameplay count is still reset.
		if(GameConstants.MyCoins < 50)
		{
			if(GameConstants.gameModeID == GameModeName.MultiPlayer || GameConstants.gameModeID == GameModeName.Bot)
			{
				Dictionary<String,string> param01;
					param01 = new Dictionary<String,string>();
					param01.Add("Gameplays",""+(GameConstants.ExhaustGameplaysNumbers));
					if(!GameConstants.CoinsExhaustTime1)
					{
						FlurryHelper.logEventWithParameters("Coins Exhausted 1st Time",param01);
						GameConstants.CoinsExhaustTime1 = true;
					}
					else if(!GameConstants.CoinsExhaustTime2)
					{
						FlurryHelper.logEventWithParameters("Coins Exhausted 2nd Time",param01);
						GameConstants.CoinsExhaustTime2 = true;
					}
					else if(!GameConstants.CoinsExhaustTime3)
					{
						FlurryHelper.logEventWithParameters("Coins Exhausted 3rd Time",param01);
						GameConstants.CoinsExhaustTime3 = true;
					}
					else if(!GameConstants.CoinsExhaustTime4)
					{
						FlurryHelper.logEventWithParameters("Coins Exhausted 4th Time",param01);
						GameConstants.CoinsExhaustTime4 = true;
					}
					else if(!GameConstants.CoinsExhaustTime5)
					{
						FlurryHelper.logEventWithParameters("Coins Exhausted 5th Time",param01);
						GameConstants.CoinsExhaustTime5 = true;
					}
				// Restarts the gameplays-since-exhaustion count every time coins are found below
				// 50 here, so the next event reports only the games since this one.
				GameConstants.ExhaustGameplaysNumbers = 0;	
			}
		}
		
	}
	
	/// <summary>
	/// Maps a country code to the name shown on the big-match labels; an unknown code falls through
	/// every case and returns string.Empty, leaving that label blank.
	/// </summary>
	string GetFullCountry(string countryName)
	{
		string fullCountryName = string.Empty;
		
		switch(countryName)
		{
			case "AUS" : 
				fullCountryName = "AUSTRALIA";
				break;
			
			case "ENG" :
				fullCountryName = "ENGLAND";
				break;
			
			case "IND" :
				fullCountryName = "INDIA";
				break;
			
			case "NZ" :
				fullCountryName = "NEW ZEALAND";
				break;
			
			case "PAK" :
				fullCountryName = "PAKISTAN";
				break;
			
			case "SA" :
				fullCountryName = "SOUTH AFRICA";
				break;
			
			case "SL" :
				fullCountryName = "SRI LANKA";
				break;
			
			case "WI" :
				fullCountryName = "WEST INDIES";
				break;
		}
		
		return fullCountryName;
	}
	
	 
	/// <summary>
	/// Manual close for the level-up popup, doing the same two steps as the timed close in
	/// levelUpclose.
	/// </summary>
	public void closeLevelUp()
	{
		levelUpPopUp.transform.GetChild(1).gameObject.animation.Play("LevelPopupEntry");
		levelUpPopUp.SetActive(false);
	}
	
	/// <summary>
	/// Started from the win branch of Start; hides the level-up popup after 3 seconds, and repeats
	/// the hide harmlessly if closeLevelUp already ran.
	/// </summary>
	IEnumerator levelUpclose()
	{
		yield return new WaitForSeconds(3);
		
		levelUpPopUp.transform.GetChild(1).gameObject.animation.Play("LevelPopupEntry");
		levelUpPopUp.SetActive(false);
	}
	
	/// <summary>
	/// An open shop is destroyed first and its saved back ID restored, so only one overlay exists
	/// at a time. The current back ID is then saved to backIDPrevious and replaced with 40 while
	/// settings are open.
	/// </summary>
	public void Settings()
	{
		if (GameConstants.isShopOpen)
		{
			GameConstants.backID = GameConstants.backIDPrevious;
			GameConstants.isShopOpen = false;
			Destroy(storePanel);
		}
		settingsPanel = Instantiate(settingsPrefab) as GameObject;
		FlurryHelper.logEvent("Settings");
		settingsPanel.transform.parent = NGUIRoot.transform;
		settingsPanel.transform.localPosition = new Vector3(0f,22f,0f);
		settingsPanel.transform.localScale = new Vector3(1f,1f,1f);
		// This save has to happen after the shop restore above, otherwise backIDPrevious would
		// hold the shop's 40 rather than the screen's own value.
		GameConstants.backIDPrevious = GameConstants.backID;
		GameConstants.backID = 40;
		GameConstants.isSettingsOpen = true;
		
		settingsPanel.SetActive(true);
	}
	
	/// <summary>
	/// Closes whichever overlay is open (the shop is checked first), restoring its saved back ID,
	/// then opens the feedback form and sets backID to 40 in the same way as Settings and Shop.
	/// </summary>
	public void OpenFeedbackForm()
	{
		if (GameConstants.isShopOpen)
		{
			GameConstants.backID = GameConstants.backIDPrevious;
			GameConstants.isShopOpen = false;
			Destroy(storePanel);
			
		}
		else if (GameConstants.isSettingsOpen)
		{
			GameConstants.backID = GameConstants.backIDPrevious;
			GameConstants.isSettingsOpen = false;
			Destroy(settingsPanel);	
		}
		
		FlurryHelper.logEvent("Open Feedback");
		FeedbackForm.SetActive(true);
		UpdateCoins.CallUpdate(GameConstants.MyCoins);
		GameConstants.isFeedbackOpen = true;
		
		GameConstants.backIDPrevious = GameConstants.backID;
		GameConstants.backID = 40;
	}
	
	/// <summary>
	/// Also reached from Popup_GetMoreCoins, so it first closes the not-enough-coins popup and
	/// clears its flag, then an open settings panel, before creating the store under the UI root.
	/// </summary>
	public void Shop()
	{
		notenoughCoinOpen = false;
		notEnoughCoins.gameObject.SetActive(false);
		
		if (GameConstants.isSettingsOpen)
		{
			GameConstants.backID = GameConstants.backIDPrevious;
			GameConstants.isSettingsOpen = false;
			Destroy(settingsPanel);	
		}
		
		storePanel = Instantiate(storePrefab) as GameObject;
		FlurryHelper.logEvent("Open Shop");
		storePanel.transform.parent = NGUIRoot.transform;
		storePanel.transform.localPosition = new Vector3(0f,22f,0f);
		storePanel.transform.localScale = new Vector3(1f,1f,1f);
		GameConstants.backIDPrevious = GameConstants.backID;
		GameConstants.backID = 40;
		GameConstants.isShopOpen = true;
		
		storePanel.SetActive(true);
	}
	
	/// <summary>
	/// With no network, the no-internet popup is shown; otherwise the rate link opens at most once
	/// per debounce window.
	/// </summary>
	public void RateUs()
	{
		
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			// flurryButtonTapped debounces repeated taps: it is set here, FalsifyTap clears it 1
			// second later, and OnApplicationFocus also sets or clears it as the app loses or
			// regains focus.
			if(!GameConstants.flurryButtonTapped)
			{
				FlurryHelper.logEvent("Rate Us - Game Over Screen");
				GameConstants.flurryButtonTapped = true;
				StartCoroutine(FalsifyTap());
				Application.OpenURL(GameConstants.RateUsURL);
			}
		}
		else
		{
			noNetPopUp.SetActive(true);
		}
	}
	public void closeNetPop()
	{
		noNetPopUp.SetActive(false);
	}

	/// <summary>
	/// The redirect code tells the main menu where to land. Modes other than practice, multiplayer
	/// and bot leave isRedirect at whatever value it already had.
	/// </summary>
	public void Home()
	{
		
		if (GameConstants.gameModeID == GameModeName.Practice)
		{
			MainMenuManager.isRedirect = 2;
		}
		else if (GameConstants.gameModeID == GameModeName.MultiPlayer || GameConstants.gameModeID == GameModeName.Bot)
		{
			AdMaker.InterstitialEventOccured();
			// "pressHome" reaches the opponent's RetryMatch, which sets OpponentNotAvailable so
			// that their Rematch refuses instead of waiting.
			GameServicesHelper.sendTextMessage("pressHome");
			MainMenuManager.isRedirect = 3;
		}
		
		Application.LoadLevel("MainMenu");
	}	
	
	/// <summary>
	/// Practice replay uses the same redirect code 2 that Home sets for practice, so the menu
	/// behaves the same for both.
	/// </summary>
	public void Retry()
	{
		MainMenuManager.isRedirect = 2;
		FlurryHelper.logEvent("Practice Replay");
		Application.LoadLevel("MainMenu");
	}
	
	public void ReplayBigMatch()
	{
		FlurryHelper.logEvent("Big Match - Replay "+GameConstants.bigMatchID.ToString());
		Application.LoadLevel("GamePlay_BigMatches");
	}
	
	
	
	/// <summary>
	/// The share text is passed to OpenURL as an already URL-encoded app link; without a network it
	/// calls GameConstants.NoNetworkAvailable instead of showing this screen's popup.
	/// </summary>
	public void ShareWhatsApp()
	{
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			if(!GameConstants.flurryButtonTapped)
			{
				FlurryHelper.logEvent("Share - Whatsapp");
				GameConstants.flurryButtonTapped = true;
				StartCoroutine(FalsifyTap());
				Application.OpenURL("whatsapp://send?text=Dude%2C%20Look%20what%20I%20have%20found!%20An%20awesome%20Real-time%20Multiplayer%20Cricket%20Game!%0AI%20can%20compete%20with%20anyone%20in%20the%20world!%20Download%20Cricket%20Battles%20from%20the%20Google%20Play%20Store%20now!%20http%3A%2F%2Fcricket.example%2Fandroid%0A%0ALet%27s%20play%20dude!");
			}
		}
		else
		{
			GameConstants.NoNetworkAvailable();
		}
		
	}
	
	public void SelectBigMatch()
	{
		FlurryHelper.logEvent("Big Match - Select Level "+GameConstants.bigMatchID.ToString());
		MainMenuManager.isRedirect = 6;
		Application.LoadLevel("MainMenu");
	
	}
	
	public void PlayNextBigMatch()
	{
		FlurryHelper.logEvent("Big Match - Next Button "+GameConstants.bigMatchID.ToString());
		MainMenuManager.isRedirect = 7;
		Application.LoadLevel("MainMenu");
	}
	
	/// <summary>
	/// The menu redirect depends on sign-in: 0 when not authenticated with game services, 1 when
	/// authenticated.
	/// </summary>
	public void Multiplayer()
	{
		if (!GameServicesHelper.isAuthenticated())
		{
			MainMenuManager.isRedirect = 0;
			Application.LoadLevel("MainMenu");
		}
		else
		{
			MainMenuManager.isRedirect = 1;
			Application.LoadLevel("MainMenu");
		}
	}
	
	/// <summary>
	/// The Android back key acts as Home unless the not-enough-coins popup, settings or shop is
	/// open; those overlays handle back themselves through backID.
	/// </summary>
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (!notenoughCoinOpen && !GameConstants.isSettingsOpen && !GameConstants.isShopOpen)
			{
				Home();	
			}
		}
	}
	
	
	
	
	/// <summary>
	/// Rematch needs at least the room bet in coins. A real opponent gets a network request unless
	/// they have already left. A bot agrees while RematchesThisBot is at most BotRematchFrequency.
	/// Every other case ends in the refusal sequence.
	/// </summary>
	public void Rematch()
	{
		
		Dictionary<String,string> param0 = new Dictionary<String,string>();
			if(GroundChange.groundID == 1)
			{
				param0.Add("Challenge Room:","Eden");
			}
			else if(GroundChange.groundID == 2)
			{
				param0.Add("Challenge Room:","Gaddafi");
			}
			else if(GroundChange.groundID == 3)
			{
				param0.Add("Challenge Room:","MCG");
			}
			else if(GroundChange.groundID == 4)
			{
				param0.Add("Challenge Room:","England");
			}
			else if(GroundChange.groundID == 5)
			{
				param0.Add("Challenge Room:","Australia");
			}
			else if(GroundChange.groundID == 6)
			{
				param0.Add("Challenge Room:","Lords");
			}


		FlurryHelper.logEventWithParameters("Multiplayer - Rematch",param0);
		
		Debug.Log("Rematch pressed   "+GameConstants.OpponentNotAvailable);
		
		if(GameConstants.MyCoins >= GameConstants.roomBet)
		{
			// OpponentNotAvailable becomes true once the opponent's "pressHome" message is
			// received.
			if(!GameConstants.OpponentNotAvailable && GameConstants.gameModeID == GameModeName.MultiPlayer)
			{
				// The side that is not the stored host sends "ReqStatus" and marks its own request
				// as made. The host sends "Retry,<Player2>,1,2", which the other device parses in
				// RetryMatch as new host, inning 1 and mode 2.
				if (PlayerPrefs.GetString("host") != GameConstants.MyPlayerID)
				{
					isRequestAccepted = true;
					GameServicesHelper.sendTextMessage("ReqStatus");
					
				}
				else if (PlayerPrefs.GetString("host") == GameConstants.MyPlayerID)
				{
					GameServicesHelper.sendTextMessage("Retry,"+PlayerPrefs.GetString("Player2")+",1,2");
				}
				
				myChat.SetActive(true);
				// Stores the Player2 value as host for the next match; the host branch above sends
				// that same value as the new host field.
				PlayerPrefs.SetString("host", PlayerPrefs.GetString("Player2"));
				
				GameConstants.InningNo = 1;
				GameConstants.gameModeID = GameModeName.MultiPlayer;
			}
			else if(GameConstants.gameModeID == GameModeName.Bot && GameConstants.RematchesThisBot <= GameConstants.BotRematchFrequency)
			{
				StartCoroutine(BotplayAgain());
			}
			else if(GameConstants.gameModeID == GameModeName.Bot && GameConstants.RematchesThisBot > GameConstants.BotRematchFrequency)
			{
				StartCoroutine(ActivateDontPlay());
			}
			else
			{
				StartCoroutine(ActivateDontPlay());
			}
		}
		else
		{
			// Without enough coins, the popup shows, and the opponent is told this player left
			// before this player leaves the room, so no rematch can follow.
			Dictionary<String,string> param02 = new Dictionary<String,string>();
			if(GroundChange.groundID == 1)
			{
				param02.Add("Challenge Room:","Eden");
			}
			else if(GroundChange.groundID == 2)
			{
				param02.Add("Challenge Room:","Gaddafi");
			}
			else if(GroundChange.groundID == 3)
			{
				param02.Add("Challenge Room:","MCG");
			}
			else if(GroundChange.groundID == 4)
			{
				param02.Add("Challenge Room:","England");
			}
			else if(GroundChange.groundID == 5)
			{
				param02.Add("Challenge Room:","Australia");
			}
			else if(GroundChange.groundID == 6)
			{
				param02.Add("Challenge Room:","Lords");
			}
			FlurryHelper.logEventWithParameters("Pop up - Not Enough Coins",param02);
			notEnoughCoins.SetActive(true);
			notenoughCoinOpen = true;
			GameServicesHelper.sendTextMessage("pressHome");
			GameServicesHelper.leaveRoom();
		}
	}
	
	/// <summary>
	/// Shows the bot's rematch chat bubble after a random 0.9–1.8 s delay, but only while the bot
	/// is under its rematch allowance. The counter increases after that wait, so a Rematch tap
	/// during the delay still sees the old count.
	/// </summary>
	IEnumerator BotRematchRequest()
	{
		if(GameConstants.RematchesThisBot < GameConstants.BotRematchFrequency)
		{
			float rand = UnityEngine.Random.Range(0.9f,1.8f);
			yield return new WaitForSeconds(rand);
			OppChat.SetActive(true);
		}		
		
		GameConstants.RematchesThisBot ++;
	}

	/// <summary>
	/// Shows this player's chat bubble, waits 0.6 s so it can be seen, then sets inning 1 and bot
	/// mode before loading the bot gameplay scene.
	/// </summary>
	IEnumerator BotplayAgain()
	{
		myChat.SetActive(true);
		yield return new WaitForSeconds(0.6f);
		
		GameConstants.InningNo = 1;
		GameConstants.gameModeID = GameModeName.Bot;
		
		Dictionary<String,string> param02 = new Dictionary<String,string>();
		if(GroundChange.groundID == 1)
		{
			param02.Add("Challenge Room:","Eden");
		}
		else if(GroundChange.groundID == 2)
		{
			param02.Add("Challenge Room:","Gaddafi");
		}
		else if(GroundChange.groundID == 3)
		{
			param02.Add("Challenge Room:","MCG");
		}
		else if(GroundChange.groundID == 4)
		{
			param02.Add("Challenge Room:","England");
		}
		else if(GroundChange.groundID == 5)
		{
			param02.Add("Challenge Room:","Australia");
		}
		else if(GroundChange.groundID == 6)
		{
			param02.Add("Challenge Room:","Lords");
		}
		
		 

		FlurryHelper.logEventWithParameters("Multiplayer - Rematch - Bot",param02);
		
		Application.LoadLevel("GamePlay_bot");
	}
	
	/// <summary>
	/// Shared refusal path for bot and multiplayer rematches. It shows the opponent's refusal for
	/// about 1 second and then sends the player to the menu with redirect 3.
	/// </summary>
	IEnumerator ActivateDontPlay()
	{
		if(GameConstants.gameModeID == GameModeName.Bot)
		{
			// A bot rematch that is refused restores the colours stored with the player's jersey
			// choice before returning to the menu.
			PlayerColors.myJersey =  PlayerPrefsX.GetColor("PraColorjers");
			PlayerColors.myStripes = PlayerPrefsX.GetColor("PraColorstr");
		}
		
		yield return new WaitForSeconds(0.5f);
		FlurryHelper.logEvent("Rematch Denied");
		OppChat.SetActive(false);
		dontwanttoplayOpp.SetActive(true);
		yield return new WaitForSeconds(1f);
		MainMenuManager.isRedirect = 3; //back to groundselection
		Application.LoadLevel("MainMenu");
		AdMaker.InterstitialEventOccured(); 
	}
	
	
	/// <summary>
	/// Handler for every real-time room message while enabled. The bytes are read as UTF-8 text and
	/// split on commas, and the first field picks the case; unknown commands are ignored.
	/// </summary>
	public void RetryMatch( string senderParticipantId, byte[] message)
	{
		Debug.Log("Do it for multiplayer12345");
		string messageText = System.Text.Encoding.UTF8.GetString(message);
		string[] retryData = messageText.Split(',');
		
		switch(retryData[0])
		{
			case "Retry" : 
				int retryModeID;
				int retryInningNo;
				// For example, "Retry,abc,1,2" passes: 4 fields, with field 3 giving mode 2 and
				// field 2 giving inning 1. A shorter message or non-numeric fields are logged and
				// skipped before any state changes.
				if (retryData.Length < 4 || !int.TryParse(retryData[3], out retryModeID) || !int.TryParse(retryData[2], out retryInningNo))
				{
					Debug.Log("Malformed Retry message ignored");
					break;
				}
				OppChat.SetActive(true);
				GameConstants.gameModeID = retryModeID;
				PlayerPrefs.SetString("host", retryData[1]);
				GameConstants.InningNo = retryInningNo;
				// Starts polling every 0.1 s. Each call starts callForGameOver, which waits 0.1 s
				// and then checks isRequestAccepted. The polling runs until that check passes and
				// the scene load removes this object.
				InvokeRepeating("ClientRequest",0,0.1f);
				
				Debug.Log("Do it for multiplayer. Retry");
				break;
			
			// The other device has accepted and is loading the match, so this side clears its flag
			// and loads the same scene.
			case "RetryFromClient" :
				OppChat.SetActive(true);
				isRequestAccepted = false;
				Dictionary<String,string> param = new Dictionary<String,string>();
				if(GroundChange.groundID == 1)
				{
					param.Add("Challenge Room:","Eden");
				}
				else if(GroundChange.groundID == 2)
				{
					param.Add("Challenge Room:","Gaddafi");
				}
				else if(GroundChange.groundID == 3)
				{
					param.Add("Challenge Room:","MCG");
				}
				else if(GroundChange.groundID == 4)
				{
					param.Add("Challenge Room:","England");
				}
				else if(GroundChange.groundID == 5)
				{
					param.Add("Challenge Room:","Australia");
				}
				else if(GroundChange.groundID == 6)
				{
					param.Add("Challenge Room:","Lords");
				}
				Debug.Log("Do it for multiplayer. RetryFromClient Recieved");
				FlurryHelper.logEventWithParameters("Multiplayer - Rematch",param);
				FlurryHelper.logEvent("Multiplayer - Rematch - Real Player");
				Application.LoadLevel("GamePlay");	
				break;
			
			case "SendXp" : 
				int oppXPLevel;
				if (retryData.Length < 2 || !int.TryParse(retryData[1], out oppXPLevel))
				{
					Debug.Log("Malformed SendXp message ignored");
					break;
				}
				GameConstants.OppXPLevel = oppXPLevel;
				oppxpVal.text = GameConstants.OppXPLevel.ToString();
				break;
			
			// The other device asked for a rematch; marking the request accepted lets a running
			// callForGameOver poll start the match.
			case "ReqStatus" : 
				OppChat.SetActive(true);
				Debug.Log("Do it for multiplayer. ReqStatus Recieved");
				isRequestAccepted = true;
				
				break;
			// Read by Rematch to decide between sending a request and showing the refusal.
			case "pressHome" : 
				GameConstants.OpponentNotAvailable = true;
				break;
		}
	}
	
	IEnumerator callForGameOver()
	{
		yield return new WaitForSeconds(0.1f);
		if(isRequestAccepted)
		{
			// The flag is cleared before loading, so a poll that fires later does not load the
			// scene or send the message a second time.
			isRequestAccepted = false;
			Dictionary<String,string> param = new Dictionary<String,string>();
			if(GroundChange.groundID == 1)
			{
				param.Add("Challenge Room:","Eden");
			}
			else if(GroundChange.groundID == 2)
			{
				param.Add("Challenge Room:","Gaddafi");
			}
			else if(GroundChange.groundID == 3)
			{
				param.Add("Challenge Room:","MCG");
			}
			else if(GroundChange.groundID == 4)
			{
				param.Add("Challenge Room:","England");
			}
			else if(GroundChange.groundID == 5)
			{
				param.Add("Challenge Room:","Australia");
			}
			else if(GroundChange.groundID == 6)
			{
				param.Add("Challenge Room:","Lords");
			}
	
			FlurryHelper.logEventWithParameters("Multiplayer - Rematch",param);
			FlurryHelper.logEvent("Multiplayer - Rematch - Real Player");
			Application.LoadLevel("GamePlay");
			
			// Sent after the load call; the other device reacts in its RetryMatch
			// "RetryFromClient" case by loading the same scene.
			GameServicesHelper.sendTextMessage("RetryFromClient");
			
			Debug.Log("Do it for gameplay");
			
		}
	}
	
	/// <summary>
	/// Target of the InvokeRepeating name string in RetryMatch, so it must keep this exact name.
	/// </summary>
	void ClientRequest()
	{
		StartCoroutine(callForGameOver());
	}
	
	 
	/// <summary>
	/// The popup's "later" choice clears its flag and returns to the menu with redirect 0.
	/// </summary>
	public void LaterPressed()
	{
		notenoughCoinOpen = false;
		FlurryHelper.logEvent("Practice & Earn Coins in Popup");
		notEnoughCoins.gameObject.SetActive(false);
		MainMenuManager.isRedirect = 0;
		Application.LoadLevel("MainMenu");
	}
	
	public void Popup_GetMoreCoins()
	{
		FlurryHelper.logEvent("Get More Coins in Popup");
		Shop();
	}
 
	
	/// <summary>
	/// For ground IDs 4 and 5, no Room entry is added, so the event is logged with empty
	/// parameters. Signed-in players see the all-time wins leaderboard; otherwise sign-in starts,
	/// and the board itself is not opened afterwards.
	/// </summary>
	public void Leaderboards()
	{
		
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			Debug.Log("Leaderboards Tapped!!!");
			
			Dictionary<String,string> param = new Dictionary<String,string>();
			if(GroundChange.groundID == 1)
			{
				param.Add("Room","Eden");
			}
			else if(GroundChange.groundID == 2)
			{
				param.Add("Room","Gaddafi");
			}
			else if(GroundChange.groundID == 3)
			{
				param.Add("Room","MCG");
			}
			else if(GroundChange.groundID == 6)
			{
				param.Add("Room","Lords");
			}
			
			if(PlayGameServices.isSignedIn())
			{
				FlurryHelper.logEventWithParameters("Leaderboard - End Screen",param);
				
				PlayGameServices.showLeaderboard(GameConstants.GAMESERVICES_ANDROID_LBOARD_MULTIPLAYER_WINS,GPGLeaderboardTimeScope.AllTime);

			}
			else
			{
				// Removing before adding keeps each handler attached once, however many times the
				// button is tapped before sign-in finishes.
				GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
				GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
				GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
				GPGManager.authenticationFailedEvent += authenticationFailedEvent;
				
				PlayGameServices.authenticate();
				
			}
		}
		else
		{
			noNetPopUp.gameObject.SetActive(true);
			FlurryHelper.logEvent("No Internet Popup");
		}
		
	}
	
	/// <summary>
	/// On success it fetches the player's profile and image, then removes itself; the failure
	/// handler stays attached until OnDisable or its own call.
	/// </summary>
	void authenticationSucceededEvent (string obj = null)
	{
		GameConstants.autoSignIn = true;
		Debug.Log("authenticationSucceededEvent: " + obj);
		Dictionary<String,string> param = new Dictionary<String,string>();
		param.Add("Source","Game Over Leaderboar");
		FlurryHelper.logEventWithParameters("Google Sign In - Gameplay",param);
		StartCoroutine(GetMyImage());
		GPGManager.authenticationSucceededEvent -=authenticationSucceededEvent;
	}

	void authenticationFailedEvent (string obj)
	{
		GameConstants.autoSignIn = false;
		Debug.Log("authenticationFailedEvent: " + obj);
		
		// Only the update-required failure shows the update popup; any other failure just clears
		// autoSignIn.
		if(obj.Contains("SERVICE_VERSION_UPDATE_REQUIRED"))
		{
			UpdateGPGSPopup.gameObject.SetActive(true);
			FlurryHelper.logEvent("Play Services Pop up shown");
		}
		GPGManager.authenticationFailedEvent -=authenticationFailedEvent;
		
	}
	/// <summary>
	/// Opens the store page for the services package and quits the app so it restarts after the
	/// update.
	/// </summary>
	public void UpdateGPGSNow()
	{
		FlurryHelper.logEvent("Play Services update requested");
		UpdateGPGSPopup.SetActive(false);
		Application.OpenURL("market://details?id=com.google.android.gms");
		Application.Quit();
	}
	
	/// <summary>
	/// Stores the signed-in player's ID and name, then fetches a profile record for that ID. On
	/// success it reads entry → "gphoto$thumbnail" → "$t" as the image URL, downloads that image
	/// into MyProfileImg, and only then sends the player data.
	/// </summary>
	IEnumerator GetMyImage()
	{
		GPGPlayerInfo playerInfo = PlayGameServices.getLocalPlayerInfo();
		Prime31.Utils.logObject( playerInfo );
		
		
		GameConstants.MyPlayerID = playerInfo.playerId;
		GameConstants.myName = playerInfo.name;
		
		Debug.Log("MyPlayerID: "+GameConstants.MyPlayerID);
		WWW req = new WWW("http://picasaweb.google.com/data/entry/api/user/"+GameConstants.MyPlayerID+"?alt=json");
		
		yield return req;
		
		Debug.Log("JSON: " + req.text);

		// A failed request skips the image and SendMyData entirely; the ID and name set above are
		// kept.
		if (req.error == null)
		{
		
			// The casts and lookups assume the reply has this exact shape; a missing key gives
			// null and fails on the next access.
			Hashtable reqData = (Hashtable)MiniJSONModified.jsonDecode(req.text);
			Hashtable entryData = reqData["entry"] as Hashtable;
			
			Hashtable result = entryData["gphoto$thumbnail"] as Hashtable;
			GameConstants.MyProfileImg = new WWW(result["$t"].ToString());
			
			GameConstants.myProfileImgLink = result["$t"].ToString();
			Debug.Log("LINK: "+GameConstants.myProfileImgLink);
			
			yield return GameConstants.MyProfileImg;
			
			
			int BackID = GameConstants.backID;
			
			Debug.Log("Back ID: "+BackID);
			
			sendEmail.SendMyData();
		}
	}
	
	/// <summary>
	/// Ends the 1-second tap debounce started by RateUs and ShareWhatsApp.
	/// </summary>
	IEnumerator FalsifyTap()
	{
		yield return new WaitForSeconds(1f);
		GameConstants.flurryButtonTapped = false;
	}
	
	/// <summary>
	/// Losing focus, for example when an opened link leaves the app, blocks those buttons;
	/// returning clears the block.
	/// </summary>
	void OnApplicationFocus(bool focus)
	{
		if(!focus)
		{
			GameConstants.flurryButtonTapped = true;
		}
		else
		{
			GameConstants.flurryButtonTapped = false;
		}
		
		Debug.Log("Flurry Buttons Status: "+GameConstants.flurryButtonTapped.ToString());
	}
	
	
    
}
