using UnityEngine;

public class UpdateShopNotification : MonoBehaviour {
	
	static bool bUpdate=false;
	
	void OnEnable()
	{
		CallUpdate();
	}
	
	void Start () {
	
	}

	public static void CallUpdate()
	{
		bUpdate=true;
		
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
