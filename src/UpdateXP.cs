/*
 * Shows the XP level on this object's UILabel. CallUpdate stores the value and a flag statically,
 * and the next Update writes the value as plain digits.
 */
using UnityEngine;

public class UpdateXP : MonoBehaviour {

	static bool bUpdate=false;
	static int val;
	
	
	void Start () 
	{
		CallUpdate(GameConstants.MyXPLevel);
	}
	
	public static void CallUpdate(int value)
	{
		bUpdate=true;
		
		val=value;
	}
	
	void XPUpdate(int value)
	{
		this.GetComponent<UILabel>().text= value.ToString();
		
	}
	
	void Update () 
	{
		if(bUpdate)
		{
			XPUpdate(val);	
			bUpdate=false;
		}
	}
}
