/*
 * Runs the main menu scene by showing one NGUI panel at a time and storing in GameConstants.backID
 * which screen is up. The Escape handling in Update and the post-sign-in routing in ChooseBackID
 * both use that ID to pick the next screen. Start reads the static isRedirect to reopen a chosen
 * panel when the scene loads again. Multiplayer entry and leaderboards need a Google Play Games
 * sign-in, whose success handler fetches the profile image in GetMyImage and then replays the
 * screen held in backID. Practice and big-match buttons store their choices in GameConstants or
 * PlayerPrefs and load a gameplay scene, while Settings and Shop spawn overlay prefabs under
 * NGUIRoot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;


public class MainMenuManager : MonoBehaviour
{
	public UIPanel PanelGameMode;
	public UIPanel PanelPracticeBowler; // Practice Bowler
	public UIPanel PanelPracticeUniforms; // Practice Country
	public UIPanel PanelChallengeRooms;
	public UIPanel PanelMultiplayerUniforms;
	public UIPanel PanelChallengeMatch;
	public UIPanel PanelBigMatches;
	public UIPanel PanelBigMatchBoard;

	public GameObject myFrame;
	public GameObject oppFrame;
	public GameObject oppFrameWaiting;


	public GameObject settingsPrefab;
	public GameObject storePrefab;
	public GameObject NGUIRoot;


	public UITexture myPic;
	public UITexture OppPic;

	/// <summary>
	/// Chooses which panel Start opens. Nothing in this class assigns it, and as a static it keeps
	/// its value between scene loads. 0 leaves the panels as they were placed in the scene.
	/// </summary>
	public static int isRedirect=0;

	public UILabel myPlayerName;
	public UILabel oppPlayerName;
	public UILabel myCoin;
	public UILabel OppCoin;
	public UILabel  potVal;
	public UILabel OppXpval;
	
	public BotProfiles botProfiles;

	/// <summary>
	/// Overlay instances made by Settings and Shop are kept here so that opening one overlay can
	/// destroy the other.
	/// </summary>
	GameObject storePanel;
	GameObject settingsPanel;

	public GameObject NonetworkPopUp;
	public GameObject updateGPGSPopup;
	public GameObject AuthenticationPopup;
	public GameObject anim1;
	public GameObject anim2;
	public GameObject mycoinObj;
	public GameObject oppcoinObj;
	public GameObject betcoinObj;
	public GameObject showBowlerReadyStrip;
	public UILabel cointext;
	public UILabel bigMatchMyCountry;
	public UILabel bigMatchMyCountry02;
	public UILabel bigMatchOppCountry;
	public UILabel bigMatchTargetRuns;
	public UILabel bigMatchTargetOvers;
	public UILabel bigMatchTargetWickets;
	public UILabel bigMatchDetails;
	public UISprite bigMatchMyFlag;
	public UISprite bigMatchOppFlag;
	public List<UIButton> BigMatchSelections;
	public List<TweenRotation> BigMatchGlowMovements;

	public UIScrollBar roomScrollBar;
	public SendEmailData sendEmail;

	/// <summary>
	/// Sent as the "Source" parameter of the sign-in analytics event: "Leaderboards" or
	/// "Multiplayer Mode", depending on which button started the sign-in.
	/// </summary>
	string authLocation;

	public Texture2D botImage;

	/// <summary>
	/// Runs before Start. It hides the coin and match animation objects, resets the pot label,
	/// shows the banner and applies the big-match locks, so the first frame shows no leftover
	/// state.
	/// </summary>
	void Awake()
	{
		
		Debug.Log("ENTERING MAIN MENU AWAKE!");
		anim1.gameObject.SetActive (false);
		anim2.gameObject.SetActive (false);
		mycoinObj.gameObject.SetActive (false);
		oppcoinObj.gameObject.SetActive (false);
		potVal.text ="0000";
		betcoinObj.gameObject.SetActive (false);
		MoPubHelper.showBanner ();
		ToggleBigMatches ();
		Debug.Log("LEAVING MAIN MENU AWAKE!");
	}

	void Start ()
	{
		// Turning Music On if it Is ON in Settings
		if (GameConstants.soundsEnabled) 
		{
			SoundManager.PlayMainScore();
		}
		else
		{
			SoundManager.Mute();
		}

		// Updating Player's Name and Image
		if (GameConstants.myName.Length > 7)
            myPlayerName.text = GameConstants.myName.Substring(0, 7);
        else
        {
            myPlayerName.text = GameConstants.myName.Substring(0, GameConstants.myName.Length);
        }


		// The avatar shows botImage until MultiplayerMode or MutiplayerMatchup replaces it with
		// the loaded profile image.
		myPic.material.mainTexture = botImage;
		GameConstants.OpponentNotAvailable = false;
		// -1 is Unity's SleepTimeout.NeverSleep, which keeps the display on while this scene runs.
		Screen.sleepTimeout = -1;


		// Each case opens the screen named in its comment. Cases 7 and 8 also send OnClick to a
		// big-match button, so the board for GameConstants.bigMatchID opens on top of the list.
		switch(isRedirect)
		{
		case 0:
			//** Normal Mode (10) && Big Matches Mode (30) **//
			break;

		case 1:
            //** End Screen Back Button (2) **/
            if(GameConstants.gameModeID==GameModeName.Practice)
				MultiplayerMode("Practice Mode End Screen");
			else
				MultiplayerMode("BigMatches Mode End Screen");
			break;

		case 2:
            //** Practice Mode Pressed (0) **/
            PracticeModeBowler();
			break;
			
		case 3:
            //** Challenge Rooms Subpage (1) **/
            PlayerConnection.isbotENable=false;
			MultiplayerModeRooms();
			break;
			
		case 4:
            //** Practice Mode Select Bowlers (1) **/
            bowlerpanel();
			break;

		case 5:
            //** Challenge Rooms **/
            botback();
			break;
			
		case 6:
            BigMatchesMode();
			break;

			//** Designed JUST FOR BIG MATCHES **//
		case 7:
			BigMatchesMode();
			// The list index is bigMatchID itself, so bigMatchID 3 taps the fourth entry of
			// BigMatchSelections.
			BigMatchSelections[GameConstants.bigMatchID-0].SendMessage("OnClick");
			break;

		case 8:
			BigMatchesMode();
			// The list index is bigMatchID minus one, so bigMatchID 3 taps the third entry;
			// bigMatchID 0 gives index -1, and the List indexer throws.
			BigMatchSelections[GameConstants.bigMatchID-1].SendMessage("OnClick");
			break;
		
		default:
			Debug.Log ("No Such Mode!");
			break;
		}
	
		// Both coin labels show the room's bet, not either player's balance; the balance goes
		// through UpdateCoins.
		myCoin.text = GameConstants.roomBet.ToString ();
		OppCoin.text = GameConstants.roomBet.ToString ();
		UpdateCoins.CallUpdate (GameConstants.MyCoins);

		NonetworkPopUp.SetActive(false);
		updateGPGSPopup.SetActive(false);

		showBowlerReadyStrip.gameObject.SetActive(false);
		// AdMaker.bCallCreateBanner is static, so the banner is created once across scene reloads,
		// and only while RemoveAds is 0.
		if( !AdMaker.bCallCreateBanner && GameConstants.RemoveAds == 0 )
		{
			AdMaker.CreateBanner();
			AdMaker.bCallCreateBanner = true;
		}
	}

	void OnEnable()
	{
		// Clears the one-tap guard that RateUs checks, so the rate link can open again after this
		// object is re-enabled.
		GameConstants.flurryButtonTapped = false;
	}


	public void Settings() 
	{
        // Keeps only one overlay open: if the shop is up, its saved backID is restored and the
        // shop is destroyed before settings is created.
        if (GameConstants.isShopOpen)
        {
            GameConstants.backID = GameConstants.backIDPrevious;
            GameConstants.isShopOpen = false;
            Destroy(storePanel);
        }
        settingsPanel = (GameObject)Instantiate (settingsPrefab);
		FlurryHelper.logEvent("Settings");	
		settingsPanel.transform.parent		= NGUIRoot.transform;	
		settingsPanel.transform.localPosition	= new Vector3(0,0,0);
		settingsPanel.transform.localScale		= new Vector3(1,1,1);
        

		// Saves the screen under the overlay so that closing it can restore backID. While
		// isSettingsOpen is set, Update ignores Escape, so 40 never reaches the back switch from
		// here.
		GameConstants.backIDPrevious = GameConstants.backID;


		GameConstants.backID = 40;

		settingsPanel.SetActive(true);
		GameConstants.isSettingsOpen = true;
        
    }

	void ToggleBigMatches()
	{
		// Lock state comes from the PlayerPrefs key "BigMatchToggles" plus the index. GetInt
		// returns 0 for a missing key, so a match stays locked until a nonzero value is stored.
		// BigMatchGlowMovements needs at least as many entries as BigMatchSelections, because both
		// are indexed by i.
		for(int i=0; i < BigMatchSelections.Count; i++)
		{
			if(PlayerPrefs.GetInt("BigMatchToggles"+i) == 0)
			{
				BigMatchSelections[i].isEnabled = false;
				BigMatchSelections[i].transform.FindChild("BtnPlay-Lock").GetComponent<UISprite>().spriteName = "Btn_LockBMatch";
				// When a match is locked, the lock sprite's collider is enabled so that the
				// sprite, not the disabled button, receives input; unlocking turns it off again.
				BigMatchSelections[i].transform.FindChild("BtnPlay-Lock").collider.enabled = true;
				BigMatchGlowMovements[i].enabled = false;
			}
			else
			{
				BigMatchSelections[i].isEnabled = true;
				BigMatchSelections[i].transform.FindChild("BtnPlay-Lock").GetComponent<UISprite>().spriteName = "Btn_PlayBMatch";
				BigMatchSelections[i].transform.FindChild("BtnPlay-Lock").collider.enabled = false;
				BigMatchGlowMovements[i].enabled = true;
			}
		}
	}

	public void Shop() 
	{
        if (GameConstants.isSettingsOpen)
        {
            // This mirrors Settings: an open settings overlay is closed, and its saved backID is
            // restored before the shop takes over.
            GameConstants.backID = GameConstants.backIDPrevious;
            GameConstants.isSettingsOpen = false;
            Destroy(settingsPanel);
        }
        storePanel = (GameObject)Instantiate (storePrefab);
		FlurryHelper.logEvent("Open Shop");
		storePanel.transform.parent		= NGUIRoot.transform;
		storePanel.transform.localPosition	= new Vector3(0,0,0);
		storePanel.transform.localScale		= new Vector3(1,1,1);
		storePanel.SetActive(true);
        GameConstants.backIDPrevious = GameConstants.backID;
        GameConstants.backID = 40;

        GameConstants.isShopOpen = true; 
        
	}
	void OnDestroy()
	{
		// GPGManager's events are static, so handlers left attached would keep calling into this
		// object after it is destroyed.
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
	}

	public void GameModeBack ()			// Game-Level (0)
	{
		// Sets the Intro flag before loading that scene; this is the Escape action on the
		// top-level game mode list (backID 0).
		Intro.bShowSignin = true;
		Application.LoadLevel("Intro");
    }

	/// <summary>
	/// Returns to the game mode list from any first-level screen. Update uses it for backID 10 and
	/// 20, and both back switches use it as the fallback for unknown IDs.
	/// </summary>
	public void Practice_ChallengeUniformsBack()	// Practice Countries (10) && Challenge Rooms (20) && BigMatches (30)
    {
        PanelGameMode.gameObject.SetActive(true);
        PanelChallengeRooms.gameObject.SetActive(false);
        PanelMultiplayerUniforms.gameObject.SetActive(false);
        PanelPracticeUniforms.gameObject.SetActive(false);
        PanelPracticeBowler.gameObject.SetActive(false);
        PanelChallengeMatch.gameObject.SetActive(false);
        PanelBigMatches.gameObject.SetActive(false);
        PanelBigMatchBoard.gameObject.SetActive(false);

        GameConstants.backID = 0;
    }
	
	public void ChallengeMatchBack()	// Challenge Match (21)
    {
        // The bot flag is cleared and the room is left before the rooms list is shown. backID 21
        // makes the next Escape call ChallengeRoomsBack.
        PlayerConnection.isbotENable=false;
		GameServicesHelper.leaveRoom();
        PanelGameMode.gameObject.SetActive(false);
        PanelChallengeRooms.gameObject.SetActive(true);
        PanelMultiplayerUniforms.gameObject.SetActive(false);
        PanelPracticeUniforms.gameObject.SetActive(false);
        PanelPracticeBowler.gameObject.SetActive(false);
        PanelChallengeMatch.gameObject.SetActive(false);
        PanelBigMatches.gameObject.SetActive(false);
        PanelBigMatchBoard.gameObject.SetActive(false);

        myFrame.gameObject.SetActive(false);
        oppFrame.gameObject.SetActive(false);
        GameConstants.backID = 21;
    }
	
	/// <summary>
	/// Shows the bowler panel like PracticeModeBowler but leaves backID unchanged, so the caller's
	/// value stays in effect.
	/// </summary>
	void bowlerpanel()								// Practice Bowler (Used For Redirecting Back Button)
	{
        PanelGameMode.gameObject.SetActive(false);
        PanelChallengeRooms.gameObject.SetActive(false);
        PanelMultiplayerUniforms.gameObject.SetActive(false);
        PanelPracticeUniforms.gameObject.SetActive(false);
        PanelPracticeBowler.gameObject.SetActive(true);
        PanelChallengeMatch.gameObject.SetActive(false);
        PanelBigMatches.gameObject.SetActive(false);
        PanelBigMatchBoard.gameObject.SetActive(false);

	}


	public void Challenge_LetsPlay()		// Challenge Rooms (20)
    {
        FlurryHelper.logEvent( "Multiplayer - Lets Play" );
        MultiplayerModeRooms();
    }
	
	/// <summary>
	/// Leaves PanelMultiplayerUniforms and backID as they are; only the panels listed below change.
	/// </summary>
	void botback()	// Challenge Rooms (20) , Practice Countries (10) used for redirecting
	{
        PanelGameMode.gameObject.SetActive(false);
        PanelChallengeRooms.gameObject.SetActive(true);
        PanelPracticeUniforms.gameObject.SetActive(false);
        PanelPracticeBowler.gameObject.SetActive(false);
        PanelChallengeMatch.gameObject.SetActive(false);
        PanelBigMatches.gameObject.SetActive(false);
        PanelBigMatchBoard.gameObject.SetActive(false);

	}
	
	public void PracticeBowlerBack()		// Practice Bowler (0)
	{
        PanelGameMode.gameObject.SetActive(true);
        PanelChallengeRooms.gameObject.SetActive(false);
        PanelMultiplayerUniforms.gameObject.SetActive(false);
        PanelPracticeUniforms.gameObject.SetActive(false);
        PanelPracticeBowler.gameObject.SetActive(false);
        PanelChallengeMatch.gameObject.SetActive(false);
        PanelBigMatches.gameObject.SetActive(false);
        PanelBigMatchBoard.gameObject.SetActive(false);

	
		GameConstants.backID = 0;
    }
	
	public void ChallengeRoomsBack()		// Challenge Countries (21)
	{
        // Goes from the rooms list to the country panel. backID 20 sends the next Escape to the
        // game mode list.
        PanelGameMode.gameObject.SetActive(false);
        PanelChallengeRooms.gameObject.SetActive(false);
        PanelMultiplayerUniforms.gameObject.SetActive(true);
        PanelPracticeUniforms.gameObject.SetActive(false);
        PanelPracticeBowler.gameObject.SetActive(false);
        PanelChallengeMatch.gameObject.SetActive(false);
        PanelBigMatches.gameObject.SetActive(false);
        PanelBigMatchBoard.gameObject.SetActive(false);
		
		GameConstants.backID = 20;
		
	}
	// Practice Country
	public void PracticeMode()		// Game Mode (0) 
	{
		// Opens the bowler panel with backID 10, whose Escape goes straight to the game mode list.
		// PracticeModeBowler shows the same panel with 11.
		FlurryHelper.logEvent("Select Practice Mode");
		GameConstants.gameModeID = GameModeName.Practice;
        PanelGameMode.gameObject.SetActive(false);
        PanelChallengeRooms.gameObject.SetActive(false);
        PanelMultiplayerUniforms.gameObject.SetActive(false);
        PanelPracticeUniforms.gameObject.SetActive(false);
        PanelPracticeBowler.gameObject.SetActive(true);
        PanelChallengeMatch.gameObject.SetActive(false);
        PanelBigMatches.gameObject.SetActive(false);
        PanelBigMatchBoard.gameObject.SetActive(false);

        GameConstants.backID = 10;


    }

	#region Big Matches Method Calls

	/// <summary>
	/// Maps "Scn1" through "Scn30" to 1–30, so "Scn12" sets bigMatchID to 12 and logs that level.
	/// Any other id leaves bigMatchID unchanged. The loop always checks all 30 names.
	/// </summary>
	public void SetBigMatchID(string id) {

		for (var i=1; i<=30; i++) {	
			if(id == "Scn" + i)
			{
				GameConstants.bigMatchID = i;
				FlurryHelper.logEvent( "Big Match - Select Level " + i );
			}
		}
	}

    #endregion

    //_______________________________________________________________________________________
    #region Multiplayer Methods
    public void ShowLeaderboards()
	{
		// if no internet show popup
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
            // Sign-in is only requested when the player is not signed in; a signed-in player gets
            // the weekly multiplayer-wins leaderboard at once.
            Debug.Log("Leaderboards tapped!");
            authLocation = "Leaderboards";
            if (PlayGameServices.isSignedIn ()) {
                FlurryHelper.logEvent("Leaderboard - Game Mode Screen");
                PlayGameServices.showLeaderboard (GameConstants.GAMESERVICES_ANDROID_LBOARD_MULTIPLAYER_WINS, GPGLeaderboardTimeScope.Week);
            } 
            else
            {
				// The handlers are attached only when sign-in is needed, once however often it is
				// tapped. Each handler detaches itself after it fires.
				GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
				GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
				GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
				GPGManager.authenticationFailedEvent += authenticationFailedEvent;
				PlayGameServices.authenticate();

            }
            
		} else
		{
			NonetworkPopUp.gameObject.SetActive(true);
			FlurryHelper.logEvent("No Internet Popup");
		}
    }
	
	public void RateUs()
	{
		// Opens the link only while flurryButtonTapped is false and then sets it. Repeated taps do
		// nothing until OnApplicationFocus or OnEnable clears the flag.
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			if(!GameConstants.flurryButtonTapped)
			{
				FlurryHelper.logEvent("Rate Us - Main Menu");
                GameConstants.flurryButtonTapped = true;
				Application.OpenURL(GameConstants.RateUsURL);
			}
		} else
		{
			NonetworkPopUp.gameObject.SetActive(true);
			FlurryHelper.logEvent("No Internet Popup");
		}
	}

    public void MultiplayerMode(string source)			// Game Mode (0) & End Screen Back Button (2) Points here
	{

		// source is used only as an analytics parameter; the path taken depends on connectivity,
		// sign-in and the profile image.
		Dictionary<string, string> articleParams = new Dictionary<string, string>();
		articleParams.Add("Source", source);
		FlurryHelper.logEventWithParameters("Select Multiplayer Mode", articleParams);
		

		// if no internet show popup
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			// if gplayservices is signed in (connected) go to challenge countries
			if (PlayGameServices.isSignedIn () && GameConstants.MyProfileImg != null) {


				GPGPlayerInfo playerinfo = PlayGameServices.getLocalPlayerInfo();
				Utils.logObject( playerinfo );

				GameConstants.MyPlayerID = playerinfo.playerId;
				GameConstants.myName = playerinfo.name;


				myPic.material.mainTexture = GameConstants.MyProfileImg.texture;

				if (GameConstants.myName.Length > 7)
					myPlayerName.text = GameConstants.myName.Substring (0, 7);
				else {
					myPlayerName.text = GameConstants.myName.Substring (0, GameConstants.myName.Length);
				}

				GameConstants.gameModeID = GameModeName.MultiPlayer;
				PanelGameMode.gameObject.SetActive (false);
				PanelChallengeRooms.gameObject.SetActive (false);
				PanelMultiplayerUniforms.gameObject.SetActive (true);
				PanelPracticeUniforms.gameObject.SetActive (false);
				PanelPracticeBowler.gameObject.SetActive (false);
				PanelChallengeMatch.gameObject.SetActive (false);
	
				GameConstants.backID = 20;

			} 
			else
			{
				//perform authentication action

				authLocation = "Multiplayer Mode";
				// backID is set to 20 before authenticating so that GetMyImage's ChooseBackID call
				// comes back to this method after a successful sign-in.
				GameConstants.backID = 20;
				GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
				GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
				GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
				GPGManager.authenticationFailedEvent += authenticationFailedEvent;
				PlayGameServices.authenticate();	
			}
			
		}
		else
		{
			NonetworkPopUp.gameObject.SetActive(true);
			FlurryHelper.logEvent("No Internet Popup");
		}

	}

	public void BigMatchesMode()		// Game Mode (0)
	{
		PanelGameMode.gameObject.SetActive(false);
		PanelChallengeRooms.gameObject.SetActive(false);
		PanelMultiplayerUniforms.gameObject.SetActive(false);
		PanelPracticeUniforms.gameObject.SetActive(false);
		PanelPracticeBowler.gameObject.SetActive(false);
		PanelChallengeMatch.gameObject.SetActive(false);
		PanelBigMatches.gameObject.SetActive(true);
		PanelBigMatchBoard.gameObject.SetActive(false);

		// Sets the raw mode number 4 rather than a GameModeName member; backID 30 makes Escape
		// call BigMatchesModeBack.
		GameConstants.gameModeID = 4;
		GameConstants.backID = 30;

		FlurryHelper.logEvent("Select Big Matches Mode");

	}

	/// <summary>
	/// The three target strings must be integers. For example, "10" parses to 10, while text such
	/// as "ten" makes int.Parse throw after the two country fields are already stored.
	/// </summary>
	public void StartBigMatch(string myCountry, string oppCountry, string targetOver, string targetRuns, string targetWickets, string details)
	{
		// Retrieving Targets
		Debug.Log("TargetRuns: " + targetRuns + " TargetWickets: " + targetWickets);
		
		GameConstants.bigMatchMyCountry = myCountry;
		GameConstants.bigMatchOppCountry = oppCountry;
		GameConstants.bigMatchTargetOver = int.Parse(targetOver);
		GameConstants.bigMatchTargetRuns = int.Parse(targetRuns);
		GameConstants.bigMatchTargetWickets = int.Parse(targetWickets);
		bigMatchDetails.text = details;


		// Launching The Board
		BigMatchBoard();

		PanelGameMode.gameObject.SetActive(false);
		PanelChallengeRooms.gameObject.SetActive(false);
        PanelMultiplayerUniforms.gameObject.SetActive(false);
        PanelPracticeUniforms.gameObject.SetActive(false);
        PanelPracticeBowler.gameObject.SetActive(false);
        PanelChallengeMatch.gameObject.SetActive(false);
		PanelBigMatches.gameObject.SetActive(false);
		PanelBigMatchBoard.gameObject.SetActive(true);
		
		// Information On Panel
		BigMatchBoard();
		
		GameConstants.backID = 31;
	}
	
	
	/// <summary>
	/// Each country string serves as both the flag's sprite name and the label text, so the flag
	/// atlas needs a sprite with exactly that name. The chained assignment below sets the opponent
	/// label first and then the sprite.
	/// </summary>
	public void BigMatchBoard()
	{
		// Update Flags
		bigMatchMyFlag.spriteName = GameConstants.bigMatchMyCountry;
		bigMatchMyCountry.text= bigMatchMyCountry02.text = GameConstants.bigMatchMyCountry;
		bigMatchOppFlag.spriteName = bigMatchOppCountry.text = GameConstants.bigMatchOppCountry;
		
		bigMatchTargetOvers.text = GameConstants.bigMatchTargetOver.ToString();
		bigMatchTargetRuns.text = GameConstants.bigMatchTargetRuns.ToString();
		bigMatchTargetWickets.text = GameConstants.bigMatchTargetWickets.ToString();
	}
	
	public void BigMatchBoardBack()
	{
		PanelGameMode.gameObject.SetActive(false);
		PanelChallengeRooms.gameObject.SetActive(false);
		PanelMultiplayerUniforms.gameObject.SetActive(false);
		PanelPracticeUniforms.gameObject.SetActive(false);
		PanelPracticeBowler.gameObject.SetActive(false);
		PanelChallengeMatch.gameObject.SetActive(false);
		PanelBigMatches.gameObject.SetActive(true);
		PanelBigMatchBoard.gameObject.SetActive(false);

		GameConstants.gameModeID = 4;
		GameConstants.backID = 30;
		
	}
	
	public void PlayBigMatch()
	{
		// Load The Level
		FlurryHelper.logEvent( "Big Match - Start Level " + GameConstants.bigMatchID );
		showBowlerReadyStrip.SetActive(true);	// Without This, the match starts instantly without showing 'Your bowler is ready'
		Application.LoadLevel("GamePlay_BigMatches");
	}

	public void BigMatchesModeBack()
	{
		// Leaves big matches for the game mode list. backID 0 means the next Escape calls
		// GameModeBack, which loads Intro.
		PanelGameMode.gameObject.SetActive(true);
		PanelChallengeRooms.gameObject.SetActive(false);
		PanelMultiplayerUniforms.gameObject.SetActive(false);
		PanelPracticeUniforms.gameObject.SetActive(false);
		PanelPracticeBowler.gameObject.SetActive(false);
		PanelChallengeMatch.gameObject.SetActive(false);
		PanelBigMatches.gameObject.SetActive(false);
		GameConstants.backID = 0;
		
	}

	public void PracticeModeBowler()				// Practice Bowlers
	{
        PanelGameMode.gameObject.SetActive(false);
        PanelChallengeRooms.gameObject.SetActive(false);
        PanelMultiplayerUniforms.gameObject.SetActive(false);
        PanelPracticeUniforms.gameObject.SetActive(false);
        PanelPracticeBowler.gameObject.SetActive(true);
        PanelChallengeMatch.gameObject.SetActive(false);
        PanelBigMatches.gameObject.SetActive(false);

		
		// backID 11 makes Escape run PracticeBowlerBack.
		GameConstants.backID = 11;
		
	}
	
	public void MultiplayerModeRooms()
	{
        PanelGameMode.gameObject.SetActive(false);
        PanelChallengeRooms.gameObject.SetActive(true);
        PanelMultiplayerUniforms.gameObject.SetActive(false);
        PanelPracticeUniforms.gameObject.SetActive(false);
        PanelPracticeBowler.gameObject.SetActive(false);
        PanelChallengeMatch.gameObject.SetActive(false);
        PanelBigMatches.gameObject.SetActive(false);

		// backID 21 makes Escape run ChallengeRoomsBack, which shows the country panel.
		GameConstants.backID = 21;
	}

	public void MutiplayerMatchup (bool isWaiting)		// Challenge Rooms (20)
	{
		PanelGameMode.gameObject.SetActive(false);
		PanelChallengeRooms.gameObject.SetActive(false);
		PanelMultiplayerUniforms.gameObject.SetActive(false);
		PanelPracticeUniforms.gameObject.SetActive(false);
		PanelPracticeBowler.gameObject.SetActive(false);
		PanelBigMatches.gameObject.SetActive(false);
		PanelChallengeMatch.gameObject.SetActive(true);
		
		// Reads MyProfileImg.texture, so the profile image must already be set; ChooseBackID(22)
		// reaches here only after GetMyImage has set it.
		myPic.material.mainTexture = GameConstants.MyProfileImg.texture;
		myFrame.gameObject.SetActive(true);

		// isWaiting shows the waiting frame in place of the opponent frame; exactly one of the two
		// is active.
		oppFrameWaiting.gameObject.SetActive(isWaiting);
		oppFrame.gameObject.SetActive(!isWaiting);
		

		GameConstants.backID = 22;
	}
	#endregion

    //________________________________________________________________________________________
    #region Practice Methods
    public void Bowler_Fast()
	{
		// Each bowler button stores its type under "TypeOfBowler" before loading GamePlay: 1 fast,
		// 4 medium, 3 off-spin, 2 leg-spin.
		GameConstants.gameModeID = GameModeName.Practice;
		showBowlerReadyStrip.gameObject.SetActive(true);
		Debug.Log ("fast bowler practise");
		// Flurry : START!
		FlurryHelper.logEvent( "Start Screen - Practice" );			
		FlurryHelper.logEvent( "Start Screen" );
		FlurryHelper.logEvent( "Start Practice - Fast" );
		// Flurry : END!

		PlayerPrefs.SetInt("TypeOfBowler", 1);		// Fast Bowler

		Application.LoadLevel("GamePlay");

	}
	
	public void Bowler_Medium()
	{
		GameConstants.gameModeID = GameModeName.Practice;
		showBowlerReadyStrip.gameObject.SetActive(true);
		Debug.Log ("medium fast bowler practise");
		// Flurry : START!
		FlurryHelper.logEvent( "Start Screen - Practice" );			
		FlurryHelper.logEvent( "Start Screen" );
		FlurryHelper.logEvent( "Start Practice - Medium Pace" );
		// Flurry : END!

		PlayerPrefs.SetInt("TypeOfBowler", 4);		// Medium Bowler

		Application.LoadLevel("GamePlay");

	}
	
	public void Bowler_OffSpin()
	{
		GameConstants.gameModeID = GameModeName.Practice;
		showBowlerReadyStrip.gameObject.SetActive(true);
		Debug.Log ("offspin bowler practise");
		// Flurry : START!
		FlurryHelper.logEvent( "Start Screen - Practice" );			
		FlurryHelper.logEvent( "Start Screen" );
		FlurryHelper.logEvent( "Start Practice - Off Spinner" );
		// Flurry : END!

		PlayerPrefs.SetInt("TypeOfBowler", 3);		// Off-Spinner

		Application.LoadLevel("GamePlay");

	}
	
	public void Bowler_LegSpin()
	{
		GameConstants.gameModeID = GameModeName.Practice;
		showBowlerReadyStrip.gameObject.SetActive(true);
		Debug.Log ("legspin bowler practise");
		// Flurry : START!
		FlurryHelper.logEvent( "Start Screen - Practice" );			
		FlurryHelper.logEvent( "Start Screen" );
		FlurryHelper.logEvent( "Start Practice - Leg Spinner" );
		// Flurry : END!

		PlayerPrefs.SetInt("TypeOfBowler", 2);		// Leg-Spinner

		Application.LoadLevel("GamePlay");
	}
	#endregion

    //_________________________________________________________________________________
    #region Start Match & Coin Methods
    public static void StartMatch()
	{

		// A static method, so it uses no panels. It copies the stored "host" into "Player1" and
		// starts at innings 1 before loading GamePlay.
		GameConstants.gameModeID = GameModeName.MultiPlayer;
		PlayerPrefs.SetString("Player1",PlayerPrefs.GetString("host"));
		GameConstants.InningNo = 1;
		Debug.Log ("xxx  "+GameConstants.MyPlayerID + "  "+ GameConstants.OpponentPlayerID);
		

		Application.LoadLevel("GamePlay");
		}
    #endregion

    void Update ()
	{
		// Escape is ignored while PlayerConnection.notEnoughC is set or an overlay is open.
		// Otherwise the current backID selects the handler for that screen, and any other value,
		// such as 40, is reset to 0.
		if (Input.GetKeyUp(KeyCode.Escape) && !PlayerConnection.notEnoughC)	// Backbutton
		{
			Debug.Log ("isHopOpen: " + GameConstants.isShopOpen + "isSettingsOpen: " + GameConstants.isSettingsOpen);
            if(!GameConstants.isSettingsOpen && !GameConstants.isShopOpen)
               {
				switch (GameConstants.backID)
				{

				    case 0:		// Game Modes
					   GameModeBack();
					   break;
					
					case 10:		// Practice Countries
						Practice_ChallengeUniformsBack();
						break;

					case 11:		// Practice Bowlers
						PracticeBowlerBack();
						break;

					case 20:		// Challenge Rooms
						Practice_ChallengeUniformsBack();
						break;

					case 21:		// Challenges Countries
						ChallengeRoomsBack();
						break;

					case 22:		// Challenge Match
						ChallengeMatchBack();
						break;

					case 30:		// Big Matches
						BigMatchesModeBack();
						break;
					case 31:		// Big Match Board
						BigMatchBoardBack();
						break;
				    
					default:
						GameConstants.backID = 0;
						Practice_ChallengeUniformsBack();
						break;
				}
			}
		}
		// The balance is redrawn every frame, padded to six digits, so 1234 shows as "001234";
		// larger values show all their digits.
		cointext.text = string.Format("{0:000000}",GameConstants.MyCoins);
	}

	void FixedUpdate()
	{
	}

	/// <summary>
	/// Raises the scrollbar by 0.03 every 0.01 seconds, until its value reads exactly 1, and then
	/// disables the bar.
	/// </summary>
	IEnumerator RoomScroll() {
		while (roomScrollBar.value!=1) {
			roomScrollBar.value+=0.03f;
			yield return new WaitForSeconds(0.01f);			
		}
		roomScrollBar.enabled = false;
	}

	private void checkForHostBug()
	{
		// If the stored host is this player's own ID, it is replaced with the opponent's ID.
		if (PlayerPrefs.GetString ("host") == GameConstants.MyPlayerID) {
			PlayerPrefs.SetString("host",GameConstants.OpponentPlayerID);
		}
	}

	#region Download Methods

	/// <summary>
	/// Authenticate player with google play and get basic info
	/// </summary>
	/// <param name="obj">Authentication result message.</param>
	void authenticationSucceededEvent(string obj = null)
	{
		// Marks auto sign-in and logs where the sign-in came from. It then starts GetMyImage,
		// which routes to the right screen once the image arrives.
		Debug.Log("authenticationSucceededEvent: "+obj);
		GameConstants.autoSignIn = true;
		Dictionary<string, string> articleParams = new Dictionary<string, string>();
		articleParams.Add("Source", authLocation);
		FlurryHelper.logEventWithParameters( "Google Sign In - Gameplay", articleParams );

		StartCoroutine(GetMyImage());				
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
	}
	
	
	void authenticationFailedEvent(string obj)
	{
		// Clears auto sign-in. Only a failure text containing "SERVICE_VERSION_UPDATE_REQUIRED"
		// shows the update popup; other failures are just logged.
		GameConstants.autoSignIn = false;
		Debug.Log ("authenticationFailedEvent: "+obj);
        if (obj.Contains("SERVICE_VERSION_UPDATE_REQUIRED")) {
            // Your game should prompt the user to install the new version.
            FlurryHelper.logEvent("Play Services Pop up shown");
            updateGPGSPopup.SetActive(true);
        }		

		GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
	}
	
	
	/// <summary>
	/// Stores the signed-in player's ID and name, and then looks up the profile thumbnail. Screen
	/// routing waits until the image has loaded, so MultiplayerMode then finds MyProfileImg
	/// non-null.
	/// </summary>
	IEnumerator GetMyImage()
	{
		// get the local player
		
		GPGPlayerInfo playerInfo = PlayGameServices.getLocalPlayerInfo();
		Utils.logObject(	playerInfo );

		// and profile picture (low res)
		GameConstants.MyPlayerID = playerInfo.playerId;
		GameConstants.myName = playerInfo.name;
		
		Debug.Log("MyPlayerID: "+GameConstants.MyPlayerID);

		// The player ID is embedded in the lookup URL. The thumbnail address is read from the JSON
		// path entry → "gphoto$thumbnail" → "$t" and downloaded into MyProfileImg.
		WWW req = new WWW("http://picasaweb.google.com/data/entry/api/user/"+GameConstants.MyPlayerID+"?alt=json");
		yield return req;
		Debug.Log ("JSON: "+req.text);
		if (req.error == null)
		{			
			Hashtable reqData = (Hashtable)MiniJSONModified.jsonDecode(req.text);
			Hashtable entryData = reqData["entry"] as Hashtable;			
			Hashtable result = entryData["gphoto$thumbnail"] as Hashtable;
						
			GameConstants.MyProfileImg = new WWW(result["$t"].ToString());
			GameConstants.myProfileImgLink = result["$t"].ToString();
			Debug.Log ("LINK: "+GameConstants.myProfileImgLink);
			yield return GameConstants.MyProfileImg;
			
			// Replays the screen that was up when sign-in started; for example, backID 20
			// re-enters MultiplayerMode.
			int BackID = GameConstants.backID;
			Debug.Log ("Back ID: "+BackID);
			ChooseBackID(BackID);
			
		}
		// Runs whether or not the lookup returned an error; on an error, the image download and
		// routing are skipped.
		sendEmail.SendMyData();
		
	}
	
	IEnumerator GetGCImage(string path)
	{
		Debug.Log("Load Game Center image : " +path);
		// ChooseBackID(0) runs before the yield, so the game mode list shows at once while the
		// image is still downloading, whatever backID was.
		GameConstants.MyProfileImg = new WWW(path);
		GameConstants.myProfileImgLink = path;
		
		ChooseBackID(0);
		
		yield return GameConstants.MyProfileImg;
		
	}
	
	/// <summary>
	/// Re-opens screens forward, whereas Update goes back. 10 and 11 both open PracticeMode, and 31
	/// opens the big-match list rather than the board. Unknown IDs reset to 0 and show the game
	/// mode list.
	/// </summary>
	void ChooseBackID(int BackID)
	{
		switch (BackID){
			
		case 0:
			PracticeBowlerBack();
			break;
			
		case 10:
			// PracticeCountry
			PracticeMode();
			break;
			
		case 11:
			// PracticeBowler
			PracticeMode();
			break;
			
		case 20:
			// Lets Play
			MultiplayerMode("CHOOSE A GAME MODE");
			break;
			
		case 21:
			// Challenge Room Countries
			MultiplayerModeRooms();
			break;
			
		case 22:
			// Challenge Start Match
			MutiplayerMatchup(true);
			break;

		case 30:
			// Big Matches Page
			BigMatchesMode();
			break;
			
		case 31:
			// Big Matches : Match Board
			BigMatchesMode();
			break;

		default:
			GameConstants.backID = 0;
			Practice_ChallengeUniformsBack();
			break;
		}
	}
    #endregion

    #region GPGSCall
    public void UpdateGPGSNow() {
        // Hides the popup, opens the store page for Google Play services through the market
        // scheme, and then quits the app.
        FlurryHelper.logEvent("Play Services update requested");
        updateGPGSPopup.SetActive(false);
        Application.OpenURL("market://details?id=com.google.android.gms");
       
        Application.Quit();
    }

    public void CloseNetPopUp()
    {
        // Only hides the no-internet popup; the action that triggered it must be tapped again.
        NonetworkPopUp.SetActive(false);
    }

    void onDisconnectedOrLeftRoom( string player = null)
    {
        Debug.Log("Room left");
    }
    
    void onMatchMakerCancelled()
    {
        Debug.Log( "match maker cancelled");
    }


    void OnApplicationFocus(bool focus) {

        // Losing focus, for example while the rate page is open, sets the guard; regaining focus
        // clears it, so RateUs works once per return to the app.
        if (focus == false) {
            GameConstants.flurryButtonTapped = true;
        }
        else
        {
            GameConstants.flurryButtonTapped=false;
        }
        Debug.Log("Flurry Buttons Status: "+GameConstants.flurryButtonTapped);

    }

	#endregion




}
