/*
 * Home screen: picks the American or European table and loads the spin scene, and shows or hides
 * the info and exit panels.
 */
using UnityEngine;

public class homeButtonHandler : MonoBehaviour {

	public GameObject infoPanel;
	public GameObject exitPanel;
	/// <summary>
	/// Static, so the choice outlives the scene load. True means European; mainSceneScript and
	/// winningNumberStart read it.
	/// </summary>
	public static bool tableSelected = false;
	// Use this for initialization

	void Start () {

		PlayerPrefs.DeleteAll ();

		if(PlayerPrefs.GetInt("FirstTime") == 1){
			infoPanel.SetActive(false);
		}
		PlayerPrefs.SetInt ("FirstTime", 1);

	}

	public void americanTable(){
	
		tableSelected = false;
		Application.LoadLevel ("freeSpinScreen");

	}

	public void euroTable(){
		tableSelected = true;
		Application.LoadLevel ("freeSpinScreen");
	}

	public void backFromSettings(){
		infoPanel.SetActive (false);
	}

	public void settingBtnPressed(){
		infoPanel.SetActive (true);

	}

	void pressedYes(){
		Application.Quit ();
	}

	void pressedNo(){
		exitPanel.SetActive (false);
	}

	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			// Ask if you wanna quit app
			exitPanel.SetActive(true);
			
		}
	}
}
