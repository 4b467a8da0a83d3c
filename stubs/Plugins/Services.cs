// Stand-ins for the device and service plug-ins: Prime31's Etcetera (alerts, toasts and local
// notifications, printed), Google Cloud Messaging (registration id and received message from the
// settings GCM_REGISTRATION_ID and GCM_MESSAGE), Prime31.Utils, MoPub and Flurry (printed),
// OSHookBridge and DisplayMetricsAndroid (device values from settings).
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Prime31
{
	public static class EtceteraAndroid
	{
		public static void showAlert(string title, string message, string positiveButton)
		{
			Console.WriteLine("[Alert] " + title + ": " + message + " [" + positiveButton + "]");
		}

		public static void showToast(string text, bool useShortDuration)
		{
			Console.WriteLine("[Toast] " + text);
		}

		public static int scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText, string extraData, string smallIcon, string largeIcon, int requestCode)
		{
			Console.WriteLine("[Notification] in " + secondsFromNow + " s: " + title + " - " + subtitle);
			return requestCode;
		}

		public static void cancelAllNotifications() { Console.WriteLine("[Notification] all cancelled"); }
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			Console.WriteLine(obj is System.Collections.IEnumerable list && !(obj is string)
				? "[" + string.Join(", ", System.Linq.Enumerable.Cast<object>(list)) + "]" : "" + obj);
		}
	}
}

public static class GoogleCloudMessagingManager
{
	public static event Action<Dictionary<string, object>> notificationReceivedEvent;
	public static event Action<string> registrationSucceededEvent;

	internal static void NotificationReceived(Dictionary<string, object> data) { notificationReceivedEvent?.Invoke(data); }
	internal static void RegistrationSucceeded(string id) { registrationSucceededEvent?.Invoke(id); }
}

public static class GoogleCloudMessaging
{
	static bool delivered;

	public static void register(string gcmSenderId)
	{
		string id = Environment.GetEnvironmentVariable("GCM_REGISTRATION_ID");
		if (!string.IsNullOrEmpty(id)) Host.Post(() => GoogleCloudMessagingManager.RegistrationSucceeded(id));
	}

	/// <summary>Delivers the push message of GCM_MESSAGE (a JSON object), once.</summary>
	public static void checkForNotifications()
	{
		string json = Environment.GetEnvironmentVariable("GCM_MESSAGE");
		if (string.IsNullOrEmpty(json) || delivered) return;
		delivered = true;
		var data = new Dictionary<string, object>();
		foreach (var p in JsonDocument.Parse(json).RootElement.EnumerateObject())
			data[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.ToString();
		Host.Post(() => GoogleCloudMessagingManager.NotificationReceived(data));
	}

	public static void cancelAll() { Console.WriteLine("[GCM] notifications cleared"); }

	/// <summary>A new launch: the pending message may be delivered again.</summary>
	public static void Forget() { delivered = false; }
}

public enum MoPubAdPlacement { TopLeft, TopCenter, TopRight, Centered, BottomLeft, BottomCenter, BottomRight }

public static class MoPubAndroidManager
{
	public static event Action onInterstitialLoadedEvent;
	public static event Action onInterstitialFailedEvent;

	internal static void InterstitialLoaded() { onInterstitialLoadedEvent?.Invoke(); }
}

public static class MoPubAndroid
{
	public static void createBanner(string adUnitId, MoPubAdPlacement position) { Console.WriteLine("[MoPub] banner " + adUnitId + " at " + position); }
	/// <summary>
	/// Does nothing here, whereas the plug-in hides or shows the banner.
	/// </summary>
	public static void hideBanner(bool shouldHide) { }
	public static void destroyBanner() { Console.WriteLine("[MoPub] banner destroyed"); }
	public static void requestInterstitalAd(string adUnitId)
	{
		Console.WriteLine("[MoPub] interstitial requested " + adUnitId);
		// Every interstitial request reports loaded on the next frame; onInterstitialFailedEvent
		// is never raised here, unlike the plug-in when a request fails.
		Host.Post(MoPubAndroidManager.InterstitialLoaded);
	}

	public static void showInterstitalAd() { Console.WriteLine("[MoPub] interstitial shown"); }
}

public static class FlurryAndroid
{
	/// <summary>
	/// Starts no session and ignores its arguments.
	/// </summary>
	public static void onStartSession(string apiKey, bool initializeIapModule, bool enableTestAds) { }
	public static void setLogEnabled(bool enable) { }
	public static void logEvent(string eventName, bool isTimed) { Console.WriteLine("[Flurry] " + eventName); }

	public static void logEvent(string eventName, Dictionary<string, string> parameters, bool isTimed)
	{
		Console.WriteLine("[Flurry] " + eventName + " " + string.Join(", ", parameters));
	}
}

/// <summary>The device's own accounts: DEVICE_EMAIL.</summary>
public static class OSHookBridge
{
	public static string getEmails() { return Environment.GetEnvironmentVariable("DEVICE_EMAIL") ?? ""; }
}

/// <summary>The screen's pixels and density: DEVICE_WIDTH_PIXELS, DEVICE_HEIGHT_PIXELS, DEVICE_XDPI, DEVICE_YDPI (a 5" phone by default).</summary>
public static class DisplayMetricsAndroid
{
	static float Get(string name, float fallback)
	{
		return float.TryParse(Environment.GetEnvironmentVariable(name), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float v) ? v : fallback;
	}

	public static int WidthPixels { get { return (int)Get("DEVICE_WIDTH_PIXELS", 1920); } }
	public static int HeightPixels { get { return (int)Get("DEVICE_HEIGHT_PIXELS", 1080); } }
	public static float XDPI { get { return Get("DEVICE_XDPI", 440); } }
	public static float YDPI { get { return Get("DEVICE_YDPI", 440); } }
}
