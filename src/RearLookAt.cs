using UnityEngine;

public class RearLookAt : MonoBehaviour {
    public Transform target; // your target's Transform
	// Update is called once per frame
	void Update () {
		// This vector runs from the target to this object, so the camera faces away from the
		// target.
		Vector3 targetDir = transform.localPosition - target.localPosition; // calculate the vector distance between your position and target position
	    Quaternion targetRot = Quaternion.LookRotation(targetDir); // You rotate to face the target
        transform.localRotation = targetRot; 
	}
}
