/*
 * Runs the matchmaking step of the menu. A room button checks the player's coins against that
 * room's bet, opens a room and starts a 15-second countdown while a bet animation plays. When a
 * real peer connects, each side sends its profile as a comma-separated message. The opponent's
 * picture is then downloaded, and after short waits a host is picked by comparing player IDs and
 * the match starts. If the countdown runs out, the room fails or the peer leaves, matchmaking is
 * cancelled and a bot opponent is loaded instead. These steps pass state through static fields
 * here and in GameConstants.
 */
using System.Collections;
using System.Collections.Generic;
using Prime31;
using System;
using System.Text;
using UnityEngine;

public class PlayerConnection : MonoBehaviour
{
	public MainMenuManager mainMenu;
	/// <summary>
	/// Seconds left before falling back to a bot. It counts down only while isbotENable is true,
	/// and every room button and every peer connection set it back to 15.
	/// </summary>
	private float botIntroTimer = 0.0f;
	private float startTimer = 0f;
	/// <summary>
	/// Static, so every instance shares it and it outlives scene loads. A room button sets it when
	/// the bet is affordable. It is cleared once a real opponent's profile arrives, which freezes
	/// the countdown.
	/// </summary>
	public static bool isbotENable;
	/// <summary>
	/// One-shot guard so the timeout branch in Update runs once. Start clears it again.
	/// </summary>
	private bool isingame;
	/// <summary>
	/// Last profile message sent to a peer; onPeerConnectedEvent builds it.
	/// </summary>
	private string oppString;
	public GameObject notEnoughCoin;
	/// <summary>
	/// Static flag raised whenever the not-enough-coins popup is shown and lowered only by
	/// LaterPressed.
	/// </summary>
	public static bool notEnoughC;
	public Texture2D botImage;
	public Texture2D botImageOpp;
	// Use this for initialization
	void Start ()
	{
		GameConstants.isTestMatch = false;
		startTimer = 15f;
		
		UpdateXP.CallUpdate(GameConstants.MyXPLevel);
		// Only Start reads startTimer; every other reset writes 15 directly.
		botIntroTimer = startTimer;
		isbotENable = false; 
		isingame = false;
		notEnoughCoin.SetActive(false);
	
	}

	/// <summary>
	/// OnDisable removes exactly these handlers, so the static events stop calling this component
	/// once it is disabled. Peer-left and peer-disconnected share one handler, and so do disconnect
	/// and leave-room.
	/// </summary>
	void OnEnable ()
	{
		// real-time games
		GPGMultiplayerManager.onRoomConnectedEvent += onRoomConnectedEvent;
		GPGMultiplayerManager.onRealTimeMessageReceivedEvent += onRealTimeMessageReceivedEvent;
		GPGMultiplayerManager.onDisconnectedFromRoomEvent += onDisconnectedOrLeftRoom;
		GPGMultiplayerManager.onRoomConnectingEvent += onRoomConnectingEvent;
		GPGMultiplayerManager.onLeftRoomEvent += onDisconnectedOrLeftRoom;
		GPGMultiplayerManager.onPeerLeftEvent += onPeerLeftEvent;
		GPGMultiplayerManager.onPeerDisconnectedEvent += onPeerLeftEvent;
		GPGMultiplayerManager.onPeerConnectedEvent += onPeerConnectedEvent;

	}
	
	// Update is called once per frame
	void Update ()
	{
		// The countdown moves only while a bot fallback is armed. At 60 frames per second, 15
		// seconds run out after about 900 frames.
		if(isbotENable == true)
		{
			botIntroTimer -= Time.deltaTime;

		}
		
		// Timeout path, reached when 15 seconds pass with no opponent profile. Setting isingame
		// and clearing isbotENable keeps this block from running again on later frames.
		if (botIntroTimer < 0 && isingame == false)
		{
			GameServicesHelper.cancelMatchMaking ();


			isingame = true;
			isbotENable = false;
			botIntroTimer = 15f;
			GameConstants.gameModeID = GameModeName.Bot;
			GameConstants.RematchesThisBot = 0;
			// The name and XP labels below read GameConstants.oppName and OppXPLevel after
			// GenerateProfile has run.
			mainMenu.botProfiles.GenerateProfile();
			mainMenu.oppFrameWaiting.gameObject.SetActive(false);
			mainMenu.oppFrame.gameObject.SetActive(true);
			
			mainMenu.OppXpval.text = GameConstants.OppXPLevel.ToString();
			mainMenu.OppPic.mainTexture = botImageOpp;
			// Names longer than 7 characters are cut to their first 7. For example, "Challenger"
			// (10 characters) shows as "Challen", and shorter names show in full.
			if (GameConstants.oppName.Length > 7)
			{
				mainMenu.oppPlayerName.text = GameConstants.oppName.Substring (0, 7);
			}
			else
			{
				mainMenu.oppPlayerName.text = GameConstants.oppName.Substring (0, GameConstants.oppName.Length);
			}
			Application.LoadLevel ("GamePlay_bot");
		}
	}

