/*
 * Runs the intro screen. Awake starts downloading remote settings and initializes game services;
 * when the download ends, prize sign-in is activated and, unless prizes are active, Google Play
 * sign-in is attempted. A successful sign-in fetches the player's id, name and profile thumbnail,
 * then shows the continue button, swaps the sign-in sprites and calls sendEmail.SendMyData.
 * GPGManager handlers are added just before each sign-in or sign-out call and removed in
 * OnDestroy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Intro : MonoBehaviour {
	public UISprite gSigninSprite;
	public UISprite gSignOutSprite;
	public UIButton tapContinue;
	public PNS pns;
	public GameObject ExitPopUp;
	public GameObject NoNetPopUp;
	public GameObject UpdateGPGSPopup;
	public SendEmailData sendEmail;
	public PrizesSignIn prizeSignIn;
	/// <summary>
	/// Set elsewhere to make the next Update show the sign-out sprite if the player is already
	/// signed in; Update clears it either way.
	/// </summary>
	public static bool bShowSignin = false;

	// Use this for initialization
	void Awake () {
		// The coroutine runs only up to its first yield before returning, so game services are
		// initialized before its end can call AutoAuthenticate.
		StartCoroutine(FetchInterstitFreq());
		GameServicesHelper.init();
		MoPubHelper.hideBanner();
	}

	void Start () {
		FlurryHelper.startSession();
		FlurryHelper.setLogEnabled(false);
		if(GameConstants.soundsEnabled == true){
			SoundManager.PlayMainScore();
		}else{
			SoundManager.Mute();
		}
		time_daily.dailyrewards_initial();
		time_daily.check();
		Prime31.EtceteraAndroid.cancelAllNotifications();
		GoogleCloudMessaging.cancelAll();
		ExitPopUp.gameObject.SetActive(false);
		NoNetPopUp.gameObject.SetActive(false);
		MoPubHelper.hideBanner();
		gSigninSprite.gameObject.SetActive(false);
		gSignOutSprite.gameObject.SetActive(false);

		// Start may also sign in when autoSignIn is set, so AutoAuthenticate can run twice; its
		// remove-then-add subscription keeps a single handler each time.
		if(GameConstants.autoSignIn)
			AutoAuthenticate();

		UpdateGPGSPopup.gameObject.SetActive(false);
	}

	void OnEnable ()
	{
	}

	void OnDestroy ()
	{
		// Unsubscribing here stops the static GPGManager events from calling into this object
		// after it is destroyed.
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
		GPGManager.userSignedOutEvent -= userSignedOutEvent;
	}

	public void TapToContinue ()
	{
		MainMenuManager.isRedirect = 0;
		Dictionary<string , string> Params = new Dictionary<string , string>();
		
		// Buckets the coin balance for the analytics event: 6000 coins logs "5001 to 10000",
		// exactly 350 logs "350", and 200 logs "349 and Less".
		if(GameConstants.MyCoins > 10000){
			Params.Add("Coin Balance", "10,000+");
		}else if(GameConstants.MyCoins > 5000 && GameConstants.MyCoins <= 10000){
			Params.Add("Coin Balance", "5001 to 10000");
		}else if(GameConstants.MyCoins > 2000 && GameConstants.MyCoins <= 5000){
			Params.Add("Coin Balance", "2001 to 5000");
		}else if(GameConstants.MyCoins > 750 && GameConstants.MyCoins <= 2000){
			Params.Add("Coin Balance", "751 to 2000");
		}else if(GameConstants.MyCoins > 350 && GameConstants.MyCoins <= 750){
			Params.Add("Coin Balance", "351 to 750");
		}else if(GameConstants.MyCoins == 350){
			Params.Add("Coin Balance", "350");
		}else if(GameConstants.MyCoins < 350){
			Params.Add("Coin Balance", "349 and Less");
		}
		FlurryHelper.logEventWithParameters("Start Game", Params);
		Application.LoadLevel("MainMenu");
	}



	public void MoreGames(){
		if(Application.internetReachability != NetworkReachability.NotReachable) {
			GameConstants.isBadgeClcked = true;
			Dictionary<string , string> Params = new Dictionary<string , string>();
			Params.Add("Source", "Intro Screen");
			FlurryHelper.logEventWithParameters("More Games", Params);
			Application.OpenURL(GameConstants.moreGamesURL);		
		}else{
			NoNetPopUp.gameObject.SetActive(true);
			FlurryHelper.logEvent("No Internet Popup");
		}
	}


	void AutoAuthenticate()
	{
		if(GameServicesHelper.isAuthenticated() == false)
		{
			// Removing before adding keeps exactly one subscription of each handler, however many
			// times sign-in is attempted.
			GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
			GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
			GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
			GPGManager.authenticationFailedEvent += authenticationFailedEvent;
			GameServicesHelper.authenticate();

		}else {
			// When already signed in, the profile fetch in authenticationSucceededEvent does not
			// run from here.
			gSigninSprite.gameObject.SetActive(false);
			gSignOutSprite.gameObject.SetActive(true);
			tapContinue.gameObject.SetActive(true);
			Dictionary<string , string> Params = new Dictionary<string , string>();
			Params.Add("Source", "Auto Sign in");
			FlurryHelper.logEventWithParameters("Google Sign In - Gameplay", Params);
		}
	}

	public void GPlusSignin()
	{
		if(Application.internetReachability != NetworkReachability.NotReachable){
			if(PlayGameServices.isSignedIn() == false){
				GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
				GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
				GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
				GPGManager.authenticationFailedEvent += authenticationFailedEvent;
				PlayGameServices.authenticate();
				Dictionary<string, string> Params = new Dictionary<string, string>();
				Params.Add("Source", "Home Screen Button");
				FlurryHelper.logEventWithParameters("Google Sign In - Gameplay", Params);
			}else
			{
				// Signing out clears autoSignIn, so later intro screens skip automatic sign-in.
				GameConstants.autoSignIn = false;
				GPGManager.userSignedOutEvent -= userSignedOutEvent;
				GPGManager.userSignedOutEvent += userSignedOutEvent;
				PlayGameServices.signOut();
				gSigninSprite.gameObject.SetActive(true);
				gSignOutSprite.gameObject.SetActive(false);
				FlurryHelper.logEvent("Google Sign Out - Gameplay");
			}
		}else{
			NoNetPopUp.gameObject.SetActive(true);
			FlurryHelper.logEvent("No Internet Popup");
		}
	}

	void authenticationSucceededEvent( string param = null )
	{
		GameConstants.autoSignIn = true;
		Debug.Log( "authenticationSucceededEvent: " + param );
		// Only the success handler is removed here; the failure handler stays subscribed until
		// OnDestroy or until the next attempt removes and re-adds it.
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		
		StartCoroutine(GetMyImage());
	}

	void authenticationFailedEvent( string error )
	{
		GameConstants.autoSignIn = false;
		Debug.Log( "authenticationFailedEvent: " + error );
		
		//check if update is needed
		if(error.Contains("SERVICE_VERSION_UPDATE_REQUIRED"))
		{
			// The update popup appears only when the failure message contains
			// SERVICE_VERSION_UPDATE_REQUIRED, while the continue button is enabled on every
			// failure.
			UpdateGPGSPopup.gameObject.SetActive(true);
			FlurryHelper.logEvent("Play Services Pop up shown");
		}

		GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
		tapContinue.gameObject.SetActive(true);
	}

	void userSignedOutEvent()
	{
		GameConstants.autoSignIn = false;
		Debug.Log( "userSignedOutEvent" );
		gSigninSprite.gameObject.SetActive(true);
		gSignOutSprite.gameObject.SetActive(false);
		FlurryHelper.logEvent("Google Sign Out - Gameplay");
	}

	IEnumerator GetMyImage()
	{
		// Needs a signed-in player; the player id is then used to fetch a profile JSON whose
		// entry, gphoto$thumbnail, $t value is taken as the thumbnail link.
		GPGPlayerInfo playerInfo = PlayGameServices.getLocalPlayerInfo();
		Prime31.Utils.logObject(playerInfo);
		GameConstants.MyPlayerID = playerInfo.playerId;
		GameConstants.myName = playerInfo.name;
		Debug.Log("MyPlayerID: " + GameConstants.MyPlayerID);
		WWW req = new WWW("http://picasaweb.google.com/data/entry/api/user/" + GameConstants.MyPlayerID  + "?alt=json");
		yield return req;
		Debug.Log("JSON: " + req.text);
		// On a request error nothing else happens here, so the continue button and sprites stay as
		// they were and no data is sent.
		if(req.error ==null)
		{
			Hashtable reqData = (Hashtable)MiniJSONModified.jsonDecode(req.text);
			Hashtable entryData = reqData["entry"] as Hashtable;
			Hashtable result = entryData["gphoto$thumbnail"] as Hashtable;
			
			GameConstants.MyProfileImg = new WWW(result["$t"].ToString());
			GameConstants.myProfileImgLink = result["$t"].ToString();
			Debug.Log("LINK: " + GameConstants.myProfileImgLink);
			// Waits for the image download, so MyProfileImg.texture is ready by the time the
			// continue button lets the player move on.
			yield return GameConstants.MyProfileImg;
			tapContinue.gameObject.SetActive(true);
			gSigninSprite.gameObject.SetActive(false);
			gSignOutSprite.gameObject.SetActive(true);
			sendEmail.SendMyData();
		}
	}

	IEnumerator FetchInterstitFreq()
	{
		WWW req = new WWW(GameConstants.Inters_Freq_Link);
		yield return req;
		if(req.error ==null)
		{
			Hashtable reqData = (Hashtable)MiniJSONModified.jsonDecode(req.text);
			Hashtable result = reqData["result"] as Hashtable;
			// extras and prizes are read only when result exists; missing keys give null and leave
			// the defaults below in place.
			Hashtable extras = result != null ? result["extras"] as Hashtable : null;
			Hashtable prizes = result != null ? result["prizes"] as Hashtable : null;
			
			if(result != null)
			{
				// TryParse overwrites newFreq even when it fails, so the value is applied only
				// when isInt is true; for example " 5 " trims to 5 and is stored.
				int newFreq = GameConstants.intersFrequency;
				if(result["interstitial_freq "] != null)
				{
					bool isInt = Int32.TryParse(result["interstitial_freq "].ToString().Trim(), out newFreq);
					if(isInt)
					{
						GameConstants.intersFrequency = newFreq;
						Debug.Log("New Freq is " + GameConstants.intersFrequency);
					}
				}

				// Prizes count as active only when prize_popup is a non-empty string; any other
				// result clears the flag.
				if(prizes != null && !string.IsNullOrEmpty(prizes["prize_popup"] as string)) {
					GameConstants.prizesActive = true;
					Debug.Log("bPrizesActive" + GameConstants.prizesActive);
				}else{
					GameConstants.prizesActive = false;
					Debug.Log("bPrizesActive" + GameConstants.prizesActive);
				}
			}

			//PracticeModeCoins
			GameConstants.PracticeModeCoinMultiplier = GameConstants.DEFAULT_PRACTICE_MODE_COIN_MULTIPLIER;
			// The multiplier is reset to its default first, so a missing or non-numeric
			// practice_coins leaves the default rather than a value from an earlier fetch.
			if(extras != null) {
				Debug.Log("PracticeModeCoins: " + extras["practice_coins"]);
				int newMultiplier = GameConstants.PracticeModeCoinMultiplier;
				Debug.Log("NewMultiplier stored: " + newMultiplier);

				if(extras["practice_coins"] != null) {
					bool isInt = Int32.TryParse(extras["practice_coins"].ToString().Trim(), out newMultiplier);
					Debug.Log("Practise" + isInt);
					
					if(isInt)
					{
						GameConstants.PracticeModeCoinMultiplier = newMultiplier;
						Debug.Log("New Coins Multiplier is " + GameConstants.PracticeModeCoinMultiplier);
					}
				}
			}
			//end PracticeModeCoins

			////BotRematchFrequency
			GameConstants.BotRematchFrequency = GameConstants.DEFAULT_BOT_REMATCH_FREQUENCY;
			// rematch_freq follows the same reset-then-parse rule as practice_coins.
			if(extras != null) {
				Debug.Log("BotRematchFreq: " + extras["rematch_freq"]);
				int newRematchFreq = GameConstants.BotRematchFrequency;
				Debug.Log("BotRematchFreq  stored: " + newRematchFreq);
				
				if(extras["rematch_freq"] != null) {
					bool isInt = Int32.TryParse(extras["rematch_freq"].ToString().Trim(), out newRematchFreq);
					Debug.Log("Rematch" + isInt);
					
					if(isInt)
					{
						GameConstants.BotRematchFrequency = newRematchFreq;
						Debug.Log("New Bot Rematch Freq is " + GameConstants.BotRematchFrequency);
					}
				}
			}
			//end BotRematchFrequency
		}
		// Runs whether or not the fetch succeeded; after a failed request, prizesActive keeps its
		// previous value and decides whether sign-in starts.
		prizeSignIn.ActivatePrizes();
		if(!GameConstants.prizesActive)
			AutoAuthenticate();
	}

	// Update is called once per frame
	void Update () {
		MoPubHelper.hideBanner();
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// The Android back key arrives as Escape; it stores 0 under PnsUrl and shows the exit
			// popup.
			PlayerPrefs.SetInt("PnsUrl", 0);
			FlurryHelper.logEvent("Show Exit Form");
			ExitPopUp.gameObject.SetActive(true);
		}

		if(bShowSignin)
		{
			if(GameServicesHelper.isAuthenticated())
			{
				gSignOutSprite.gameObject.SetActive(true);
			} 
			bShowSignin = false;
		}
	}

	public void exitGame()
	{
		ExitPopUp.gameObject.SetActive(false);
		Application.Quit();
	}

	public void DontexitGame()
	{
		ExitPopUp.gameObject.SetActive(false);
	}

	public void CloseNetPopUp()
	{
		NoNetPopUp.SetActive(false);
	}

	void profilePhotoLoaded( string path )
	{
		Debug.Log( "profilePhotoLoadedEvent: " + path );
	}

	/// <summary>
	/// After a failure MyProfileImg is null, so any reader of its texture must check for null.
	/// </summary>
	void profilePhotoFailed( string error )
	{
		Debug.Log( "profilePhotoFailedEvent: " + error );
		GameConstants.MyProfileImg = null;
	}

	/// <summary>
	/// Works like the end of GetMyImage: the link is stored and the continue button appears only
	/// after the download finishes, but the sign-in sprites are left untouched.
	/// </summary>
	IEnumerator GetGCImage(string path)
	{
		Debug.Log("Load Game Center image : " + path);
		GameConstants.MyProfileImg = new WWW(path);
		GameConstants.myProfileImgLink = path;
		yield return GameConstants.MyProfileImg;
		tapContinue.gameObject.SetActive(true);
	}

	public void UpdateGPGSNow()
	{
		FlurryHelper.logEvent("Play Services update requested");
		UpdateGPGSPopup.SetActive(false);
		// Opens the Play Store page for Google Play services, then quits the app.
		Application.OpenURL("market://details?id=com.google.android.gms");
		Application.Quit();
	}

	void ReportScores()
	{
	}
}
