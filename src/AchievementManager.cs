using UnityEngine;

public class AchievementManager : Singleton<AchievementManager>
{
	// The count of finished achievements whose reward waits to be taken.
	public int GetAchievementState()
	{
		return PlayerPrefs.GetInt("AchievementRewards");
	}
}
