/*
 * Shows a health bar if no HealthTexture object exists yet, then shrinks it as untagged colliders
 * enter this trigger, notifying Rank when it empties. Sizes use 1280x800 design pixels scaled to
 * the screen.
 */
using UnityEngine;

public class HealthController : MonoBehaviour {
    private GUITexture HealthTexture;
    private int hitCount;
    /// <summary>
    /// Design resolution that widths and heights passed to GuiTextureSizer are measured against.
    /// </summary>
    private float GUIPageWidth = 1280f;
    private float GUIPageHeight = 800f;
    public HealthController() {
    }
    private void Start() {
        if (GameObject.Find("HealthTexture") == null) {
            GameObject healthObject = Object.Instantiate(Resources.Load("HealthTexture")) as GameObject;
            HealthTexture = healthObject.guiTexture;
            HealthTexture.transform.position = new Vector3(0f, 0.8f, 2f);
            GuiTextureSizer(HealthTexture, 200f, 20f);
        }
    }
    private void Update() {
    }
    private void OnTriggerEnter(Collider col) {
        Debug.Log("Hited On Trigger");
        // When Start found an existing bar, the field stays unset, so hits are never counted.
        if (col.gameObject.tag == "Untagged" && HealthTexture) {
            hitCount++;
            Debug.Log("Hit The car");
            // Thresholds are checked highest first; only the 18th hit sends Rank6.
            if (hitCount >= 18) {
                GuiTextureSizer(HealthTexture, 0f, 20f);
                if (hitCount == 18) {
                    GameObject.Find("Rank").SendMessage("Rank6");
                }
            } else if (hitCount >= 10) {
                GuiTextureSizer(HealthTexture, 50f, 20f);
            } else if (hitCount >= 5) {
                GuiTextureSizer(HealthTexture, 100f, 20f);
            }
        }
    }
    private void GuiTextureSizer(GUITexture GUITextureName, float GUITextureWidth, float GUITextureHeight) {
        // Example: width 200 on a 1920-wide screen gives 1920 * 200 / 1280 = 300 pixels.
        GUITextureName.pixelInset = new Rect(0f, 0f, Screen.width * (GUITextureWidth / GUIPageWidth), Screen.height * (GUITextureHeight / GUIPageHeight));
    }
}
