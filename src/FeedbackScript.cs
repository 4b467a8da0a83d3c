/*
 * Feedback panel that posts the typed feedback and email as a form with a fixed game id, clears
 * the inputs at once, logs an analytics event and waits for the response. Only a response with no
 * error resets the form state and shows the received popup, while errors are just logged. Later
 * and Back close the panel and restore the previous back id.
 */
using UnityEngine;
using System.Collections;


public class FeedbackScript : MonoBehaviour {
	public UIInput feedbackText;
	public UIInput emailText;
	public UIButton submitButton;
	public GameObject feedbackParent;
	public UILabel inputText;
	public UILabel emailInputText;
	public UILabel coinsText;
	public GameObject feedbackRecievedPopup;
	private string uploadURL = "http://feedback.example/feedback/submit";

	// Use this for initialization
	void Start () {
		submitButton.enabled = false;

		// Pads the coin count to six digits, so 42 shows as "000042".
		coinsText.text = string.Format( "{0:000000}" , GameConstants.MyCoins);
	}


	public void Feedback()
	{
		// With no network, the request is not sent and the shared no-network handler runs instead.
		if ( Application.internetReachability != NetworkReachability.NotReachable ) {
			SendFeedback (emailInputText.text, inputText.text, "cb_multiplr_android");
		}
		
		else {
			GameConstants.NoNetworkAvailable ();	
		}
	}



	// Update is called once per frame
	void Update () {

		// Submit's collider stays off while the text is empty or still the placeholder prompt, so
		// taps on it are ignored.
		if(inputText.text == string.Empty || inputText.text == "Please give us your feedback to make this game better.")
			submitButton.collider.enabled = false;
		else
			submitButton.collider.enabled = true;
	}
	public void SendFeedback(string emailID, string feedback, string gameID)
	{
		WWWForm form = new WWWForm();
		form.AddField("game_id", gameID);
		form.AddField("feedback", feedback);
		form.AddField("email_id", emailID);
		WWW www = new WWW(uploadURL, form);

		inputText.text = string.Empty;
		emailInputText.text = string.Empty;

		FlurryHelper.logEvent("Feedback - Submit");
		
		StartCoroutine(StartUpdating(www));
	}

	public void Later()
	{
		GameConstants.isFeedbackOpen = false;

		FlurryHelper.logEvent("Feedback - Later");

		GameConstants.backID = GameConstants.backIDPrevious;
		 
		gameObject.SetActive(false);
	  
	}

	public void Back()
	{
		GameConstants.isFeedbackOpen = false;
		GameConstants.backID = GameConstants.backIDPrevious;
		gameObject.SetActive(false);

	}
	
	private void SubmittedFeedback()
	{
		feedbackText.value = string.Empty;
		emailText.value = string.Empty;
		
		GameConstants.isFeedbackOpen = false;
		GameConstants.backID = GameConstants.backIDPrevious;

		feedbackRecievedPopup.SetActive(true);
	}

	public void HideFeedback()
	{
		 feedbackRecievedPopup.SetActive(false);
		 gameObject.SetActive(false);
	}

	IEnumerator StartUpdating (WWW www)
	{
		yield return www;
		if ( www.error == null ) {
			Debug.Log ( "WWW OK! " + www.text );
			
			SubmittedFeedback();
			
		} else {
			Debug.Log ( "WWW Error! " + www.error );
		}
	}
}
