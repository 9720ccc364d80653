using UnityEngine;

public class addface : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Read only once here, so later snaps never reach this object.
		renderer.material.mainTexture = cameraController.snap;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
