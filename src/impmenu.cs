using UnityEngine;

/// <summary>
/// Progress that the menu and the result screens share across scene loads.
/// </summary>
public class impmenu : MonoBehaviour
{
	public static int LevelNum = 1;
	public static int levelstoopen;
	/// <summary>How often the menu has been shown; Chartboost actions wait until it is above 2.</summary>
	public static int showedtimes;
}
