using UnityEngine;

public class ArrowPanelAnimation : MonoBehaviour {

	//this script triggers the scrolling ui arrow panel animation for racegame
	
	//scrolling right or left depend on track
	
	public bool StartAnimation = false;
	public bool ToLeft = false;
	
	public float AnimationSpeed = 1f;
	public float offset;
	
	
	// Update is called once per frame
	void FixedUpdate () {
		
		if(StartAnimation == true)
		{
			// The offset comes from elapsed time, not from adding steps: speed 2 at 3 s gives 6,
			// or -6 to the left.
			offset = Time.time * AnimationSpeed;
			if(ToLeft == true)
			{
				offset *= -1f;  		//change animation direction
			}	
			// Only the x offset scrolls; the current y is kept.
			renderer.material.mainTextureOffset = new Vector2(offset, renderer.material.mainTextureOffset.y);
			if(offset >= 10.0f || offset <= -10.0f)
				offset = 0;
		}
	
	}
}
