/*
 * Handles free coin offers in the store. FreeCoins and a successful OnV4VCResult grant 100 coins,
 * schedule a notification, swap the video button for a timer and save the current time fields in
 * PlayerPrefs. Start later reads those keys to decide whether the free coins are available again.
 * RateForCoins pays 100 coins once for opening the rating page, and RemoveAds starts a purchase
 * while RemoveAds is 0.
 */
using System;
using UnityEngine;
using Prime31;

public class StoreFreeScript : MonoBehaviour
{
    public UIButton Btn_RateUs;
    public UIButton Btn_Video;
    public UILabel  Timer;
    public GameObject Spt_Timer;

	// Use this for initialization
    void OnEnable()
	{
	}
	
    void Start()
    {
        // Only the hour, day, month and year are compared; the saved minute and seconds are never
        // read. Keys never saved read as 0, so on first run the first or the day branch makes the
        // coins available.
        int TempHour = System.DateTime.Now.Hour - PlayerPrefs.GetInt("CurrentHour");
        Debug.Log("Current Hour: " + PlayerPrefs.GetInt("CurrentHour") + " TemP: " + TempHour + " NowHour: " + System.DateTime.Now.Hour);

        // If saved at hour 9, now 13 gives 4 and the coins are available again. Saved at 22 and
        // now 1 the next day gives -21, so the day check decides. Saved on the 31st and now the
        // 1st gives 1 > 31 false, so the month check decides; December to January falls through to
        // the year check.
        if (TempHour >= 4)
        {
            Btn_Video.enabled = true;
			GameConstants.FreeCoinsAvailable = true;
            UpdateShopNotification.CallUpdate();

            Spt_Timer.gameObject.SetActive(false);
            PlayerPrefsX.SetBool("VideoTimer", false);
            Debug.Log("Entering Temp>=4");
        }
        else if (System.DateTime.Now.Day > PlayerPrefs.GetInt("CurrentDay"))
        {
			GameConstants.FreeCoinsAvailable = true;
            UpdateShopNotification.CallUpdate();

			Btn_Video.enabled = true;
            Spt_Timer.gameObject.SetActive(false);
            PlayerPrefsX.SetBool("VideoTimer", false);
            Debug.Log("Entering Day");
        }
        else if (System.DateTime.Now.Month > PlayerPrefs.GetInt("CurrentMonth"))
        {
			GameConstants.FreeCoinsAvailable = true;
            UpdateShopNotification.CallUpdate();

			Btn_Video.enabled = true;
            Spt_Timer.gameObject.SetActive(false);
            PlayerPrefsX.SetBool("VideoTimer", false);
            Debug.Log("Entering Month");
        }
        else if (System.DateTime.Now.Year > PlayerPrefs.GetInt("CurrentYear"))
        {
			GameConstants.FreeCoinsAvailable = true;
            UpdateShopNotification.CallUpdate();

			Btn_Video.enabled = true;
            Spt_Timer.gameObject.SetActive(false);
            PlayerPrefsX.SetBool("VideoTimer", false);
            Debug.Log("Entering Year");
        }
        else
        {
			// Otherwise the video button is hidden and the timer shown, and VideoTimer records
			// that state.
			GameConstants.FreeCoinsAvailable = false;
			
            Spt_Timer.gameObject.SetActive(true);
            Btn_Video.gameObject.SetActive(false);
            Timer.gameObject.SetActive(true);

            PlayerPrefsX.SetBool("VideoTimer", true);
            Debug.Log("Entering Disabled");
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void RateForCoins()
    {

        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            // hasRatedGame goes from 0 to 1 here, so the reward is paid once; later taps do
            // nothing.
            if (GameConstants.hasRatedGame == 0)
            {
                Application.OpenURL(GameConstants.RateUsURL);
                GameConstants.hasRatedGame = 1;
                // CoinsAdded runs before UpdateCoins so the label shows the new MyCoins total.
                GameCurrency.CoinsAdded(100);
                UpdateCoins.CallUpdate(GameConstants.MyCoins);
                Btn_RateUs.enabled = false;
                FlurryHelper.logEvent("Get 100 Free Coins - Rate");
            }
        }
        else
        {
            GameConstants.NoNetworkAvailable();
        }

    }

    public void WatchFreeVideo()
    {

    }

	public void FreeCoins()
	{
        GameCurrency.CoinsAdded(100);
        UpdateCoins.CallUpdate(GameConstants.MyCoins);
        FlurryHelper.logEvent("Get 100 Free Coins - Collect");
        EtceteraAndroid.scheduleNotification(14400, "Cricket Battles", "Your FREE COINS are ready!","Your FREE COINS are ready!", "No extra data", "small_icon", "large_icon", -1);

        Btn_Video.gameObject.SetActive(false);
        Spt_Timer.gameObject.SetActive(true);
        Timer.gameObject.SetActive(true);
		
		GameConstants.FreeCoinsAvailable = false;
        UpdateShopNotification.CallUpdate();

        // Start compares against these values on the next store visit.
        PlayerPrefs.SetInt("CurrentHour", System.DateTime.Now.Hour);
        PlayerPrefs.SetInt("CurrentMinute", System.DateTime.Now.Minute);
        PlayerPrefs.SetInt("CurrentSeconds", System.DateTime.Now.Second);
        PlayerPrefs.SetInt("CurrentDay", System.DateTime.Now.Day);
        PlayerPrefs.SetInt("CurrentMonth", System.DateTime.Now.Month);
        PlayerPrefs.SetInt("CurrentYear", System.DateTime.Now.Year);
        Debug.Log("Free Coins successful");

        PlayerPrefsX.SetBool("VideoTimer", true);
	}

	public void RemoveAds()
	{
		if (GameConstants.RemoveAds ==0)
		{
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                Debug.Log("Purchase Remove Ads");
                StoreHelper.BuyProduct("com.ralnovan.cricketbattles.rm", this.gameObject);
                FlurryHelper.logEvent("Remove Ads");
            }
            else
            {
                GameConstants.NoNetworkAvailable();
            }
		}
	}

