/*
 * Runs the store overlay. It shows one ShopWidgets panel at a time, fills in the price labels,
 * hands purchase buttons to StoreHelper.BuyProduct and keeps the coin count and badges current
 * each frame. Navigation state lives in GameConstants.backID: SelectWidget and StoreBackButtons
 * set it as panels change, and the Escape handler in Update reads it to step back one level or, at
 * the top, to destroy the store. Start unlocks free coins by comparing the clock with the hour,
 * day, month and year stored in PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;

public class StoreScreen : MonoBehaviour 
{
	public UIWidget storeFooter;//For Toggling-Footer
	public List<GameObject> ShopWidgets= new List<GameObject>();//0 - Main, 1 - Coin; 2 - FreeCoin; 3- Spin; 4 - FreeSpin
	public UILabel coins;//Our own sweet coins
	public List<UILabel> dynamicPrices=new List<UILabel>();//0- 10000Coins; 1- 30000Coins; 2 - 50000Coins; 3 -RM; 4-5Spins; 5-12Spins; 6-30Spins
	
	//Multiplayer
	private GameOverManager m_oGameOver;
	private MainMenuManager m_oMainMenu;

	//World vs. World
	private PlayerConnection m_oConnection;

	public UILabel spinNotifLabel;
	public GameObject coinNotif;	
	public GameObject spinNotif;
	public UILabel adPurchased;

	/// <summary>
	/// Both branches need an object named Main Camera in the scene, carrying GameOverManager in the
	/// GameOver scene and MainMenuManager plus PlayerConnection everywhere else.
	/// </summary>
	void Awake ()
	{
		//For positioning the store inside either in game over scene or main menu scene
		if (Application.loadedLevelName == "GameOver") 
		{
			m_oGameOver = GameObject.Find("Main Camera").GetComponent<GameOverManager>();
		}
		else
		{
			m_oMainMenu = GameObject.Find("Main Camera").GetComponent<MainMenuManager>();
			m_oConnection = GameObject.Find("Main Camera").GetComponent<PlayerConnection>();
			m_oConnection.notEnoughCoin.SetActive(false);
		}
		//Once the products are obtained from Google Play, this flag is enabled
		if(!StoreHelper.isProductListFetched)
		{
			InitIAB_Combo.QueryProducts();
		}
		
		// The 000000 format pads to six digits, so 4200 shows as 004200; totals of seven or more
		// digits show in full.
		coins.text=string.Format ("{0:000000}", GameConstants.MyCoins);
	}
	
	void Start () 
	{
		// dynamicPrices must hold at least seven labels in the order given on its declaration, or
		// this indexing throws.
		dynamicPrices[0].text=GameConstants.DynamicPrice_10000Coins;
		dynamicPrices[1].text=GameConstants.DynamicPrice_30000Coins;
		dynamicPrices[2].text=GameConstants.DynamicPrice_50000Coins;
		dynamicPrices[3].text=GameConstants.DynamicPrice_RM; 
		dynamicPrices[4].text=GameConstants.DynamicPrice_5Spins;
		dynamicPrices[5].text=GameConstants.DynamicPrice_12Spins;
		dynamicPrices[6].text=GameConstants.DynamicPrice_30Spins;

		if(GameConstants.RemoveAds==1)
		{
			adPurchased.text="Purchased";
		}
		// Compares clock hours only, ignoring the date. Stored 9 and now 14 gives 5, which reaches
		// the threshold of 4. Stored 22 and now 8 gives -14, so the day, month and year checks
		// below decide.
		int TimeCond=System.DateTime.Now.Hour-PlayerPrefs.GetInt("CurrentHour");
		Debug.Log("Current Hour: "+PlayerPrefs.GetInt("CurrentHour")+" TemP: "+TimeCond+" NowHour: "+System.DateTime.Now.Hour);
		if(TimeCond>=4)
		{
			GameConstants.FreeCoinsAvailable=true;
			UpdateShopNotification.CallUpdate();
			// Setting VideoTimer to false stops WaVTimer from drawing its countdown.
			PlayerPrefsX.SetBool("VideoTimer",false);
			Debug.Log("Entering Temp>=4");
		}
		else if(System.DateTime.Now.Day>PlayerPrefs.GetInt("CurrentDay"))
		{
			GameConstants.FreeCoinsAvailable=true;
			UpdateShopNotification.CallUpdate();
			PlayerPrefsX.SetBool("VideoTimer",false);
			Debug.Log("Entering Day");
		}
		else if(System.DateTime.Now.Month>PlayerPrefs.GetInt("CurrentMonth"))
		{
			GameConstants.FreeCoinsAvailable=true;
			UpdateShopNotification.CallUpdate();
			PlayerPrefsX.SetBool("VideoTimer",false);
			Debug.Log("Entering Month");
		}
		else if(System.DateTime.Now.Year>PlayerPrefs.GetInt("CurrentYear"))
		{
			GameConstants.FreeCoinsAvailable=true;
			UpdateShopNotification.CallUpdate();
			PlayerPrefsX.SetBool("VideoTimer",false);
			
			Debug.Log("Entering Year");
		}
		else
		{
			// No check passed, so free coins stay locked and VideoTimer true lets WaVTimer show
			// the countdown.
			GameConstants.FreeCoinsAvailable=false;
			PlayerPrefsX.SetBool("VideoTimer",true);
			Debug.Log("Entering Disabled");
		}

	}
	
	/// <summary>
	/// Hides every panel, then shows the one for the button name and records its backID. Panel
	/// indices follow the ShopWidgets declaration comment: BTN_Spins opens index 4 and hides the
	/// footer, while BTN_MoreSpins opens index 3. Unknown names fall back to the main panel, index
	/// 0, with backID 40.
	/// </summary>
	public void SelectWidget(string id)
	{
		
		coins.text=string.Format ("{0:000000}", GameConstants.MyCoins);
		for(int i=0;i<this.ShopWidgets.Count;i++)
		{
			this.ShopWidgets[i].gameObject.SetActive(false);
		}
		
		
		switch(id)//Selecting the store item
		{
			
			case "BTN_Coins":
				
				GameConstants.backID=41;//Will set the back button to take back by one level in store
				FlurryHelper.logEvent("Open Coins");
				ShopWidgets[1].SetActive(true);
				storeFooter.gameObject.SetActive(true);
				break;
			
			case "BTN_FreeCoins":
				
				GameConstants.backID=42;//Will set the back button to take back by one level in store
				FlurryHelper.logEvent("Get Free Coins");
				ShopWidgets[2].SetActive(true);
				storeFooter.gameObject.SetActive(true);
				break;
			
			case "BTN_Spins":
				
				
				GameConstants.backID=43;//Will set the back button to take back by one level in store
				FlurryHelper.logEvent("Spin and Win");
				ShopWidgets[4].SetActive(true);
				storeFooter.gameObject.SetActive(false);
				break;
			
			case "BTN_MoreSpins":
				GameConstants.backID=44;//Will set the back button to take back by one level in store
				storeFooter.gameObject.SetActive(true);
				FlurryHelper.logEvent("Spin and Win - Get More Spins");
				FlurryHelper.logEvent("Open Spins Store");
				ShopWidgets[3].SetActive(true);
				break;
					
					
			default:
				
				
				ShopWidgets[0].SetActive(true);
				GameConstants.backID=40;//Will set the back button to take back by one level in store
				break;

		}

	}
	
	/// <summary>
	/// Uses the same hide-then-show steps as SelectWidget and is called both by the back buttons
	/// and by the Escape handler in Update. Btn_Back restores backIDPrevious and destroys this
	/// store. Unity applies Destroy at the end of the frame, so the footer line after it still
	/// runs.
	/// </summary>
	public void StoreBackButtons(string backTo)
	{
		coins.text=string.Format ("{0:000000}", GameConstants.MyCoins);
		for(int i=0;i<this.ShopWidgets.Count;i++)
		{
			
			this.ShopWidgets[i].gameObject.SetActive(false);
		}

		switch(backTo)//For Back Buttons in the store
		{
			
			case "Btn_Back_Main":
				
				ShopWidgets[0].SetActive(true);
				GameConstants.backID=40;
				storeFooter.gameObject.SetActive(true);
				break;
				
			case "Btn_Back_Coins":
				
				GameConstants.backID=41;
				ShopWidgets[1].SetActive(true);
				storeFooter.gameObject.SetActive(true);
				break;
			
			case "Btn_Back_Wheel":
				
				GameConstants.backID=43;
				ShopWidgets[4].SetActive(true);
				storeFooter.gameObject.SetActive(false);
				break;
			
			case "Btn_Back":
				
				GameConstants.isShopOpen=false;
				GameConstants.backID=GameConstants.backIDPrevious;//Other backIDPrevious will help in the front end
				Destroy(this.gameObject);
				storeFooter.gameObject.SetActive(true);
				break;
				
			default:
				
				ShopWidgets[0].SetActive(true);
				GameConstants.backID=40;
				storeFooter.gameObject.SetActive(true);
				break;
		
		}
		
		
		
		
	}
	
	
	/// <summary>
	/// Each Buy method checks reachability, then calls StoreHelper.BuyProduct with the matching
	/// product id and this object to notify. The label refresh below runs at once, before any
	/// result arrives; Update redraws the label every frame, which picks up coins granted later.
	/// </summary>
	public void Buy10000Coins()
	{
		
		if(Application.internetReachability!=NetworkReachability.NotReachable)
		{
			Debug.Log("Purchase 10000");
			StoreHelper.BuyProduct("com.ralnovan.cb.10000coins",gameObject);
			FlurryHelper.logEvent("Get 10000 Coins");
		}
		else
		{
			GameConstants.NoNetworkAvailable();
		}
		
		coins.text=string.Format ("{0:000000}",GameConstants.MyCoins);
	}
	
	public void Buy30000Coins()
	{
		
		if(Application.internetReachability!=NetworkReachability.NotReachable)
		{
			Debug.Log("Purchase 30000");
			StoreHelper.BuyProduct("com.ralnovan.cb.30000coins",gameObject);
			FlurryHelper.logEvent("Get 30000 Coins");
		}
		else
		{
			GameConstants.NoNetworkAvailable();
		}
		
		coins.text=string.Format ("{0:000000}",GameConstants.MyCoins);
	}
	
	public void Buy50000Coins()
	{
		
		if(Application.internetReachability!=NetworkReachability.NotReachable)
		{
			Debug.Log("Purchase 50000");
			StoreHelper.BuyProduct("com.ralnovan.cb.50000coins",gameObject);
			FlurryHelper.logEvent("Get 50000 Coins");
		}
		else
		{
			GameConstants.NoNetworkAvailable();
		}
		
		coins.text=string.Format ("{0:000000}",GameConstants.MyCoins);
	}
	
	
	public void Buy5Spins()
	{
		
		if(Application.internetReachability!=NetworkReachability.NotReachable)
		{
			Debug.Log("Purchase 5Spins");
			StoreHelper.BuyProduct("com.ralnovan.cb.5spins",gameObject);
			FlurryHelper.logEvent("Get 5 Spins");
		}
		else
		{
			GameConstants.NoNetworkAvailable();
		}
		
		coins.text=string.Format ("{0:000000}",GameConstants.MyCoins);
	}
	
	public void Buy12Spins()
	{
		
		if(Application.internetReachability!=NetworkReachability.NotReachable)
		{
			Debug.Log("Purchase 12Spins");
			StoreHelper.BuyProduct("com.ralnovan.cb.12spins",gameObject);
			FlurryHelper.logEvent("Get 12 Spins");
		}
		else
		{
			GameConstants.NoNetworkAvailable();
		}
		
		coins.text=string.Format ("{0:000000}",GameConstants.MyCoins);
	}
	
	public void Buy30Spins()
	{
		
		if(Application.internetReachability!=NetworkReachability.NotReachable)
		{
			Debug.Log("Purchase 30Spins");
			StoreHelper.BuyProduct("com.ralnovan.cb.30spins",gameObject);
			FlurryHelper.logEvent("Get 30 Spins");
		}
		else
		{
			GameConstants.NoNetworkAvailable();
		}
		
		coins.text=string.Format ("{0:000000}",GameConstants.MyCoins);
	}
	
	public void BuyRemoveAds()
	{
		// The purchase is offered only while RemoveAds is 0; once it is 1, the button does
		// nothing.
		if(GameConstants.RemoveAds==0)
		{
		if(Application.internetReachability!=NetworkReachability.NotReachable)
		{
			Debug.Log("Purchase Remove ads");
			
			StoreHelper.BuyProduct("com.ralnovan.cricketbattles.rm",gameObject);
			//RemoveAds
			FlurryHelper.logEvent("Remove Ad purchase");
			
		}
		else
		{
			GameConstants.NoNetworkAvailable();
		}
		}
		
	}
	
	
	/// <summary>
	/// The same scene-name test as in Awake picks the manager, so the reference that Awake left
	/// unset is never used.
	/// </summary>
	public void Settings()
	{
		if (Application.loadedLevelName == "GameOver") 
		{
			m_oGameOver.Settings();
		}
		else
		{
			m_oMainMenu.Settings();
		}
		       
	}
	
	public void InviteForCoins ()
	{
		
	}
	
	void Update ()
	{
		coins.text=string.Format ("{0:000000}", GameConstants.MyCoins);
		
		// The spin badge needs both a positive SpinCount and FreeSpinsAvailable; the coin badge
		// follows FreeCoinsAvailable alone.
		if(GameConstants.SpinCount>0 && GameConstants.FreeSpinsAvailable)
		{
			spinNotifLabel.text=""+GameConstants.SpinCount;
			spinNotif.SetActive(true);
		}
		else
		{
			spinNotif.SetActive(false);
		}
		
		
		if(GameConstants.FreeCoinsAvailable)
		{
			coinNotif.SetActive(true);
			
		}
		else
		{
			coinNotif.SetActive(false);
		}
		
		
		
		// Escape is ignored while the wheel spins. Codes 41 to 44 each call StoreBackButtons with
		// a target one level up: 44 (more spins) goes back to the wheel and 42 (free coins) to the
		// coins panel. Code 40 is the top level and closes the store, and any other value does
		// nothing.
		if (Input.GetKeyUp(KeyCode.Escape )&& !SpinWheelEffect.spinGoingOn ) 
		{
			//This takes us back to the previous screen recursively
			switch(GameConstants.backID)
			{
				// Has the same effect as StoreBackButtons("Btn_Back") except that the footer is
				// left as it is.
				case 40:
					Debug.Log("BackID: "+GameConstants.backID);
					GameConstants.isShopOpen=false;
					GameConstants.backID=GameConstants.backIDPrevious;
					Debug.Log("isHopOpen: "+GameConstants.isShopOpen);
					Destroy(this.gameObject);
					GameConstants.isShopOpen=false;
					//isHop Open->Kills the store overlap in onLevelLoaded
					break;
						
				case 41:
	                StoreBackButtons("Btn_Back_Main");
					break;
				
				case 42:
					StoreBackButtons("Btn_Back_Coins");
					break;
				
				case 43:
					StoreBackButtons("Btn_Back_Main");
					break;
				
				case 44:
					StoreBackButtons("Btn_Back_Wheel");
					break;
					
			}
		}
		
	}
}
