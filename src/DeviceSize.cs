/*
 * Classifies the main camera's aspect ratio once at Start and keeps it in the static
 * m_curAspectRatio. It also estimates the physical screen diagonal to tell phones apart, and the
 * object persists across scene loads.
 */
using UnityEngine;

public class DeviceSize : MonoBehaviour
{
	public enum ScreenAspect
	{ 

		// Aspect Ratios.
		ASPECT_3_2,  // 1.5   ... iPhone 
		ASPECT_4_3,  // 1.33
		ASPECT_5_3,  // 1.67 
		ASPECT_16_9, // 1.78  
		ASPECT_16_10, // 1.6 
		ASPECT_80_47, // 1.7
		ASPECT_128_69, // 1.86
		ASPECT_128_75, // 1.71
		ASPECT_427_240 // 1.80 
	}



	private static float screenWidth;
	private static float screenHeight;
	public static double devSize;
	// SceenAspects For different mobile type 
	public static  ScreenAspect m_curAspectRatio;
	
	
	private static bool isAspectRatio (int W, int H)
	{ 
		// Find actual Abs value between two ARs and test if the result is within marginal error
		if (Mathf.Abs ((W - Camera.main.aspect * H) / H) <= 0.02f) { 
			return true; 
		} 
		return false; 
	}
	
	
	private void detectAspectRatio ()
	{ 
		// Every test runs and the last match wins, so a 1.778 screen matches both 16:9 and 427:240
		// and ends as ASPECT_427_240. With no match, the previous value stays.
		if (isAspectRatio (3, 2)) 
			m_curAspectRatio = ScreenAspect.ASPECT_3_2;
		if (isAspectRatio (4, 3)) 
			m_curAspectRatio = ScreenAspect.ASPECT_4_3;
		if (isAspectRatio (5, 3)) 
			m_curAspectRatio = ScreenAspect.ASPECT_5_3;
		if (isAspectRatio (16, 9)) 
			m_curAspectRatio = ScreenAspect.ASPECT_16_9;
		if (isAspectRatio (16,10)) 
			m_curAspectRatio = ScreenAspect.ASPECT_16_10;
		if (isAspectRatio (80, 47)) 
			m_curAspectRatio = ScreenAspect.ASPECT_80_47;
		if (isAspectRatio (128, 69)) 
			m_curAspectRatio = ScreenAspect.ASPECT_128_69;
		if (isAspectRatio (128, 75)) 
			m_curAspectRatio = ScreenAspect.ASPECT_128_75;
		if (isAspectRatio (427, 240)) 
			m_curAspectRatio = ScreenAspect.ASPECT_427_240;
	}
	
	public static bool isPhone()
	{
		screenWidth = DisplayMetricsAndroid.WidthPixels/ DisplayMetricsAndroid.XDPI;
		screenHeight = DisplayMetricsAndroid.HeightPixels/DisplayMetricsAndroid.YDPI;

		// Diagonal in inches: 1080×1920 pixels at 480 dpi gives √(2.25² + 4²) ≈ 4.6, which counts
		// as a phone, while a diagonal above 6 does not.
		devSize = Mathf.Sqrt (Mathf.Pow (screenWidth, 2) + Mathf.Pow (screenHeight, 2));

		if(devSize > 6)
			return false;
		else
			return true;
	}
	 
	void Awake()
	{
		DontDestroyOnLoad (this.gameObject);	
	}
	
	void Start ()
	{
		detectAspectRatio();
	}

	
	// Update is called once per frame
	void Update ()
	{


	}
}
