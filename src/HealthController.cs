public class HealthController : UnityEngine.MonoBehaviour {
    private UnityEngine.GUITexture HealthTexture;
    private int hitCount;
    private float GUIPageWidth = 1280f;
    private float GUIPageHeight = 800f;
    public HealthController() {
    }
    private void Start() {
        // If an object with this name already exists, HealthTexture stays null and every hit is
        // ignored.
        if (UnityEngine.GameObject.Find("HealthTexture") == null) {
            UnityEngine.GameObject healthObject = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("HealthTexture")) as UnityEngine.GameObject;
            HealthTexture = healthObject.guiTexture;
            HealthTexture.transform.position = new UnityEngine.Vector3(0f, 0.8f, 2f);
            GuiTextureSizer(HealthTexture, 200f, 20f);
        }
    }
    private void Update() {
    }
    private void OnTriggerEnter(UnityEngine.Collider col) {
        UnityEngine.Debug.Log("Hited On Trigger");
        if (col.gameObject.tag == "Untagged" && HealthTexture) {
            hitCount++;
            UnityEngine.Debug.Log("Hit The car");
            // Thresholds are checked highest first; only the 18th hit sends Rank6.
            if (hitCount >= 18) {
                GuiTextureSizer(HealthTexture, 0f, 20f);
                if (hitCount == 18) {
                    UnityEngine.GameObject.Find("Rank").SendMessage("Rank6");
                }
            } else if (hitCount >= 10) {
                GuiTextureSizer(HealthTexture, 50f, 20f);
            } else if (hitCount >= 5) {
                GuiTextureSizer(HealthTexture, 100f, 20f);
            }
        }
    }
    private void GuiTextureSizer(UnityEngine.GUITexture GUITextureName, float GUITextureWidth, float GUITextureHeight) {
        // Sizes are for a 1280x800 page scaled to the screen, e.g. width 200 on a 1920-wide screen
        // gives 300 pixels.
        GUITextureName.pixelInset = new UnityEngine.Rect(0f, 0f, UnityEngine.Screen.width * (GUITextureWidth / GUIPageWidth), UnityEngine.Screen.height * (GUITextureHeight / GUIPageHeight));
    }
}
