// Stand-in for the Google Play game services plug-in: authenticate signs in on the next frame;
// scores, boards and achievements are printed.
using UnityEngine;

public enum GPGLeaderboardTimeScope { GPGLeaderboardTimeScopeAllTime }

public static class PlayGameServices
{
	static bool signedIn;

	public static void authenticate()
	{
		Host.Print("PlayGameServices authenticate");
		Host.Later(delegate { signedIn = true; });
	}

	public static bool isSignedIn() { return signedIn; }
	public static void submitScore(string leaderboardId, long score) { Host.Print("PlayGameServices submitScore " + leaderboardId + " " + score); }
	public static void showLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope) { Host.Print("PlayGameServices showLeaderboard " + leaderboardId); }
	public static void showAchievements() { Host.Print("PlayGameServices showAchievements"); }
	public static void unlockAchievement(string achievementId) { Host.Print("PlayGameServices unlockAchievement " + achievementId); }
}
