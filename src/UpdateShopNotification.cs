/*
 * Shows or hides this badge depending on whether free coins or free spins are available.
 * CallUpdate sets a static flag that Update acts on, and also reactivates the badge remembered in
 * OnEnable.
 */
using UnityEngine;

public class UpdateShopNotification : MonoBehaviour {
	
	static bool bUpdate=false;
	static GameObject badge;
	
	void OnEnable()
	{
		badge = gameObject;
		CallUpdate();
	}
	
	void Start () {
	
	}

	public static void CallUpdate()
	{
		bUpdate=true;
		
		// A hidden badge runs no Update, so it is shown again from here.
		if(badge && (GameConstants.FreeCoinsAvailable || GameConstants.FreeSpinsAvailable))
			badge.SetActive(true);
	}

	void Update () 
	{
		if(bUpdate)
		{
			if(GameConstants.FreeCoinsAvailable || GameConstants.FreeSpinsAvailable)
			{
				this.gameObject.SetActive(true);
				bUpdate=false;
			}
			else
			{
				this.gameObject.SetActive(false);
			}
			
		}
	}
}
