/*
 * Registers the device with Google Cloud Messaging and handles push notifications while surviving
 * scene loads. On registration it stores the ID in GameConstants, asks SendEmailData to resend
 * data when a known ID changed, and posts the ID to the push server. A notification opens its URL
 * only while GameConstants.isURLOpened is false. When its URL contains WINPRIZE, it arms a local
 * notification that is scheduled the next time the app loses focus.
 */
using UnityEngine;
using System.Collections;
using System.Text;

public class PNS : MonoBehaviour
{
	
	private const string host = "androidpns.example/android_devices/add";
	private const string pnsID = "32";
	private const string pnsEnvironment = "production";
	private const string pnsAppVersion = "1.8";
	private string regURL;
	public SendEmailData sendEmail;
	public GameObject badgeObject;
	public UILabel badgeID;
	private string message = string.Empty;
	/// <summary>
	/// Static, so the flag lives independently of this instance; OnApplicationFocus consumes and
	/// clears it.
	/// </summary>
	private static bool sendPrizeLocalNotif = false;
	
	void Start()
	{
		DontDestroyOnLoad (this);
		
		GoogleCloudMessagingManager.notificationReceivedEvent += onNotificationReceived;
		GoogleCloudMessagingManager.registrationSucceededEvent += onRegistrationReceived;
		GoogleCloudMessaging.checkForNotifications ();
		GoogleCloudMessaging.register ("YOUR_GCM_SENDER_ID");
		
	}
	
	void OnDestroy()
	{
		GoogleCloudMessagingManager.notificationReceivedEvent -= onNotificationReceived;
		GoogleCloudMessagingManager.registrationSucceededEvent -= onRegistrationReceived;
	}
	
	void OnApplicationFocus(bool focus)
	{
		if(!focus) {
			// The local notification uses the latest received message for both title text and
			// body.
			if(sendPrizeLocalNotif) {
				Debug.Log("Local Notif Shot");
				sendPrizeLocalNotif = false;
				Prime31.EtceteraAndroid.scheduleNotification(2, "Cricket Battles", message, message, "No extra data", "small_icon", "large_icon", -1);
			}
			// Removing before adding keeps exactly one subscription per handler however often
			// focus is lost.
			GoogleCloudMessagingManager.notificationReceivedEvent -= onNotificationReceived;
			GoogleCloudMessagingManager.registrationSucceededEvent -= onRegistrationReceived;
			GoogleCloudMessagingManager.notificationReceivedEvent += onNotificationReceived;
			GoogleCloudMessagingManager.registrationSucceededEvent += onRegistrationReceived;
			GoogleCloudMessaging.checkForNotifications ();
			Debug.Log("On App Focus PNS");
		}
	}
	
	private void onNotificationReceived( System.Collections.Generic.Dictionary<string,object> jsonDict )
	{
		Debug.Log( "JSONDict: " + jsonDict );
		// Expects badge, message and open_url keys; a missing key throws before anything below
		// runs.
		int badge = int.Parse(jsonDict["badge"].ToString());
		message = jsonDict["message"].ToString();
		string open_url = jsonDict["open_url"].ToString();
		if(open_url.Contains("WINPRIZE")) {
			sendPrizeLocalNotif = true;
			Debug.Log("Local Notif Turned On");
		}
		Debug.Log("Badge: "+badge+" URL: "+open_url);
		if(!string.IsNullOrEmpty(open_url) && !GameConstants.isURLOpened)
		{
			GameConstants.isURLOpened = true;
			Application.OpenURL(open_url);
		}
		showBadge(badge);
			
    }
	
	private void onRegistrationReceived (string regID)
	{
		// Every branch stores the new ID; SendMyDataForNewRegId runs only when a previous
		// non-empty ID differs from it.
		if(GameConstants.PNSRegistrationID != string.Empty)
		{
			if(regID != GameConstants.PNSRegistrationID)
			{
				GameConstants.PNSRegistrationID = regID;
				sendEmail.SendMyDataForNewRegId();
			}
			else
			{
				GameConstants.PNSRegistrationID = regID;
			}
		}
		else
		{
			GameConstants.PNSRegistrationID = regID;
		}
		StringBuilder request = new StringBuilder();
		// Builds a query such as ?registration_id=<escaped
		// id>&app_id=32&app_version=1.8&apns_env=production.
		request.AppendFormat("?registration_id={0}", WWW.EscapeURL(regID));
		request.AppendFormat("&app_id={0}", WWW.EscapeURL(pnsID));
		request.AppendFormat("&app_version={0}", WWW.EscapeURL(pnsAppVersion));
		request.AppendFormat("&apns_env={0}", WWW.EscapeURL(pnsEnvironment));
		regURL = request.ToString ();
		StartCoroutine("RegDeviceForPush");
	}
	
	private IEnumerator RegDeviceForPush()
	{
		// The query goes both in the URL and as the body; supplying a body makes WWW send a POST.
		var w = new WWW("http://" + host + regURL, System.Text.Encoding.UTF8.GetBytes(regURL));
		yield return w;
	}
	
	private void showBadge (int badge) {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
