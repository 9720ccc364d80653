using UnityEngine;
using System.Collections;
using Facebook;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class loginScreen : MonoBehaviour {
	WWW www;
	WWWForm form;
	public GameObject tickBTn;
	public GameObject popUp;
	public GameObject lastPopUP;
	public GameObject exitPanel;
	public UILabel email;
	public UILabel heading;
	string _mailAddress;
	string baseUrl = "https://www.predictor.example/users/fbdata?";
	string secondUrl = "https://www.predictor.example/users/newsletteractivation?";

	/// <summary>
	/// Where user's friend will receive the post
	/// </summary>
	public string FeedToId = string.Empty;

	public string FeedLink = string.Empty;
	public string FeedLinkName = string.Empty;
	public string FeedLinkCaption = string.Empty;
	public string FeedLinkDescription = string.Empty;
	public string FeedPicture = string.Empty;
	public string FeedMediaSource = string.Empty;

	public string FeedActionName = string.Empty;

	public string FeedActionLink = string.Empty;
	public string FeedReference = string.Empty;
	public bool IncludeFeedProperties = false;
	Dictionary<string, string[]> FeedProperties = new Dictionary<string, string[]>();

	void crossMe(){
		lastPopUP.SetActive(false);
	}
	
	/// <summary>
	/// Email ID validation in c#, Retrun true or false.
	/// </summary>
	/// <param name="email">email</param>
	public static bool IsValidEmail(string email)
	{
		// Only lowercase letters match, so callers lower-case the address first.
		var regex = "\\A[a-z0-9]+([-._][a-z0-9]+)*@([a-z0-9]+(-[a-z0-9]+)*\\.)+[a-z]{2,}\\z";
		var lengthRegex = "^(?=.{1,64}@.{4,64}$)(?=.{6,100}$).*";
		return Regex.IsMatch(email, regex) && Regex.IsMatch(email, lengthRegex);
	}

	void submitBtnPressed(){
		_mailAddress = email.text;

		// The lower-cased address is what gets validated, sent and stored.
		if (IsValidEmail (_mailAddress.ToLower ())) {
			popUp.SetActive(false);
			
			//			hit so the email is save in database
			WWWForm newsletterForm = new WWWForm();
			newsletterForm.AddField("email",_mailAddress.ToLower());
			www = new WWW(secondUrl,newsletterForm);   
			// The popup closes and the tick shows without waiting for the server reply.
			StartCoroutine(Postwait(www));  
			
			
			
			PlayerPrefs.SetString("email",_mailAddress.ToLower());
			//			set subscribtion so we can remove it from subscribtion as well
			PlayerPrefs.SetInt("subs",1);
			
			tickBTn.SetActive(true);
			lastPopUP.SetActive(true);
			// Restores the prompt text for the next time the popup opens.
			heading.text = "Enter email";
			
		} else {
			heading.text = "Your email is invalid";
		}
	}

	void Start () 
	{
		//set subscription tick true and false
		if(PlayerPrefs.GetInt("subs") == 0){
			tickBTn.SetActive(false);
		}else{
			tickBTn.SetActive(true);
		}
	
		// Initialize the Facebook SDK
		if (!FB.IsInitialized)
			FB.Init(OnInitComplete, OnHideUnity);

		if (FB.IsLoggedIn) {
			
			print("****");
		}

	}

	/// <summary>
	/// A missing key gives an empty string. A present value must be a string or the cast throws,
	/// and dict must not be null.
	/// </summary>
	string getDataValueForKey(Dictionary<string, object> dict, string key)
	{
		object objectForKey;
		if (dict.TryGetValue (key, out objectForKey))
			return (string)objectForKey;
		else
			return string.Empty;
	}

	void subscribeBtnPressed(){

		//if not subscribed then subscribe
		if(PlayerPrefs.GetInt("subs") == 0){

		// When not logged in this only opens the popup, and subs stays 0 until an email is
		// submitted there.
		if(FB.IsLoggedIn == false)
		{
				popUp.SetActive(true);
		}
		else{
				lastPopUP.SetActive(true);
				PlayerPrefs.SetInt("subs",1);

				tickBTn.SetActive(true);
			}
		}
		else{
//			unsubscribe them
			PlayerPrefs.SetInt("subs",0);
			tickBTn.SetActive(false);
		}

	}



	void crossFB(){
		popUp.SetActive(false);
	}

	private void OnInitComplete()
	{
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
		
		
	}
	
	private void OnHideUnity(bool isGameShown)
	{
		Debug.Log("Is game showing? " + isGameShown);
	}
	void CallFBLogin()
	{
		FB.Login("email,publish_actions,user_friends",LoginCallback);
		print (":LoginCallback Called:");
	}
	
	void LoginCallback(FBResult result)
	{
		if (result.Error != null)
			Debug.Log("Error Response:\n" + result.Error);
		else if (!FB.IsLoggedIn) 
		{
			Debug.Log("Login cancelled by Player");
		}
		else 
		{
			Debug.Log("Login was successful!");
			FB.API("/me", Facebook.HttpMethod.GET, FBAPICallback);
		}
	}
	void FBAPICallback(FBResult result)
	{
		if (!string.IsNullOrEmpty (result.Error)) {
			Debug.Log ("FBAPICallback: Error getting user info: + " + result.Error);
		} else {

			var obj = Facebook.MiniJSON.Json.Deserialize(result.Text) as Dictionary<string, object>;
			var profile = new Dictionary<string, string>();
			// Fields absent from the response, such as an email that was not granted, become empty
			// strings.
			profile["email"] = getDataValueForKey(obj, "email");
			profile["facebookId"] = getDataValueForKey(obj, "id");
			profile["name"] = getDataValueForKey(obj, "name");

			print("The FB ID "+profile["facebookId"]+profile["name"]+profile["email"]);

			form = new WWWForm();
			// Overwrites any saved email, even with an empty one.
			PlayerPrefs.SetString("email",profile["email"]);

			form.AddField("email",profile["email"]);
			form.AddField("fb_id",profile["facebookId"]);
			form.AddField("name",profile["name"]);
			// Sends the current subscription flag as "0" or "1".
			form.AddField("newsletter",PlayerPrefs.GetInt("subs").ToString());
			print(form.data);

			www = new WWW(baseUrl,form);   
			StartCoroutine(Postwait(www));    


			//		after wards post this
			CallFBFeed();

			

		}
	}

	IEnumerator Postwait(WWW w){
		yield return w;
		// On error nothing is logged and the request is not retried.
		if(w.error == null){
			
			print(w.text.ToString());
			
		}
	}
	/// <summary>
	/// This function will post feed in the friend's wall and the user's
	/// </summary>
	void CallFBFeed()
	{
		// Stays null unless IncludeFeedProperties is set.
		Dictionary<string, string[]> feedProperties = null; // To be passed in the Dialog Call
		
		// Only include feed property if the bool is checked as true
		if (IncludeFeedProperties)
			feedProperties = FeedProperties;
		
		FB.Feed(FeedToId, FeedLink, FeedLinkName, FeedLinkCaption, FeedLinkDescription
		        , FeedPicture, FeedMediaSource, FeedActionName, FeedActionLink, FeedReference
		        , feedProperties, Callback);
	
	}
	
	
	/// <summary>
	/// This function is a event thrown on Sucess or error in the Feed operation
	/// </summary>
	void Callback(FBResult result)
	{
		if(!string.IsNullOrEmpty (result.Error))
		{
			//  There were errors
			print ("Error Response:\n" + result.Error);

		}
		else if (!string.IsNullOrEmpty (result.Text)) 
		{
			// Success
			print ("Success Response:\n" + result.Text);
			// Only a non-empty success reply moves on; errors and empty replies stay on this
			// screen.
			nextSceen();
		} 
		else 
		{
			print ("Empty Response\n");

		}

	}


	void gotoWeb(){
		Application.OpenURL ("http://predictor.example/");

	}


	void fbLogin() {
		// Asks only for email and user_friends, whereas CallFBLogin also asks for publish_actions.
		FB.Login("email,user_friends", LoginCallback); 
	}



	void pressedYes(){
		Application.Quit ();
	}

	void pressedNo(){
		exitPanel.SetActive (false);
	}

	void nextSceen(){
		Application.LoadLevel ("homeScreen");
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
