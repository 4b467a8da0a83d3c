/*
 * Shows a prize sign-in promotion and handles the PlayGameServices sign-in it offers.
 * ActivatePrizes starts FetchPopupDetails, which downloads a JSON config and then the popup image,
 * shown by ShowPopup. It also downloads a second image and reports its arrival in the static
 * bYoyoImagehasLoaded flag for PrizesYoyo. GPlusSignin attaches the two authentication handlers
 * before calling authenticate. On success GetMyImage stores the player's id, name and profile
 * image in GameConstants, registers them through SendEmailData and swaps the sign-in sprites for
 * sign-out ones; on failure autoSignIn is set false and the sign-in controls show again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Prime31;

public class PrizesSignIn : MonoBehaviour
{
	public		GameObject popup;
	public		UITexture popupBG;
    public		GameObject UpdateGPGSPopup;
    public		UISprite gSigninSprite;
	public		UISprite gSignOutSprite;
    public		GameObject NoNetPopUp;
	public		UIButton tapContinue;
	/// <summary>
	/// Set true after the second prize image downloads and false when the config lists none; it
	/// keeps its value when the config request fails. It is static so PrizesYoyo.Start can read it
	/// without a reference.
	/// </summary>
	public static bool 	bYoyoImagehasLoaded;
	public		Intro introManager;
    public		SendEmailData sendEmail;

	// Use this for initialization
    void Start()
    {
    }

    public void ActivatePrizes()
    {
        // The log below prints on every call, even when no download starts.
        if (GameConstants.prizesActive && !PlayGameServices.isSignedIn())
            StartCoroutine(FetchPopupDetails());

        Debug.Log("Prizes START");

    }

    void OnEnable()
    {

    }

	/// <summary>
	/// Detaching here keeps GPGManager from calling into a destroyed component.
	/// </summary>
	void OnDestroy()
	{
		// remove all the event handlers
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent -= authenticationFailedEvent;

	}

    IEnumerator FetchPopupDetails()
    {
        WWW req = new WWW(GameConstants.Inters_Freq_Link);
        yield return req;

        if (req.error == null)
        {

            // Hashtable gives null for a missing key, so a response without result or prizes
            // throws on the next lookup and ends the coroutine.
            Hashtable reqData = (Hashtable)MiniJSONModified.jsonDecode(req.text);
            Hashtable result = reqData["result"] as Hashtable;
            Hashtable prizes = result["prizes"] as Hashtable;

            if (prizes["prize_popup"] != null)
            {
                WWW prizePop = new WWW(prizes["prize_popup"].ToString());
                yield return prizePop;
                GameConstants.prizesSignPopupLink = prizePop;
                Debug.Log("SignInPopup: " + prizes["prize_popup"].ToString());
                ShowPopup();
            }
             
            // This image is requested only after the popup is shown, so the flag turns true later
            // than the popup appears.
            if (prizes["prize_signin_yoyo"] != null)
            {
                WWW prizeYoyo = new WWW(prizes["prize_signin_yoyo"].ToString());
                yield return prizeYoyo;
                GameConstants.prizesSigninYoyo = prizeYoyo;
                Debug.Log("SignInYoyo: " + prizes["prize_signin_yoyo"].ToString());
                bYoyoImagehasLoaded = true;
            }
			else
			{
				bYoyoImagehasLoaded = false;
			}
        }
    }

    void ShowPopup()
    {
        // Reads the texture of the finished download that FetchPopupDetails stored.
        popupBG.material.mainTexture = GameConstants.prizesSignPopupLink.texture;
        if (!PlayGameServices.isSignedIn())
			popup.SetActive(true);
    }

    public void GPlusSignin()
    {
        // Offline, only the no-network popup shows; an already signed-in player just gets the
        // promotion closed.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (!PlayGameServices.isSignedIn())
            {
                // Handlers are attached once, however often it is tapped before a result arrives.
                GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
                GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
                GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
                GPGManager.authenticationFailedEvent += authenticationFailedEvent;

                PlayGameServices.authenticate();

                FlurryHelper.logEvent("Google Sign In - Promo Popup");
				
            }
            else
            {
                popup.gameObject.SetActive(false);
            }
        }
        else
        {
			NoNetPopUp.gameObject.SetActive(true);
			FlurryHelper.logEvent("No Internet Popup");

        }
    }

    public void Close()
    {
		FlurryHelper.logEvent("Google Sign In - Promo Popup - Cancel");
		
		if(!PlayGameServices.isSignedIn()){
			introManager.gSigninSprite.gameObject.SetActive(true);
		}

		popup.gameObject.SetActive(false);

    }

    /// <summary>
    /// Only the success handler is removed here; the failure handler stays attached until the next
    /// GPlusSignin tap or OnDestroy.
    /// </summary>
    void authenticationSucceededEvent(string param = null)
    {

        Debug.Log("authenticationSucceededEvent: " + param);
		GameConstants.autoSignIn = true;

        // remove the event handlers
        GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
        // start requests

        StartCoroutine(GetMyImage());
    }

    void authenticationFailedEvent(string error)
    {
		
		GameConstants.autoSignIn = false;


        Debug.Log("authenticationFailedEvent: " + error);

        // The update popup appears only for this marker; every failure restores the signed-out
        // controls below.
        if (error.Contains("SERVICE_VERSION_UPDATE_REQUIRED"))
        {
            UpdateGPGSPopup.gameObject.SetActive(true);
			FlurryHelper.logEvent("Play Services Pop up shown");
        }

        GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
		gSigninSprite.gameObject.SetActive(true);
		gSignOutSprite.gameObject.SetActive(false);
		
		introManager.gSigninSprite.gameObject.SetActive(true);
		tapContinue.gameObject.SetActive(true);
		
    }

    /// <summary>
    /// The thumbnail download is awaited, so SendMyData and the sprite swap run only after it
    /// finishes; a failed profile lookup changes nothing and the popup stays open.
    /// </summary>
    IEnumerator GetMyImage()
    {

        GPGPlayerInfo playerInfo = PlayGameServices.getLocalPlayerInfo();
        Utils.logObject(playerInfo);

        GameConstants.MyPlayerID = playerInfo.playerId;
        GameConstants.myName = playerInfo.name;

        Debug.Log("MyPlayerID: " + GameConstants.MyPlayerID);
        WWW req = new WWW("http://picasaweb.google.com/data/entry/api/user/" + GameConstants.MyPlayerID + "?alt=json");
        yield return req;
        Debug.Log("JSON: " + req.text);

        if (req.error == null)
        {
            Hashtable reqData = (Hashtable)MiniJSONModified.jsonDecode(req.text);
            Hashtable entryData = reqData["entry"] as Hashtable;
            Hashtable result = entryData["gphoto$thumbnail"] as Hashtable;
            GameConstants.MyProfileImg = new WWW(result["$t"].ToString());
            GameConstants.myProfileImgLink = result["$t"].ToString();
            Debug.Log("LINK: " + GameConstants.myProfileImgLink);
            yield return GameConstants.MyProfileImg;
			sendEmail.SendMyData();
            tapContinue.gameObject.SetActive(true);

			introManager.gSignOutSprite.gameObject.SetActive(true);
			gSigninSprite.gameObject.SetActive(false);
			gSignOutSprite.gameObject.SetActive(true);
			popup.gameObject.SetActive(false);
        }
   }

    // Update is called once per frame
    void Update()
    {
    }
}
