using UnityEngine;

/// <summary>
/// Creates the banner once per run and shows an interstitial after every intersFrequency game
/// ends, unless ads were removed.
/// </summary>
public static class AdMaker
{
	public static bool bCallCreateBanner = false;
	static int gameEnds;

	public static void CreateBanner()
	{
		MoPubHelper.createBanner(DeviceSize.isPhone() ? GameConstants.MOPUB_ANDROID_PHONE_BANNER_ID : GameConstants.MOPUB_ANDROID_TAB_BANNER_ID);
	}

	public static void InterstitialEventOccured()
	{
		gameEnds++;
		if(gameEnds < GameConstants.intersFrequency)
		{
			return;
		}
		gameEnds = 0;
		if(GameConstants.RemoveAds == 0)
		{
			string adUnit = DeviceSize.isPhone() ? GameConstants.MOPUB_ANDROID_PHONE_INTER_ID : GameConstants.MOPUB_ANDROID_TAB_INTER_ID;
			MoPubHelper.requestInterstitial(adUnit, null);
			MoPubHelper.showInterstitial(adUnit);
		}
	}
}
