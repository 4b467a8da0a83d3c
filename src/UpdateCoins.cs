/*
 * Shows the coin total on this object's UILabel. A static flag and value let any code ask for a
 * refresh, which the next Update applies.
 */
using UnityEngine;

public class UpdateCoins : MonoBehaviour {

	static bool bUpdate=false;
	static int val;
	
	void OnEnable()
	{
		CallUpdate(GameConstants.MyCoins);
	}
	
	void Start () {
		
	}
	
	/// <summary>
	/// Only the last value passed before the next Update is shown.
	/// </summary>
	public static void CallUpdate(int value)
	{
		bUpdate=true;
		val=value;
	}
	
	void CoinUpdate(int value)
	{
		this.GetComponent<UILabel>().text= string.Format("{0:000000}",value);
		
	}
	
	void Update () 
	{
		if(bUpdate)
		{
			CoinUpdate(val);	
			bUpdate=false;
		}
	}
}