	void OnDisable()
	{
		// remove all the event handlers
		GPGMultiplayerManager.onRoomConnectedEvent -= onRoomConnectedEvent;
		GPGMultiplayerManager.onRealTimeMessageReceivedEvent -= onRealTimeMessageReceivedEvent;
		GPGMultiplayerManager.onDisconnectedFromRoomEvent -= onDisconnectedOrLeftRoom;
		GPGMultiplayerManager.onLeftRoomEvent -= onDisconnectedOrLeftRoom;
		GPGMultiplayerManager.onRoomConnectingEvent -= onRoomConnectingEvent;
		GPGMultiplayerManager.onPeerLeftEvent -= onPeerLeftEvent;
		GPGMultiplayerManager.onPeerDisconnectedEvent -= onPeerLeftEvent;
		GPGMultiplayerManager.onPeerConnectedEvent -= onPeerConnectedEvent;

		
	}
	
	/// <summary>
	/// Every room button follows one pattern: set the ground, start the bet animation, rearm the
	/// 15-second timer, then either open a room with that room's bet or show the not-enough-coins
	/// popup. Here the bet is 50, so the pot shown is 2 × 50 = 100. The last argument to
	/// createRoomProgrammatically always matches groundID.
	/// </summary>
	public void ConnectRoom_01 ()
	{
        GroundChange.groundID=1;
		mainMenu.mycoinObj.SetActive(true);
		mainMenu.oppcoinObj.SetActive(true);
		// The animation starts before the coin check, so it plays in both branches.
		StartCoroutine(activateBet());

		botIntroTimer = 15f;
		FlurryHelper.logEvent("Multiplayer - Select Eden");
		Debug.Log("coins before room   " + GameConstants.MyCoins + "  ");
		// Coins exactly equal to the bet are enough, because the test is >=.
		if (GameConstants.MyCoins >= 50)
		{
			Debug.Log("create room   isbotEnable" + isbotENable);
			isbotENable = true;
			GameConstants.isTestMatch = true;
			Debug.Log("isbotEnable222" + isbotENable);
			GameConstants.roomBet = 50;

			GameServicesHelper.createRoomProgrammatically (1, 1, 0, 1);
			mainMenu.myCoin.text = mainMenu.OppCoin.text = GameConstants.roomBet.ToString();
			
			mainMenu.potVal.text = (2 * GameConstants.roomBet).ToString ();

			mainMenu.MutiplayerMatchup (true);
		}
		else
		{
            notEnoughCoin.SetActive(true);
			// The popup event carries the room's name as its one parameter.
			Dictionary<string, string> popUpPass = new Dictionary<string, string>();
			
			popUpPass.Add("Challenge Room:","Eden");
			FlurryHelper.logEventWithParameters("Pop up - Not Enough Coins" ,popUpPass);
			notEnoughC = true;
		}
	}

    /// <summary>
    /// Timeline: at 1 s the two animation objects appear, at 1.5 s the bet coin appears, and at 2.5
    /// s the pot label is rewritten from roomBet and the per-player coin objects are hidden again.
    /// </summary>
    IEnumerator activateBet()
    {
        yield return new WaitForSeconds(1f);
        mainMenu.anim1.SetActive(true);
        mainMenu.anim2.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        mainMenu.betcoinObj.SetActive(true);
        yield return new WaitForSeconds(1f);
       
        mainMenu.potVal.text = (GameConstants.roomBet*2).ToString ();
        mainMenu.mycoinObj.SetActive(false);
        mainMenu.oppcoinObj.SetActive(false);
    }
	
