// Stand-ins for the outside services: the Flurry analytics SDK and the ad service print what they
// are asked to do; the game's server answers the time from this machine's clock, or 0 offline.
using UnityEngine;

public static class FlurryAgent
{
	public static void LogEvent(string eventName, string key, string value)
	{
		Debug.Log("flurry " + eventName + (key == null ? "" : " " + key + "=" + value));
	}
}

public static class AdService
{
	public static void ShowFullScreen()
	{
		Debug.Log("ad full screen");
	}

	public static void HideFeatureView()
	{
		Debug.Log("ad feature view hidden");
	}
}

public static class GameServer
{
	public static bool online = true;

	public static long GetTime()
	{
		return online ? System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() : 0;
	}
}
