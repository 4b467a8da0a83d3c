/*
 * Starts in-app billing and, once billing reports as supported, queries the owned purchases for a
 * fixed list of product ids. GameConstants.RemoveAds is set to 1 when the ad-removal product is
 * among those purchases. Each handler unsubscribes both events of its pair, so every callback runs
 * at most once per Start.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class InitIAB : MonoBehaviour {

	// Use this for initialization
	void Start () {
		IAP.init("YOUR_GOOGLE_PLAY_LICENSE_KEY");
		GoogleIABManager.billingNotSupportedEvent += HandlebillingNotSupportedEvent;
		GoogleIABManager.billingSupportedEvent += HandlebillingSupportedEvent;
	}

	private void HandlebillingSupportedEvent()
	{
		GoogleIABManager.billingNotSupportedEvent -= HandlebillingNotSupportedEvent;
		GoogleIABManager.billingSupportedEvent -= HandlebillingSupportedEvent;
		
		string[] skus = {
			"com.ralnovan.cb.10000coins", 
			"com.ralnovan.cb.30000coins", 
			"com.ralnovan.cb.50000coins", 
			"com.ralnovan.cb.5spins", 
			"com.ralnovan.cb.12spins", 
			"com.ralnovan.cb.30spins", 
			"com.ralnovan.cricketbattles.rm" 
		};
		GoogleIAB.queryInventory(skus);
		
		// The success and failure handlers each remove both subscriptions, so listening stops
		// after whichever fires first.
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
	}

	private void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );

		// This loop only ever sets RemoveAds; an inventory without the ad-removal purchase leaves
		// its earlier value unchanged, and a repeated entry just sets it again.
		for (int i = 0; i < purchases.Count; i++) {
			if(purchases.ElementAt(i).productId == "com.ralnovan.cricketbattles.rm") 
				GameConstants.RemoveAds = 1;
		}
	}


	private void queryInventoryFailedEvent( string error )
	{
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		
		Debug.Log("queryInventoryFailedEvent: " + error);
	}



	/// <summary>
	/// When billing is unsupported nothing is queried; the handler only drops both billing
	/// subscriptions.
	/// </summary>
	private void HandlebillingNotSupportedEvent( string obj )
	{
		GoogleIABManager.billingNotSupportedEvent -= HandlebillingNotSupportedEvent;
		GoogleIABManager.billingSupportedEvent -= HandlebillingSupportedEvent;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
