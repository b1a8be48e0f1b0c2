using UnityEngine;

public class EasyFlow_DynamicObjectHandler : MonoBehaviour {
void Awake () {
				// This script will automaticaly addd the EasyflowObject component to all meshes inside the object containing this script.
				// Usefull if you have many objects that need to have the Occlusion behavior in a level.
				// Warning: This scripts should not be attached on ground surface, islands or other big landmass objects
					if (enabled == true) {
						// Any exception is swallowed, so meshes after a failure may be left
						// without the component.
						try {
								// This includes this object itself and skips inactive children.
								MeshFilter[] meshList = transform.GetComponentsInChildren<MeshFilter> ();
								foreach (MeshFilter g in meshList) {
										g.gameObject.AddComponent<EasyflowObject> ();
								}

								// An object with both mesh types gets the component twice.
								SkinnedMeshRenderer[] skinnedMeshList = transform.GetComponentsInChildren<SkinnedMeshRenderer> ();
								foreach (SkinnedMeshRenderer g in skinnedMeshList) {
										g.gameObject.AddComponent<EasyflowObject> ();
						
								}
						} catch {
						}
			}
	
	}

	void Start () {
	
	}
}
