/*
 * Starts in-app billing and requests product details for seven product ids. The callback copies
 * each product's localized price string into a GameConstants field chosen by id, and into
 * dynamicPriceList in response order. It also records the currency of the first product and sets
 * StoreHelper.isProductListFetched, which becomes true only after a non-null list arrives.
 */
using UnityEngine;
using System.Collections.Generic;

public class InitIAB_Combo : MonoBehaviour {

	public static string dynamicCurrency;
	public static List<string> dynamicPriceList = new List<string>();

	// Use this for initialization
	void Start () {
		// Setting Capacity only preallocates; the list still starts empty, and its indices follow
		// the response order, not the sku order.
		dynamicPriceList.Capacity = 7;

		IAP.init("YOUR_GOOGLE_PLAY_LICENSE_KEY");

		QueryProducts();
	}

	public static void QueryProducts()
	{
		string[] skus = new string[] {
			"com.ralnovan.cb.10000coins", 
			"com.ralnovan.cb.30000coins", 
			"com.ralnovan.cb.50000coins", 
			"com.ralnovan.cb.5spins", 
			"com.ralnovan.cb.12spins", 
			"com.ralnovan.cb.30spins", 
			"com.ralnovan.cricketbattles.rm" 
		};

		IAP.requestProductData(skus, skus, productList => {
			Prime31.Utils.logObject(productList);
			
			if (productList != null)
			{
				Debug.Log("Product list received. " + productList.Count + " Products found.");
				StoreHelper.isProductListFetched = true;

				if (productList.Count > 0)
				{
					// Every product is assumed to share the first product's currency code.
					dynamicCurrency = productList[0].currencyCode;
					GameConstants.DynamicCurrencyCode = dynamicCurrency;
				}

				// The list is cleared first, so a repeated QueryProducts call replaces the prices
				// instead of appending; Insert at i on a list of length i acts as Add.
				dynamicPriceList.Clear();
				for(int i = 0; i < productList.Count; i++)
				{
					dynamicPriceList.Insert(i, productList[i].price);
								
					if(productList[i].productId == "com.ralnovan.cb.10000coins"){
						GameConstants.DynamicPrice_10000Coins = productList[i].price;
					}else if(productList[i].productId == "com.ralnovan.cb.30000coins"){
						GameConstants.DynamicPrice_30000Coins = productList[i].price;
					}else if(productList[i].productId == "com.ralnovan.cb.50000coins"){
						GameConstants.DynamicPrice_50000Coins = productList[i].price;
					}else if(productList[i].productId == "com.ralnovan.cricketbattles.rm"){
						GameConstants.DynamicPrice_RM = productList[i].price;
					}else if(productList[i].productId == "com.ralnovan.cb.5spins"){
						GameConstants.DynamicPrice_5Spins = productList[i].price;
					}else if(productList[i].productId == "com.ralnovan.cb.12spins"){
						GameConstants.DynamicPrice_12Spins = productList[i].price;
					}else if(productList[i].productId == "com.ralnovan.cb.30spins"){
						GameConstants.DynamicPrice_30Spins = productList[i].price;
					}		

					Debug.Log(GameConstants.DynamicCurrencyCode + " " + dynamicPriceList[i] + " " + productList[i].productId + " " + productList[i].price);
				}
			}
			else
			{
				// A null list marks the store as not fetched and leaves the earlier prices in
				// place.
				Debug.Log("Product list is null");
				StoreHelper.isProductListFetched = false;
			}
		});
	}


	// Update is called once per frame
	void Update () {
	
	}	
}