	public void ConnectRoom_02 ()
	{
        GroundChange.groundID=2;
		mainMenu.mycoinObj.SetActive(true);
		mainMenu.oppcoinObj.SetActive(true);
        StartCoroutine(activateBet());
		
		botIntroTimer = 15f;
		FlurryHelper.logEvent("Multiplayer - Select Gaddafi");
		// Same pattern with a bet of 100, giving a pot of 200.
		if (GameConstants.MyCoins >= 100)
		{
			isbotENable = true;
			GameConstants.isTestMatch = true;
			GameConstants.roomBet = 100;
			GameServicesHelper.createRoomProgrammatically (1, 1, 0, 2);
			mainMenu.myCoin.text = mainMenu.OppCoin.text = GameConstants.roomBet.ToString();
			
			mainMenu.potVal.text = (2 * GameConstants.roomBet).ToString ();
			
			mainMenu.MutiplayerMatchup (true);
		}
		else
		{
			notEnoughCoin.SetActive(true);
			
			Dictionary<string, string> popUpPass = new Dictionary<string, string>();
			
			popUpPass.Add("Challenge Room:","Gaddafi");
			FlurryHelper.logEventWithParameters("Pop up - Not Enough Coins" ,popUpPass);
			notEnoughC = true;
		}
	}
	
	public void ConnectRoom_03 ()
	{
        GroundChange.groundID=3;
		mainMenu.mycoinObj.SetActive(true);
		mainMenu.oppcoinObj.SetActive(true);
        StartCoroutine(activateBet());
		
		botIntroTimer = 15f;
		FlurryHelper.logEvent("Multiplayer - Select MCG");
		// Same pattern with a bet of 250, giving a pot of 500.
		if (GameConstants.MyCoins >= 250)
		{
			isbotENable = true;
			GameConstants.isTestMatch = true;
			GameConstants.roomBet = 250;
			GameServicesHelper.createRoomProgrammatically (1, 1, 0, 3);
			mainMenu.myCoin.text = mainMenu.OppCoin.text = GameConstants.roomBet.ToString();
			
			mainMenu.potVal.text = (2 * GameConstants.roomBet).ToString ();
			
			mainMenu.MutiplayerMatchup (true);
		}
		else
		{
			notEnoughCoin.SetActive(true);
			
			Dictionary<string, string> popUpPass = new Dictionary<string, string>();
			
			popUpPass.Add("Challenge Room:","MCG");
			FlurryHelper.logEventWithParameters("Pop up - Not Enough Coins" ,popUpPass);
			notEnoughC = true;
		}
	}
	
	public void ConnectRoom_04 ()
	{
        GroundChange.groundID=4;
		mainMenu.mycoinObj.SetActive(true);
		mainMenu.oppcoinObj.SetActive(true);
        StartCoroutine(activateBet());
		
		botIntroTimer = 15f;
		
		FlurryHelper.logEvent("Multiplayer - Select England");

		// Same pattern with a bet of 500, giving a pot of 1000.
		if (GameConstants.MyCoins >= 500)
		{
			isbotENable = true;
			GameConstants.isTestMatch = true;
			GameConstants.roomBet = 500;
			GameServicesHelper.createRoomProgrammatically (1, 1, 0, 4);
			mainMenu.myCoin.text = mainMenu.OppCoin.text = GameConstants.roomBet.ToString();
			
			mainMenu.potVal.text = (2 * GameConstants.roomBet).ToString ();
			
			mainMenu.MutiplayerMatchup (true);
		}
		else
		{
			notEnoughCoin.SetActive(true);
			
			Dictionary<string, string> popUpPass = new Dictionary<string, string>();
			
			popUpPass.Add("Challenge Room:","England");
			FlurryHelper.logEventWithParameters("Pop up - Not Enough Coins" ,popUpPass);
			notEnoughC = true;
		}
	}
	
	public void ConnectRoom_05 ()
	{
        GroundChange.groundID=5;
		mainMenu.mycoinObj.SetActive(true);
		mainMenu.oppcoinObj.SetActive(true);
        StartCoroutine(activateBet());
		
		botIntroTimer = 15f;

		FlurryHelper.logEvent("Multiplayer - Select Australia");
		// Same 250 bet as ground 3, but this room also starts FetchBotDifficulty.
		if (GameConstants.MyCoins >= 250)
		{
			// The request runs alongside room creation. Aus_BotDiff is set whenever it completes,
			// which can be after the countdown has already switched to the bot.
			StartCoroutine(FetchBotDifficulty()); 
			isbotENable = true;
			GameConstants.isTestMatch = true;
			GameConstants.roomBet = 250;
			GameServicesHelper.createRoomProgrammatically (1, 1, 0, 5);
			mainMenu.myCoin.text = mainMenu.OppCoin.text = GameConstants.roomBet.ToString();
			
			mainMenu.potVal.text = (2 * GameConstants.roomBet).ToString ();
			
			mainMenu.MutiplayerMatchup (true);
		}
		else
		{
			notEnoughCoin.SetActive(true);
			
			Dictionary<string, string> popUpPass = new Dictionary<string, string>();
			
			popUpPass.Add("Challenge Room:","Australia");
			FlurryHelper.logEventWithParameters("Pop up - Not Enough Coins" ,popUpPass);
			notEnoughC = true;
		}
	}
	
