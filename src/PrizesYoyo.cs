/*
 * Shows a second sign-in promotion, the yoyo, when PrizesSignIn has downloaded its image and the
 * player is not signed in. Start applies that texture and starts the Yoyo_Prizes animation, while
 * PrizesSignin attaches the authentication handlers, calls authenticate and logs the gameplay
 * count. On success GetMyImage stores the player's id, name and profile image in GameConstants,
 * registers them through SendEmailData and hides the yoyo; on failure both handlers are removed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Prime31;

public class PrizesYoyo : MonoBehaviour
{
    public		GameObject yoyoMain;
    public		SendEmailData sendEmail;
    public		GameObject UpdateGPGSPopup;

    // Use this for initialization
    void Start()
    {
        // Start runs once, so an image that finishes downloading after this object starts is not
        // shown here. The texture goes on this object's own UITexture.
        if (PrizesSignIn.bYoyoImagehasLoaded && !PlayGameServices.isSignedIn())
        {
            GetComponent<UITexture>().material.mainTexture = GameConstants.prizesSigninYoyo.texture;
            StartCoroutine(YoyoBegin());

            yoyoMain.SetActive(true);
        }
        else
            yoyoMain.SetActive(false);
    }

    void OnEnable()
    {

    }

    void OnDestroy()
    {
        // remove all the event handlers
        GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
        GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
    }

    /// <summary>
    /// StartCoroutine returns at this wait, so yoyoMain.SetActive(true) in Start has already run
    /// when the animation plays.
    /// </summary>
    IEnumerator YoyoBegin()
    {
        yield return new WaitForSeconds(0.1f);
        yoyoMain.animation.Play("Yoyo_Prizes");
    }

	public void PrizesSignin(){
		// No network check here, unlike PrizesSignIn; a repeat tap attaches the handlers once.
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
        GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
        GPGManager.authenticationFailedEvent += authenticationFailedEvent;

        PlayGameServices.authenticate();

        Dictionary<string,string> submit = new Dictionary<string, string>();
        // The gameplay count is sent as a string parameter with the click event.
        submit.Add("No. of Gameplays",GameConstants.gameplaysBeforePrizeSignin.ToString());
        FlurryHelper.logEventWithParameters("Promo - Instant Prizes Clicked",submit);

    }
    void authenticationSucceededEvent(string param = null)
    {

        Debug.Log("authenticationSucceededEvent: " + param);
        GameConstants.autoSignIn = true;

        // remove the event handlers
        GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
        // start requests

        StartCoroutine(GetMyImage());
    }

    /// <summary>
    /// Removes both handlers, so a later attempt needs a new PrizesSignin tap.
    /// </summary>
    void authenticationFailedEvent(string obj)
    {

        GameConstants.autoSignIn = false;

        Debug.Log("authenticationFailedEvent: " + obj);

        if (obj.Contains("SERVICE_VERSION_UPDATE_REQUIRED"))
        {
            UpdateGPGSPopup.gameObject.SetActive(true);
            FlurryHelper.logEvent("Play Services Pop up shown");
        }

        GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
        GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
    }

    /// <summary>
    /// Does the same lookup as PrizesSignIn.GetMyImage, but on success it only registers the data
    /// and hides the yoyo; after a failed lookup the yoyo stays.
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

            yoyoMain.SetActive(false);
        }

    }
    

    // Update is called once per frame
    void Update()
    {
    }
}
