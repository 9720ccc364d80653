/*
 * Shows the first webcam's live feed on this object's material. On the button click it copies the
 * current frame into a shared texture, shows it on the result object, stops the camera and loads
 * the gamePlay scene.
 */
using UnityEngine;

public class cameraController : MonoBehaviour {

	public string deviceName;
	WebCamTexture wct;
	public GameObject result;
	/// <summary>
	/// Static, so the captured frame is still reachable after the scene change in TakeSnapshot.
	/// </summary>
	static public Texture2D snap;
	private int _CaptureCounter;
	void Start () 
	{
		// Alugar a primeira webcam
		WebCamDevice[] devices = WebCamTexture.devices;
		deviceName = devices[0].name; 
		// Aplicar a mesma na textura
		wct = new WebCamTexture (deviceName, 400, 300, 12);
		renderer.material.mainTexture = wct;
		wct.Play ();

	}

	void OnGUI()
	{
		if (GUI.Button (new Rect(100, 70, 100, 30), "Click"))
		{
			TakeSnapshot();
		}
	}

	void TakeSnapshot()
	{
		snap = new Texture2D(wct.width, wct.height);
		snap.SetPixels(wct.GetPixels());
		snap.Apply();
		wct.Stop();

		result.renderer.material.mainTexture = snap;

		Application.LoadLevel("gamePlay");
	}



}
