using UnityEngine;

/// <summary>
/// Facebook sharing for gameConfigs.postOnFacebook: logs in once, then posts the run's score.
/// </summary>
public class Facebook_Temp : MonoBehaviour
{
	public static Facebook_Temp fbTemp;

	void Awake()
	{
		fbTemp = this;
	}

	public void CallFBLogin()
	{
		if(!gameConfigs.isLoggedinOnFacebook)
		{
			FacebookAndroid.login();
			gameConfigs.isLoggedinOnFacebook = true;
			gameConfigs.haspublishpermissions = true;
		}
		FacebookAndroid.post("I scored " + ScoreHandler.score + " in the race!", gameConfigs.completionHandler);
	}
}
