using UnityEngine;

/// <summary>
/// Google Play game services ids (placeholders) and the achievement check of the result screen.
/// </summary>
public class GSConfig
{
	public static string LB_1 = "leaderboard-placeholder";
	/// <summary>One achievement per level, level 1 first.</summary>
	public static string[] achievements = new string[] {
		"achievement-level1-placeholder", "achievement-level2-placeholder", "achievement-level3-placeholder",
		"achievement-level4-placeholder", "achievement-level5-placeholder", "achievement-level6-placeholder",
		"achievement-level7-placeholder", "achievement-level8-placeholder", "achievement-level9-placeholder",
		"achievement-level10-placeholder" };

	/// <summary>
	/// Unlocks the achievement of every level below the saved "currentLevel".
	/// </summary>
	public static void checkAchievments()
	{
		int currentLevel = PlayerPrefs.GetInt("currentLevel");
		for (int level = 1; level < currentLevel && level <= achievements.Length; level++)
		{
			PlayGameServices.unlockAchievement(achievements[level - 1]);
		}
	}
}
