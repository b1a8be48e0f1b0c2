/*
 * Switches global audio between full volume and mute from a clickable GUITexture and keeps the
 * choice in the "Sound" PlayerPrefs key as "On" or "Off". Start seeds "On" once, using
 * OneTimeSoundCheck as the marker, then applies the stored value, and each click flips it.
 */
using UnityEngine;

public class SoundOnOff : MonoBehaviour
{
	public Texture onTexture;
    public Texture OffTexture;
	// Use this for initialization
	void Start ()
	{
	   	FirstTimeSoundOn();
        CheckSound();
	}
	
	// Update is called once per frame
	void Update ()
	{
	   // Reacts only on the frame the button goes down with the pointer inside this texture's
	   // screen rect.
	   if(guiTexture.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            SwitchSound();
        } 
	}
    
    void FirstTimeSoundOn()
    {
        if(PlayerPrefs.GetInt("OneTimeSoundCheck")==0)
        {
            Debug.Log("SoundOn");
            PlayerPrefs.SetString("Sound", "On");
            PlayerPrefs.SetInt("OneTimeSoundCheck",1);
            AudioListener.volume=1;
          
            
        }
        
        
    }


    
    void CheckSound()
    {
        // Any value other than "On", including an empty string, counts as muted.
        if(PlayerPrefs.GetString("Sound")!="On")
        {
            AudioListener.volume=0;
            transform.guiTexture.guiTexture.texture = OffTexture;
        }
        else {
            AudioListener.volume=1;
            transform.guiTexture.guiTexture.texture = onTexture;
        }
    }
    
    void SwitchSound()
    {
        if(PlayerPrefs.GetString("Sound")!="On")
        {
            transform.guiTexture.guiTexture.texture = onTexture;
            Debug.Log("On");
            PlayerPrefs.SetString("Sound","On");
            AudioListener.volume=1;
        }
        else {
            AudioListener.volume=0;
            transform.guiTexture.guiTexture.texture = OffTexture;
            PlayerPrefs.SetString("Sound","Off");
            Debug.Log("Off");
        }
    }
}
