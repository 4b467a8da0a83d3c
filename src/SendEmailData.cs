/*
 * Posts the signed-in player's registration to a server as a form. SendMyData sends a register
 * request with the player id, name, push registration id and the device emails, and keeps the
 * emails in GameConstants.MyEmailID. SendMyDataForNewRegId resends with update_pns and that stored
 * value, so it relies on SendMyData having run first. Both hand the request to StartUpdating.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Prime31;

public class SendEmailData : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

   public void SendMyData()
    {
        WWWForm form = new WWWForm();
        form.AddField("contestMode", "register");
        form.AddField("game_id", "cb_multiplr_android");
        form.AddField("googleId", GameConstants.MyPlayerID);
        form.AddField("googleName", GameConstants.myName);
        form.AddField("registration_id", GameConstants.PNSRegistrationID);
        form.AddField("emailAddress", OSHookBridge.getEmails());
        form.AddField("osv", "android");
        form.AddField("v", "1.8");

        // Stored for SendMyDataForNewRegId, which does not read the emails again.
        GameConstants.MyEmailID = OSHookBridge.getEmails();

        WWW www = new WWW("https://s02.pelbero.com/submit", form);

        StartCoroutine(StartUpdating(www));
    }

    public void SendMyDataForNewRegId()
    {
        WWWForm form = new WWWForm();
        form.AddField("contestMode", "update_pns");
        form.AddField("game_id", "cb_multiplr_android");
        form.AddField("googleId", GameConstants.MyPlayerID);
        form.AddField("googleName", GameConstants.myName);
        form.AddField("registration_id", GameConstants.PNSRegistrationID);
        form.AddField("emailAddress", GameConstants.MyEmailID );
        form.AddField("osv", "android");
        form.AddField("v", "1.8");
        WWW www = new WWW("https://s02.pelbero.com/submit", form);

        StartCoroutine(StartUpdating(www));
    }

    /// <summary>
    /// Only a request that completes without error sets EmailDataSent; a failure is logged and not
    /// retried.
    /// </summary>
    IEnumerator StartUpdating(WWW www)
    {
        // Wait for download to complete
        yield return www;

        if (www.error == null)
        {
           GameConstants.EmailDataSent = true;
           Debug.Log("WWW OK! " + www.text);
        }
        else
        {
            Debug.Log("WWW Error! " + www.error);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
