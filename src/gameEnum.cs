/// <summary>
/// PlayerPrefs keys shared by the store and the ad settings.
/// </summary>
public class gameEnum
{
	/// <summary>"true" once ads are bought off.</summary>
	public const string NoAds = "NoAds";
	/// <summary>10 once every level is bought open.</summary>
	public const string LevelsUnlocked = "LevelsUnlocked";
}
