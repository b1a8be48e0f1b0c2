using UnityEngine;

/// <summary>
/// Plays the bike selection sounds on this object's AudioSource when BikeSelection sends
/// "ButtonClick" and "BikeTransition".
/// </summary>
public class BikeSelectionSound : MonoBehaviour
{
	public AudioClip buttonclick;
	public AudioClip biketransition;

	void ButtonClick()
	{
		audio.clip = buttonclick;
		audio.Play();
	}

	void BikeTransition()
	{
		audio.clip = biketransition;
		audio.Play();
	}
}
