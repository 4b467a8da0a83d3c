/*
 * Measures frame rate from a timer that grows by one fixed step per tick. XGUI divides the frames
 * since the last sample by that time once it reaches the interval.
 */
using UnityEngine;

public abstract class XGUIAbstract 
{
	protected static float framesPerSecond;
	protected static int framesPassed;
	
	private static float _timePassed = 0;
	
	private static float? _fixedDeltaTime;
	
	
	protected static float fixedDeltaTime
	{
		get {
			if(!_fixedDeltaTime.HasValue)
				_fixedDeltaTime = Time.fixedDeltaTime;
			
			return _fixedDeltaTime.Value;
		}
	}
	
	
	public static float timePassed
	{
		get	{ return _timePassed; }
		
		set {
			// Any non-zero assignment, such as ++, adds one cached fixedDeltaTime whatever the
			// value, and assigning 0 resets the timer.
			_timePassed = value == 0 ? 0 : _timePassed + fixedDeltaTime;
		}
	}
}


public class XGUI:XGUIAbstract
{
	private XGUI(){}
	
	private static float _interval;
	
	
	public static void xLabelFPS()
	{
		xLabelFPS(1f);
	}
	
	public static void xLabelFPS(float interval)
	{
		_interval = interval;
		
		string label = calculateFPS();
		
		GUI.Label(new Rect(0, 0, 100, 50), label);
	}
	
	protected static string calculateFPS()
	{
		if (timePassed >= _interval) {
			// For example, an interval of 3 at 0.02 s steps takes 150 ticks, and 180 frames in
			// that time give 60 fps.
			float frame = (Time.frameCount - framesPassed) / timePassed;
			framesPassed = Time.frameCount;
			framesPerSecond = frame; 
			timePassed = 0;
		}
		
		return framesPerSecond.ToString();
	}
} 
