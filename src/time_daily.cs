using System;
using UnityEngine;

/// <summary>
/// The daily reward: the first check on each calendar day makes a free spin available.
/// </summary>
public static class time_daily
{
	static string Today
	{
		get { return DateTime.Now.ToString("yyyy-MM-dd"); }
	}

	public static void dailyrewards_initial()
	{
		if(!PlayerPrefs.HasKey("DailyRewardFirstDay"))
		{
			PlayerPrefs.SetString("DailyRewardFirstDay", Today);
		}
	}

	public static void check()
	{
		if(PlayerPrefs.GetString("DailyRewardLastDay") != Today)
		{
			PlayerPrefs.SetString("DailyRewardLastDay", Today);
			GameConstants.FreeSpinsAvailable = true;
			UpdateShopNotification.CallUpdate();
		}
	}
}
