/*
 * Fetches JSON describing an in-game promo from a configured link, downloads its image, and
 * exposes the image, campaign and click URL through static fields. The object persists across
 * scenes; after a scene loads it refetches only once yoyoCounter reaches intersFrequency minus
 * one.
 */
using UnityEngine;
using System.Collections;

public class YoyoImageCache : MonoBehaviour
{
	public static WWW wwwUrl;
	/// <summary>
	/// Becomes true once the image download finishes, and is cleared during a refetch, so wwwUrl
	/// should be read only when this is true.
	/// </summary>
	public static bool bUrlLoad;
	public static string clickURL;
	public static string campaign;
	public static int yoyoCounter;
	private string url=GameConstants.Inters_Freq_Link;

	void Awake(){
		DontDestroyOnLoad (gameObject);
		bUrlLoad = false;
	}

	IEnumerator Start ()
	{
		
		WWW req = new WWW (url);
		yield return req;
		if (req.error == null) {
			Hashtable reqData = (Hashtable)MiniJSONModified.jsonDecode(req.text);
			var result = reqData["result"] as Hashtable;
			var promo = result["ingame_promo"] as Hashtable;
			wwwUrl = new WWW (promo ["image_url"].ToString ());
			campaign = promo ["campaign"].ToString ();
			print (campaign);
			clickURL = promo ["click_url"].ToString ();
			yield return wwwUrl;
			bUrlLoad = true;
		}
	}


	IEnumerator OnLevelWasLoaded (int level){
		Debug.Log("YoyoCounter: " + yoyoCounter);
		// For example, with intersFrequency 3, a refetch starts once the counter reaches 2.
		if (yoyoCounter >= GameConstants.intersFrequency-1) {
			WWW req = new WWW (url);
			yield return req;
			if (req.error == null) {
				Hashtable reqData = (Hashtable)MiniJSONModified.jsonDecode (req.text);
				var result = reqData ["result"] as Hashtable;
				var promo = result ["ingame_promo"] as Hashtable;
				bUrlLoad = false;
				wwwUrl = new WWW (promo ["image_url"].ToString ());
				campaign = promo ["campaign"].ToString ();
				print (campaign);
				clickURL = promo ["click_url"].ToString ();
				yield return wwwUrl;
				bUrlLoad = true;
				Debug.Log("Inside OnLevelLoad-Yoyo");
			}
			// The counter resets here even when the request failed.
			yoyoCounter = 0;
		}

	}
}
