/*
 * Shows a 3-second frame-rate label and ticks its timer on each physics step.
 */
using UnityEngine;

public class FPSreader : MonoBehaviour
{

	public void OnGUI ()
	{ 
		XGUI.xLabelFPS(3);
	}
	
	public void FixedUpdate ()
	{
		XGUIAbstract.timePassed++;
	}
}
