/*
 * Static pass-through to the Flurry Android plugin for starting a session, toggling logs and
 * logging events, with the session using the app key in GameConstants. Instances hold nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class FlurryHelper  {

	public FlurryHelper() {
	
	}
	
	public static void startSession() {
		FlurryAndroid.onStartSession(GameConstants.FLURRY_ANDROID_ID, false, false);
	}
	
	public static void setLogEnabled (bool flag) {
		FlurryAndroid.setLogEnabled(flag);
	}

	public static void logEvent(string eventName, bool isTimed = false)
	{
		FlurryAndroid.logEvent(eventName, isTimed);
	}
	
	public static void logEventWithParameters(string eventName, Dictionary<string, string> parameters, bool isTimed = false)
	{
		FlurryAndroid.logEvent(eventName, parameters, isTimed);
	}
	


}