	/// <summary>
	/// Ground 6 with a 500 bet. Unlike the other rooms, the selection event is logged only when the
	/// bet is affordable.
	/// </summary>
	public void ConnectRoom_TestMatch ()
	{
        GroundChange.groundID=6;
		mainMenu.mycoinObj.SetActive(true);
		mainMenu.oppcoinObj.SetActive(true);
        StartCoroutine(activateBet());
		botIntroTimer = 15f;

		if (GameConstants.MyCoins >= 500)
		{
			StartCoroutine(FetchBotDifficulty()); 
			
			isbotENable = true;
			GameConstants.isTestMatch = true;
			GameConstants.roomBet = 500;
			FlurryHelper.logEvent("Multiplayer - Select Lords");
			GameServicesHelper.createRoomProgrammatically (1, 1, 0, 6);
			
			mainMenu.myCoin.text = mainMenu.OppCoin.text = GameConstants.roomBet.ToString();
			
			mainMenu.potVal.text = (2 * GameConstants.roomBet).ToString ();

			mainMenu.MutiplayerMatchup (true);
		}
		else
		{
			notEnoughCoin.SetActive(true);
			
			Dictionary<string, string> popUpPass = new Dictionary<string, string>();
			
			popUpPass.Add("Challenge Room:","Lords");
			FlurryHelper.logEventWithParameters("Pop up - Not Enough Coins" ,popUpPass);
			notEnoughC = true;
		}
	}
	
	/// <summary>
	/// Both peer-left and peer-disconnected arrive here, so losing the peer in either way sends the
	/// player to a bot game.
	/// </summary>
	void onPeerLeftEvent( string participantId ) 
	{
		Debug.Log( "PeerLeft event triggerd" );
        ForceTotheBotScene();
	}
	
	void onRoomConnectingEvent( GPGRoom room ) 
	{
	}

	/// <summary>
	/// Downloads JSON and sets Aus_BotDiff from result.extras.aus_diff: the string "1" gives true
	/// and anything else gives false. On a request error nothing is written, so the flag keeps its
	/// previous value.
	/// </summary>
	IEnumerator FetchBotDifficulty()
	{
		
		var req = new WWW(GameConstants.Inters_Freq_Link);
		yield return req;
		
		if(req.error == null)
		{
			Hashtable reqData = (Hashtable) MiniJSONModified.jsonDecode(req.text);
			Hashtable result = reqData["result"] as Hashtable;
			Hashtable extras = result["extras"] as Hashtable;
			
			
			Debug.Log("BotDifficulty: " + extras["aus_diff"].ToString());
		
			if(extras["aus_diff"].ToString() == "1")
			{
				
				GameConstants.Aus_BotDiff = true;
			}
			else
			{
				GameConstants.Aus_BotDiff = false;
			}
			Debug.Log("Bot Difficulty: " + GameConstants.Aus_BotDiff); 


		}
		
	}                  
    /// <summary>
    /// Resetting the timer gives the peer another 15 seconds to answer with its own profile.
    /// </summary>
    void onPeerConnectedEvent(string participantId)
    {
		Debug.Log( "onPeerConnectedEvent: " + participantId );
		botIntroTimer = 15f;
        GPGPlayerInfo localPlayer = PlayGameServices.getLocalPlayerInfo();
        Utils.logObject(localPlayer);

          // Eight fields in this order: "Opp", name, image link, player ID, XP level, XP points,
          // coins, required XP. This matches the indices and the at-least-8 check in
          // onRealTimeMessageReceivedEvent.
          oppString = "Opp," + GameConstants.myName + "," + GameConstants.myProfileImgLink + "," + GameConstants.MyPlayerID + "," + GameConstants.MyXPLevel.ToString() + "," + GameConstants.MyXPPoints.ToString () +"," + GameConstants.MyCoins.ToString() +"," + PlayerXPCounter.currentRequiredXP.ToString();

		GameServicesHelper.sendTextMessage(oppString);
		    
		GameConstants.OppParticipantID = participantId;
    }
	
