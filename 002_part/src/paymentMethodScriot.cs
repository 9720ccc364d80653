/*
 * Payment panel. Three tab methods each show exactly one of the Google Play, credit card or mobile
 * objects, and submitPressed branches on whichever is active. Google Play goes to the
 * InAppPurchases object, credit card opens a further panel, and any other case is treated as paid
 * at once. purchasedConfirmed then acts by the loaded scene name: the wheel's buttonHandler for
 * the two spin scenes, otherwise a form post of the saved email.
 */
using UnityEngine;
using System.Collections;

public class paymentMethodScriot : MonoBehaviour {
	public GameObject googleplay;
	public GameObject creditcard;
	public GameObject mobile;
	public GameObject wheel;
	public GameObject creditcardPanel;
	public GameObject trainingbox;
	public GameObject paymentAlert;
	public  InAppPurchases _iap;
	private buttonHandler _wheel;
	string _mailAddress;
	WWW www;
	WWWForm form;
	string baseUrl = "https://www.predictor.example/roulte/users/fbdata?";
    string secondURL = "https://www.predictor.example/users/isTraining?";

	// Use this for initialization
	void Start () {
		// Cached once here for purchasedConfirmed, so wheel must carry a buttonHandler before
		// Start runs.
		_wheel = (buttonHandler)wheel.GetComponent (typeof(buttonHandler));
	}

	public void creditCardPayment(){
		creditcard.SetActive (true);
		googleplay.SetActive (false);
		mobile.SetActive (false);
	}

	public void mobilePayment(){
		creditcard.SetActive (false);
		googleplay.SetActive (false);
		mobile.SetActive (true);
	}

	public void googleplayPayment(){
		creditcard.SetActive (false);
		googleplay.SetActive (true);
		mobile.SetActive (false);
	}

	void crossBtnPayment()
	{

		paymentAlert.SetActive(false);

		this.gameObject.SetActive(false);
	}

	public void purchasedConfirmed()
	{
       if (Application.loadedLevelName == "winningNumber")
       {
           _wheel.payBtn2nd();
       }
	   else if(Application.loadedLevelName == "rouletteSpin") {
		 
           _wheel.payBtn();
	   }
	   else
       {
			trainingbox.SetActive(false);

			form = new WWWForm();
			// With no saved email the request is skipped and the Main Camera is asked to show an
			// email popup. DontRequireReceiver avoids an error if no script handles the message.
			if(string.IsNullOrEmpty(PlayerPrefs.GetString("email"))){
				GameObject.Find("Main Camera").SendMessage("callEmailPopUp",SendMessageOptions.DontRequireReceiver);
			}else{
				form.AddField("email",PlayerPrefs.GetString("email"));
				www = new WWW(secondURL,form);   
				StartCoroutine(Postwait(www)); 
			}
			
       }
		// Runs after every branch, so the panel always closes once a purchase is confirmed.
		this.gameObject.SetActive(false);
	}

	IEnumerator Postwait(WWW w){
		yield return w;
		if(w.error == null){
			print(w.text.ToString());
			
		}
	}

	void submitPressed(){
		// activeInHierarchy is also false when a parent is inactive, so a hidden parent sends the
		// choice to the later branches.
		if (googleplay.activeInHierarchy) {
			if (Application.loadedLevelName == "winningNumber")
			{
				_iap.buyWinning();
			}
			else if (Application.loadedLevelName == "rouletteSpin")
			{

				_iap.buyPrediction();

			}
			else
			{
				_iap.buyTraining();
			}
				
		} 
		else if (creditcard.activeInHierarchy) {
			creditcardPanel.SetActive(true);
				
		} 
		else {
			purchasedConfirmed();
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
