/*
 * Thin static wrappers that forward banner and interstitial calls to MoPubAndroid, always placing
 * the banner at top centre.
 */
using System;

public class MoPubHelper
{
	public MoPubHelper ()
	{
	}

	public static void createBanner(string mopubID)
	{
		MoPubAndroid.createBanner(mopubID,MoPubAdPlacement.TopCenter);
	}
	
	public static void hideBanner()
	{
		MoPubAndroid.hideBanner(true);
	}
	/// <summary>
	/// Showing calls hideBanner with false, so hiding and showing share one native toggle.
	/// </summary>
	public static void showBanner()
	{
		MoPubAndroid.hideBanner(false);
	}

	public static void BannerDestroy()
	{
		MoPubAndroid.destroyBanner();
	}
	
	public static void requestInterstitial(string adUnitId, Action oninterstitialloaded)
	{
		MoPubAndroid.requestInterstitalAd(adUnitId);
	}
	public static void showInterstitial(string adUnitId="")
	{
		MoPubAndroid.showInterstitalAd();
	}
	
	public static void interstitialDidDismiss()
	{
	}
	
	
}
