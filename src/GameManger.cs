/*
 * Game-wide front that the menu calls for analytics events, server time, ads and the more-games
 * link, each call forwarded to one service; its base class keeps it across scene loads.
 */
using UnityEngine;

public class GameManger : SingletonDontDestoryUnity<GameManger>
{
	/// <summary>
	/// Event names and keys for FlurrySend; several keys share a value, such as Show.
	/// </summary>
	public const string FlurryDailyBounsEvent = "DailyBouns";
	public const string FlurryDailyBounsShow = "Show";
	public const string FlurryDailyBounsClickEnter = "ClickEnter";
	public const string FlurryLotteryEvent = "Lottery";
	public const string FlurryLotteryShow = "Show";
	public const string FlurryLotteryClickEnter = "ClickEnter";
	public const string FlurryMoreGameClick = "MoreGameClick";
	public const string FlurryAchievementEvent = "Achievement";
	public const string FlurryAchievementEnter = "Enter";
	public const string FlurrryWeaponStoreTitle = "WeaponStore";
	public const string FlurryWeaponStoreEnter = "Enter";

	public string MoreGameUrl;

	public void FlurrySend(string eventName, string key = null, string value = null)
	{
		FlurryAgent.LogEvent(eventName, key, value);
	}

	/// <summary>
	/// Unix seconds; PlayerDataManager reads 0 as the server being unreachable.
	/// </summary>
	public long GetServerTime()
	{
		return GameServer.GetTime();
	}

	public void ShowFullScreen()
	{
		AdService.ShowFullScreen();
	}

	public void DisableFeatureView()
	{
		AdService.HideFeatureView();
	}

	public void DirectToMoreGame()
	{
		Application.OpenURL(MoreGameUrl);
	}
}
