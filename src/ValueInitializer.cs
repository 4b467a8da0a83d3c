/*
 * At start, pushes the stored coin total and XP level to the label scripts, first raising an XP
 * level of 0 to 1.
 */
using UnityEngine;

public class ValueInitializer : MonoBehaviour 
{

	void Start ()
	{
		Coinupdate();
		XPUpdate();
	}

	void Coinupdate()
	{
		UpdateCoins.CallUpdate(GameConstants.MyCoins);
	}
	
	void XPUpdate()
	{
		if(GameConstants.MyXPLevel==0)
		{
			GameConstants.MyXPLevel=1;		
		}
		UpdateXP.CallUpdate(GameConstants.MyXPLevel);
	}

	void Update ()
	{
	
	}
}
