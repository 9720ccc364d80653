using UnityEngine;

public class mainSceneScript : MonoBehaviour {

	public GameObject americanTable;
	public Texture2D erroDesign,amDesign;
	// Use this for initialization
	void Start () {
// if true then europeab swap design
		if(homeButtonHandler.tableSelected){
				// Child index 1 must hold the renderer. erroDesign is used for European, amDesign
				// for American.
				americanTable.transform.GetChild(1).renderer.material.mainTexture = erroDesign;
		}else{
			americanTable.transform.GetChild(1).renderer.material.mainTexture = amDesign;
			}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