    /// <summary>
    /// On success it does the same grant, notification, timer swap and time save as FreeCoins; a
    /// failed view only logs a warning.
    /// </summary>
    void OnV4VCResult(bool success, string name, int amount)
    {
        if (success)
        {
            Debug.Log("V4VC SUCCESS: name = " + name + ", amount = " + amount);
            GameCurrency.CoinsAdded(100);
            UpdateCoins.CallUpdate(GameConstants.MyCoins);
            FlurryHelper.logEvent("Get 100 Free Coins - View a Video");
            EtceteraAndroid.scheduleNotification(14400, "Cricket Battles", "Your FREE COINS are ready!", "Your FREE COINS are ready!", "No extra data", "small_icon", "large_icon", -1);

            Btn_Video.gameObject.SetActive(false);
            Spt_Timer.gameObject.SetActive(true);
            Timer.gameObject.SetActive(true);
            PlayerPrefs.SetInt("CurrentHour", System.DateTime.Now.Hour);
            PlayerPrefs.SetInt("CurrentMinute", System.DateTime.Now.Minute);
            PlayerPrefs.SetInt("CurrentSeconds", System.DateTime.Now.Second);
            PlayerPrefs.SetInt("CurrentDay", System.DateTime.Now.Day);
            PlayerPrefs.SetInt("CurrentMonth", System.DateTime.Now.Month);
            PlayerPrefs.SetInt("CurrentYear", System.DateTime.Now.Year);

            Debug.Log("Entering Video sucess");
            PlayerPrefsX.SetBool("VideoTimer", true);
        }
        else
        {
            Debug.LogWarning("V4VC FAILED!");
        }
    }
}
