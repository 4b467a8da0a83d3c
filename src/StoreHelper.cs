/*
 * Starts in-app purchases through the Prime31 IAP wrapper and, once the store reports success,
 * grants the item by changing shared state in GameConstants and GameCurrency. BuyProduct checks
 * reachability, picks the consumable or non-consumable purchase call by comparing the id with the
 * remove-ads id, and sends each success to ProcessPurchase; failures are logged and shown in an
 * alert. The MonoBehaviour part only copies the remove-ads flag onto the store screen's label each
 * frame.
 */
using UnityEngine;
using Prime31;




public class StoreHelper : MonoBehaviour
{
	public const string ID_CONSUMABLE_PackOf10000Coins		= "com.ralnovan.cb.10000coins";
	public const string ID_CONSUMABLE_PackOf30000Coins		= "com.ralnovan.cb.30000coins";
	public const string ID_CONSUMABLE_PackOf50000Coins		= "com.ralnovan.cb.50000coins";
	public const string ID_CONSUMABLE_PackOf5Spins	  		= "com.ralnovan.cb.5spins";
	public const string ID_CONSUMABLE_PackOf12Spins	 		= "com.ralnovan.cb.12spins";
	public const string ID_CONSUMABLE_PackOf30Spins 		= "com.ralnovan.cb.30spins";
	public const string ID_NONCONSUMABLE_RemoveAds  		= "com.ralnovan.cricketbattles.rm";


	/// <summary>
	/// Taken from BuyProduct's goToNotify argument and replaced on every call, so it holds only the
	/// latest caller.
	/// </summary>
	public static GameObject callbackGO;
	/// <summary>
	/// Every BuyProduct call sets this back to false.
	/// </summary>
	public static bool isRestoring;
	/// <summary>
	/// StoreScreen.Awake reads this to decide whether products still need querying; nothing here
	/// sets it.
	/// </summary>
	public static bool isProductListFetched;
	public StoreScreen storeScreen;
	
	void Start ()
	{
	
	}
	/// <summary>
	/// Nothing is granted in this method itself; items are granted only inside the success
	/// callbacks, which call ProcessPurchase with the same id.
	/// </summary>
	public static void BuyProduct( string id,GameObject goToNotify=null )
	{
		isRestoring=false;
		
		callbackGO = goToNotify;
		
		Debug.Log("Before Internet");
		//Internet Connected
		
		
		if(Application.internetReachability!=NetworkReachability.NotReachable)
		{
		//Consumables

		if(id!=StoreHelper.ID_NONCONSUMABLE_RemoveAds)
			IAP.purchaseConsumableProduct( id, ( didSucceed, error ) =>
                                                       {
	  													  Debug.Log("purchasing product " + id + " result: " + didSucceed);
				
				                                      if( !didSucceed )
				                                      {
				
				                                      Debug.Log("purchase error: " + error);
				                                      EtceteraAndroid.showAlert("Error", "Could not connect to store this time. Please try again later.", "OK");
				
				                                      }
				                                      else{
				
				                                      ProcessPurchase(id);
				
				                                       }
      	                                              } );                   
		
		
		// This condition is the exact opposite of the one above, so exactly one purchase call is
		// made per BuyProduct.
		if(id==StoreHelper.ID_NONCONSUMABLE_RemoveAds)
		{

			IAP.purchaseNonconsumableProduct( id, ( didSucceed, error ) =>
			                                 {
				Debug.Log("purchasing product " + id + " result: " + didSucceed);
				
				if( !didSucceed )
				{
					
					Debug.Log("purchase error: " + error);
					EtceteraAndroid.showAlert("Error", "Could not connect to store this time. Please try again later.", "OK");
					
				}
				else{
					
					ProcessPurchase(id);
					
				}
			} );                   
		}
			
		
		
		
		}
		else
		{
			// With no network, neither store call is made and nothing is granted.
			GameConstants.NoNetworkAvailable();
		}
	}
	
	
	/// <summary>
	/// Unknown ids match no case and change nothing. Coin packs add through GameCurrency and then
	/// push the new GameConstants.MyCoins total to the UpdateCoins labels. Spin packs add straight
	/// to GameConstants.SpinCount, e.g. the 12-spin pack takes a count of 3 to 15.
	/// </summary>
	public static void ProcessPurchase( string productIdentifier )
	{
		Debug.Log("..................."+productIdentifier);
		switch (productIdentifier)
		{
		
		case ID_CONSUMABLE_PackOf10000Coins:
		                             
			
			GameCurrency.CoinsAdded(10000);
			UpdateCoins.CallUpdate(GameConstants.MyCoins);
			FlurryHelper.logEvent("Buy 10000 coins");
			break;
			
		case ID_CONSUMABLE_PackOf30000Coins:
			
			GameCurrency.CoinsAdded(30000);
			UpdateCoins.CallUpdate(GameConstants.MyCoins);
			FlurryHelper.logEvent("Buy 30000 coins");
			break;
			
		case ID_CONSUMABLE_PackOf50000Coins:
			
			GameCurrency.CoinsAdded(50000);
			UpdateCoins.CallUpdate(GameConstants.MyCoins);
			FlurryHelper.logEvent("Buy 50000 coins");
			break;
			
		case ID_CONSUMABLE_PackOf5Spins:			
			
			GameConstants.SpinCount+=5;
			FlurryHelper.logEvent("Buy 5 Spins");
			break;
			
		case ID_CONSUMABLE_PackOf12Spins:			
			
			GameConstants.SpinCount+=12;
			FlurryHelper.logEvent("Buy 12 Spins");
			break;
			
		case ID_CONSUMABLE_PackOf30Spins:			
			
			GameConstants.SpinCount+=30;
			FlurryHelper.logEvent("Buy 30 Spins");
			break;
			
		case ID_NONCONSUMABLE_RemoveAds:			
			
			// Sets the flag that Update here and StoreScreen read, and takes the banner down at
			// once.
			GameConstants.RemoveAds=1;
			MoPubHelper.BannerDestroy();
			FlurryHelper.logEvent("Buy Remove Ads");
			break;
		
		}
	}
    
	/// <summary>
	/// Needs storeScreen assigned; once RemoveAds is 1, the label is rewritten every frame.
	/// </summary>
	void Update()
	{
		if(GameConstants.RemoveAds==1)
		{
			storeScreen.adPurchased.text="Purchased";
		}
		
	}
}