	void onRoomConnectedEvent(GPGRoom room, GPGRoomUpdateStatus status)
	{
		// Any status other than OK sends the player to a bot game.
		if (status != GPGRoomUpdateStatus.OK)
		{
            ForceTotheBotScene();
		}
	}
	
	/// <summary>
	/// Handles two message kinds: a full "Opp" profile and an "OppXP" message that updates only the
	/// level. Anything else is ignored.
	/// </summary>
	void onRealTimeMessageReceivedEvent( string senderParticipantId, byte[] data )
	{
		string receiveString = Encoding.UTF8.GetString(data);
		string[] splitReceive = receiveString.Split (',');
		// The length is checked before indexing, so a message with fewer than 8 fields is dropped
		// without error.
		if (splitReceive[0] == "Opp" && splitReceive.Length >= 8)
		{
			int oppXPLevel, oppXPPoints, oppCoins, oppReqXP;
			// All four numbers are parsed before anything is stored. For example, "abc" in the
			// coins field leaves every opponent field unchanged.
			if (!int.TryParse (splitReceive [4], out oppXPLevel)
			    || !int.TryParse (splitReceive [5], out oppXPPoints)
			    || !int.TryParse (splitReceive [6], out oppCoins)
			    || !int.TryParse (splitReceive [7], out oppReqXP))
			{
				return;
			}
			GameConstants.oppName = splitReceive[1];
			Debug.Log("OppName: " + GameConstants.oppName);  
			GameConstants.OpponentPlayerID = splitReceive[3];
			GameConstants.OppXPLevel = oppXPLevel;
            GameConstants.OppCoins = oppCoins;
            GameConstants.OppXPPoints = oppXPPoints;

            GameConstants.OppCurrentReqXP = oppReqXP;
			// Field 2 is used directly as the URL of the opponent's picture.
			StartCoroutine(OppImage(splitReceive[2]));
		}	
		if (splitReceive[0] == "OppXP" && splitReceive.Length >= 2)
		{
			int oppXPLevel;
			if (int.TryParse (splitReceive [1], out oppXPLevel))
			{
				GameConstants.OppXPLevel = oppXPLevel;
				Debug.Log ("Oppp XP  " + GameConstants.OppXPLevel);
			}
		}

	}


	/// <summary>
	/// Clearing isbotENable freezes the countdown, so the bot fallback cannot fire during the
	/// download. The timer is not reset. After the 1.5 s wait here and the 0.5 s in delayinStart,
	/// GetHost runs, so the match starts about 2 s after the picture arrives.
	/// </summary>
	IEnumerator OppImage(string JointString)
	{
		/* player picture to be downlaod from server */
		isbotENable = false;
		WWW wwwOppURL = new WWW(JointString);
		Debug.Log("OPPURL:" + JointString);
		yield return wwwOppURL;
		GameConstants.OpponentProfileImg = wwwOppURL;
		mainMenu.OppPic.material.mainTexture=wwwOppURL.texture;
		mainMenu.oppFrame.gameObject.SetActive(true);
		mainMenu.oppFrameWaiting.SetActive(false);
		
		mainMenu.MutiplayerMatchup (false);
		
		if (GameConstants.oppName.Length > 7)
		{
			mainMenu.oppPlayerName.text = GameConstants.oppName.Substring (0, 7);
		}
		else
		{
			mainMenu.oppPlayerName.text = GameConstants.oppName.Substring (0, GameConstants.oppName.Length);
		}
		mainMenu.OppXpval.text = GameConstants.OppXPLevel.ToString();
		yield return new WaitForSeconds(1.5f);
		StartCoroutine(delayinStart());
	}

	void profilePhotoLoaded(string path)
	{
		Debug.Log("profilePhotoLoadedEvent: " + path);
		StartCoroutine(OppGCImage ("file://" + path));
	}

	
	/// <summary>
	/// The literal "null" is a marker that OppGCImage checks, showing the bot picture instead of
	/// downloading one.
	/// </summary>
	void profilePhotoFailed(string error)
	{
		Debug.Log("profilePhotoFailedEvent: " + error);
		GameConstants.OpponentProfileImg = null;
		StartCoroutine(OppGCImage ("null"));
	}


