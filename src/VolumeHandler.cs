/*
 * Finds the tagged player, AI and camera objects at start and sets the global listener volume from
 * a static 0/1 flag; a coroutine hides the player and enemies and silences this object's audio for
 * three seconds.
 */
using UnityEngine;
using System.Collections;

public class VolumeHandler : MonoBehaviour {
    public GameObject player;
    public GameObject[] enemy;
    /// <summary>
    /// Only 0 and 1 change the volume; any other value leaves it unchanged.
    /// </summary>
    public static int soundvol = 1;
    public GameObject cam;
	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag("Player");
		enemy = GameObject.FindGameObjectsWithTag("AI");
		cam = GameObject.FindWithTag("MainCamera");
        CheckVolume();
        Debug.Log(soundvol);
	}
	
	// Update is called once per frame
	void Update () {
	}

    void CheckVolume() {
        Debug.Log(soundvol);
        if (soundvol == 1) {
            AudioListener.volume = 1f;
        }
        if (soundvol == 0) {
            AudioListener.volume = 0f;
        }
    }

    IEnumerator StopBgSound(){
        for (int i = 0; i < enemy.Length; i++)
        {
            enemy[i].gameObject.SetActive(false);
        }
        player.gameObject.SetActive(false);
        audio.enabled = false;
        // After the wait only the audio comes back; the player and enemies stay inactive.
        yield return new WaitForSeconds(3.0f);
        audio.enabled = true;
    }
}
