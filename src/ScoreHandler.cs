/*
 * Holds a run score that AddScore raises by 100, and a total saved under "Final Score" to which
 * AddTotalScore adds the score plus Inlevelrank.bonus.
 */
using UnityEngine;

public class ScoreHandler : MonoBehaviour 
{

	public static int score = 0;
	public static int totalscore; 
	
	public int bonus;
	void Start () 
	{
		score = 0;
		totalscore = PlayerPrefs.GetInt ("Final Score", totalscore);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void AddScore()
	{
		score +=100;
	}
	void AddTotalScore()
	{
		totalscore += score+ (Inlevelrank.bonus);
		PlayerPrefs.SetInt("Final Score", totalscore);
		Debug.Log (PlayerPrefs.GetInt("Final Score",totalscore));
	}
}