	/// <summary>
	/// Same display and start flow as OppImage, but the picture comes from a local file or from
	/// botImageOpp.
	/// </summary>
	IEnumerator OppGCImage(string path)
	{

		isbotENable = false;
		Debug.Log("Load Game Center image : " +path );
		if(path != "null"){
			GameConstants.OpponentProfileImg = new WWW(path);
			yield return GameConstants.OpponentProfileImg;
			mainMenu.OppPic.material.mainTexture = GameConstants.OpponentProfileImg.texture;

		}else{
			mainMenu.OppPic.material.mainTexture = botImageOpp;
		}

		mainMenu.oppFrame.gameObject.SetActive(true);
		mainMenu.oppFrameWaiting.SetActive(false);
		mainMenu.MutiplayerMatchup (false);

		if (GameConstants.oppName.Length > 7)
		{
			mainMenu.oppPlayerName.text = GameConstants.oppName.Substring (0, 7);
		}
		else
		{
			mainMenu.oppPlayerName.text = GameConstants.oppName.Substring (0, GameConstants.oppName.Length);
		}
		mainMenu.OppXpval.text = GameConstants.OppXPLevel.ToString();
		yield return new WaitForSeconds(1.5f);
		StartCoroutine(delayinStart());
	}
	
	void onWaitingRoomCompletedEvent( bool didSucceed ) 
	{
	}

	void onDisconnectedOrLeftRoom(string player = null)
	{
		Debug.Log("Room left");
	}
	void onMatchMakerCancelled()
	{
		Debug.Log("match maker cancelled");
	}

	/// <summary>
	/// Both peers run the same ordinal comparison on the same two IDs, so they agree on the host
	/// without exchanging another message; the greater ID hosts. For example, with "B1" and "A9",
	/// 'B' sorts after 'A', so B1 hosts. Equal IDs fall to the else branch, which makes the
	/// opponent host.
	/// </summary>
	void GetHost()
	{
		if (string.CompareOrdinal(GameConstants.MyPlayerID, GameConstants.OpponentPlayerID) > 0)
		{
			PlayerPrefs.SetString ("host", GameConstants.MyPlayerID);
			PlayerPrefs.SetString ("Player2", GameConstants.OpponentPlayerID);
		}
		else
		{
			PlayerPrefs.SetString ("host", GameConstants.OpponentPlayerID);
			PlayerPrefs.SetString ("Player2", GameConstants.MyPlayerID);
		}
		MainMenuManager.StartMatch ();
	}
	IEnumerator delayinStart()
	{
		yield return new WaitForSeconds(0.5f);
		GetHost ();
	}
  
	/// <summary>
	/// Hides the popup, clears its static flag, sets MainMenuManager.isRedirect to 0 and reloads
	/// the main menu scene.
	/// </summary>
	public void LaterPressed ()
	{
		FlurryHelper.logEvent("Practice & Earn Coins in Popup");
		notEnoughCoin.gameObject.SetActive(false);
		notEnoughC = false;
		MainMenuManager.isRedirect = 0;
		Application.LoadLevel("MainMenu");
	}
	
	public void Popup_GetMoreCoins ()
	{
		FlurryHelper.logEvent("Get More Coins in Popup");
		mainMenu.Shop ();
	}

    /// <summary>
    /// Performs the same switch to bot mode as the timeout branch in Update. Unlike that branch, it
    /// leaves isingame, isbotENable and RematchesThisBot as they are.
    /// </summary>
    void ForceTotheBotScene()
    {
        Debug.Log("Force to bot1");
        GameServicesHelper.cancelMatchMaking();


        GameConstants.gameModeID = GameModeName.Bot;
        mainMenu.botProfiles.GenerateProfile();
        mainMenu.oppFrameWaiting.gameObject.SetActive(false);
        mainMenu.oppFrame.gameObject.SetActive(true);

        mainMenu.OppXpval.text = GameConstants.OppXPLevel.ToString();
        mainMenu.OppPic.mainTexture = botImageOpp;
        if (GameConstants.oppName.Length > 7)
        {
            mainMenu.oppPlayerName.text = GameConstants.oppName.Substring(0, 7);
        }
        else
        {
            mainMenu.oppPlayerName.text = GameConstants.oppName.Substring(0, GameConstants.oppName.Length);
        }
        Debug.Log("Force to bot2");
        Application.LoadLevel("GamePlay_bot");
    }
}
