/*
 * Prediction screen. Start shows the winning number and both flashing objects, then a repeating
 * timer toggles them together. The other methods switch between the payment panel, the payment box
 * and the alert box.
 */
using UnityEngine;

public class predictionPointScript : MonoBehaviour {

	public GameObject popUp;
	public GameObject winningNumber;
	public GameObject paymentBox;
	public GameObject euroFLashing;
	public GameObject americanFLasshing;
	public GameObject paymentPanel;
	public GameObject alertbox;

	/// <summary>
	/// Tick counter for showFlash: even counts show the objects and odd counts hide them.
	/// </summary>
	int flash;
	// Use this for initialization
	void Start () {
		winningNumber.SetActive (true);


		euroFLashing.SetActive (true);
		americanFLasshing.SetActive (true);
		
		//make it flash after 1 sec
		InvokeRepeating ("showFlash", 1f, 0.25f);


	}

	void paymentConfirmed()
	{
		paymentBox.SetActive(true);
		alertbox.SetActive(false);
	}

	void removePanel()
	{
		paymentPanel.SetActive (false);
		paymentBox.SetActive(false);
		alertbox.SetActive(true);
	}

	void showalertpayment()
	{
		alertbox.SetActive(true);
	}
	void showPaymentOption()
	{
		paymentPanel.SetActive (true);
		paymentBox.SetActive (false);
	}

	void showFlash()
	{
		flash++;

		// Starts at 0, so the first tick, 1 s after Start, makes it 1 and hides them. After that
		// they are on for 0.25 s and off for 0.25 s.
		if (flash % 2 == 0) {
			winningNumber.SetActive(true);

				
				euroFLashing.SetActive(true);
				americanFLasshing.SetActive(true);
				
		} 
		else 
		{
			winningNumber.SetActive(false);

				euroFLashing.SetActive(false);
				americanFLasshing.SetActive(false);
				
		}

	}

	void alertCrossPredicition()
	{
		popUp.SetActive (false);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
