/*
 * Reads and writes saved player progress through PlayerPrefs. Daily values key on the server's day
 * number, so when the server time is 0 the free-times refresh is skipped and the seven-day reward
 * reports offline.
 */
using System;
using UnityEngine;

public static class PlayerDataManager
{
	// The server's day, 0 when it can't be reached.
	private static int GetServerDay()
	{
		// Whole days since 1970 UTC: 172800 seconds gives day 2.
		return (int)(GameManger.Instance.GetServerTime() / 86400);
	}

	public static void GetFreeDataTimes()
	{
		int day = GetServerDay();
		// Grants one free time once per new server day; GetFreeDataTimes must run before
		// GetCurrentFreeTimes for that count to show.
		if (day > 0 && PlayerPrefs.GetInt("FreeTimesDay") != day)
		{
			PlayerPrefs.SetInt("FreeTimesDay", day);
			PlayerPrefs.SetInt("FreeTimes", 1);
		}
	}

	public static int GetCurrentFreeTimes()
	{
		return PlayerPrefs.GetInt("FreeTimes");
	}

	// -2 offline, -1 when today's reward was taken, else the day of the seven to reward.
	public static int GetSevenDayReward()
	{
		int day = GetServerDay();
		if (day == 0)
		{
			return -2;
		}
		if (PlayerPrefs.GetInt("SevenDayLastDay") == day)
		{
			return -1;
		}
		// Wraps the claim count into 0 to 6: a count of 9 gives day 2.
		return PlayerPrefs.GetInt("SevenDayCount") % 7;
	}

	public static bool GetBaseGuideState()
	{
		return PlayerPrefs.GetInt("BaseGuide") == 1;
	}

	public static bool GetSecondGuideState()
	{
		return PlayerPrefs.GetInt("SecondGuide") == 1;
	}

	public static string GetCurrentUseWeapon()
	{
		return PlayerPrefs.GetString("CurrentUseWeapon", "weapon_m4");
	}

	public static string GetCurrentUseVision()
	{
		return PlayerPrefs.GetString("CurrentUseVision", "vision_reddot");
	}

	public static int GetGameTimes()
	{
		return PlayerPrefs.GetInt("GameTimes");
	}

	public static bool GetMoreGameTips()
	{
		return PlayerPrefs.GetInt("MoreGameTips", 1) == 1;
	}

	public static void SetMoreGameTips()
	{
		PlayerPrefs.SetInt("MoreGameTips", 0);
	}

	public static int GetWeeksFromFirstStartGame()
	{
		// Uses the device clock, not the server. The first call stores today and returns 0, and 13
		// days later it returns 1.
		int today = (int)(DateTime.UtcNow - DateTime.UnixEpoch).TotalDays;
		if (!PlayerPrefs.HasKey("FirstStartDay"))
		{
			PlayerPrefs.SetInt("FirstStartDay", today);
		}
		return (today - PlayerPrefs.GetInt("FirstStartDay")) / 7;
	}

	public static void SaveCurrentSpecialOfferState(int weeks)
	{
		PlayerPrefs.SetInt("SpecialOfferState", weeks);
	}
}
