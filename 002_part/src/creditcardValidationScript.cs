/*
 * Handles a card payment form. Update inserts separators as the user types.
 * submitCreditCarddetails checks minimum lengths and the email, strips the separators and POSTs
 * card, billing and amount fields to a payment endpoint, with the amount set by the loaded scene.
 * Postwait reads the JSON reply and either shows a decline or error text in invalidBox, or hides
 * this panel and calls purchasedConfirmed on the paymentPanel's paymentMethodScriot.
 */
using UnityEngine;

using System.Collections;

public class creditcardValidationScript : MonoBehaviour {

	public UIInput creditCardNum;
	public UIInput ccv;
	public UIInput exp;
	private string _ccNUm;
	private string _expDate;
	public UnityEngine.GameObject invalidBox;
	public UILabel result;
	
	private WWW www;
	private WWWForm form;
	string secondUrl= "https://game-backend.example/app/webroot/files/directpost.php?";
	
	void Start () 
	{
		// Caches the paymentMethodScriot on paymentPanel; Postwait needs it to confirm a purchase.
		_pay = (paymentMethodScriot)this.paymentPanel.GetComponent (typeof(paymentMethodScriot));
	}
	
	private void crossCreditCardPanel()
	{
		this.gameObject.SetActive(false);
	}
	
	public UnityEngine.GameObject paymentPanel; 
	paymentMethodScriot _pay;
	
	public void checkCreditCard()
	{
		print ("Now");
	}
	
	public UIInput firstName; 
	public UIInput lastName;
	public UIInput address; 
	public UIInput city; 
	public UIInput state;
	public UIInput country; 
	public UIInput zip; 
	public UIInput number; 
	public UIInput email; 
	
	
	
	void Update () 
	{
		
		// Adds a dash after each group of four digits: at lengths 4, 9 and 14 the text becomes
		// "1234-", "1234-5678-" and so on, up to 19 characters.
		if(creditCardNum.label.text.Length==4 || creditCardNum.label.text.Length==9 ||creditCardNum.label.text.Length==14 )
		{
			creditCardNum.value = creditCardNum.label.text +"-";
		}
		// Two month digits get a slash appended, giving the MM/YY layout.
		if(exp.label.text.Length==2)
		{
			exp.value = exp.label.text +"/";
		}
		

	
	}
	
	public void checkCCN()
	{
		
	}
	
	public void checkDate()
	{

	}

	private void crossBtnPressed()
	{
			invalidBox.SetActive(false);
	}
	
	public static bool IsValidEmail(string email)
	{
		if (!System.Text.RegularExpressions.Regex.IsMatch(email, @"\A[a-z0-9]+([-._][a-z0-9]+)*@([a-z0-9]+(-[a-z0-9]+)*\.)+[a-z]{2,}\z"))
			return false;
		
		if (!System.Text.RegularExpressions.Regex.IsMatch(email, @"^(?=.{1,64}@.{4,64}$)(?=.{6,100}$).*"))
			return false;
		
		return true;
	}
	
	
	public void submitCreditCarddetails()
	{
		print ("Hello");
		// 19 is four groups of four plus three dashes and 5 is MM/YY; only minimum lengths are
		// checked here.
		if(creditCardNum.label.text.Length<19 || ccv.label.text.Length<3 || exp.label.text.Length<5)
		{
			invalidBox.SetActive(true);
			result.text = "Invalid Credit Card Number";
		}

		else if(!IsValidEmail(email.label.text.ToLower()))
		{
			invalidBox.SetActive(true);
			result.text = "Your email is invalid";
		}
		
		else
		{
			WWWForm form = new WWWForm ();
			string ccNumber;
			// Skips the dashes at indexes 4, 9 and 14, so "1234-5678-9012-3456" becomes
			// "1234567890123456", and the expiry MM/YY becomes MMYY.
			ccNumber =creditCardNum.label.text.Substring(0,4);
			ccNumber+=creditCardNum.label.text.Substring(5,4);
			ccNumber+=creditCardNum.label.text.Substring(10,4);
			ccNumber+=creditCardNum.label.text.Substring(15,4);

			string expiryDate;
			expiryDate=exp.label.text.Substring(0,2);
			expiryDate+=exp.label.text.Substring(3,2);

			form.AddField ("ccnumber", ccNumber);
			form.AddField ("cvv", ccv.label.text);
			form.AddField ("ccexp", expiryDate);
			form.AddField("firstName",firstName.label.text);
			form.AddField("lastName",lastName.label.text);
			form.AddField("address",address.label.text);
			form.AddField("city",city.label.text);
			form.AddField("state",state.label.text);
			form.AddField("country",country.label.text);
			form.AddField("zip",zip.label.text);
			form.AddField("phone",number.label.text);
			form.AddField("email",email.label.text.ToLower());
			PlayerPrefs.SetString("email",email.label.text.ToLower());
			// Prints only the last four digits, taken by Substring(12) of the 16-digit number.
			print("ccNUMBER_  " + "************" + ccNumber.Substring(12));
			// The amount is 99.99 from the winningNumber scene and 4.99 from any other scene.
			if(Application.loadedLevelName=="winningNumber")
			{
				form.AddField("amount","99.99");
			}
			else if(Application.loadedLevelName=="rouletteSpin")
			{
				form.AddField("amount","4.99");
			}
			else
			{
				form.AddField("amount","4.99");
			}
			www = new WWW(secondUrl,form);
			StartCoroutine(Postwait(www));
		}
	}
	
	
	
	
	
	IEnumerator  Postwait(WWW w)
	{
				
		yield return w;
		if(w.error==null)
		{
			print (w.text.ToString());
			JSONObject _serverResponse = new JSONObject(w.text.ToString());
			print(_serverResponse.GetField("response").ToString());
			// Tests the text of the response field. Containing "2" shows a decline; otherwise
			// containing "1" confirms the purchase; otherwise responsetext is shown. The "2" test
			// runs first, so a value containing both counts as declined.
			if(_serverResponse.GetField ("response").ToString ().Contains ("2")) {
				
				invalidBox.SetActive (true);
				result.text = "Transaction Declined";
			} else if (_serverResponse.GetField ("response").ToString ().Contains ("1")) {
				this.gameObject.SetActive (false);
				_pay.purchasedConfirmed ();
			} else {
			invalidBox.SetActive (true);
			result.text = _serverResponse.GetField("responsetext").ToString();
			}
	
		}
		else
		{
			print (w.text.ToString());
			invalidBox.SetActive(true);
			result.text = "Invalid Credit Card Number";
		}
	}

}
