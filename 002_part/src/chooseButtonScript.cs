/*
 * Drives a results screen where Start shows the four free-spin results and the table name, and
 * buttons open or close panels, slide them with iTween, or load other scenes. Sharing goes through
 * the tweet page or through Facebook. There a login callback fetches /me, posts email, id, name
 * and newsletter flag to the backend, then opens a feed dialog. The email popup validates the
 * typed address before posting it to a second endpoint. payBtn sets secondPayment, which button00
 * requires before sliding the result panel in, and swaps each result number's sprite to a glow
 * variant.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 
using System;
using Facebook.MiniJSON;

public class chooseButtonScript : MonoBehaviour {

	public GameObject resultPanel;
	public GameObject euroBttonPanel;
	public GameObject alertBox;
	public GameObject sharePanel;
	public GameObject infoPanel;
	public GameObject purchasePanel;
	public GameObject paymentPanel;
	public GameObject americanTable;
	public GameObject email_popUp;
	public UILabel title;
	public UILabel result;
	public UILabel email;
	public UILabel heading;
	private WWW www;
	private WWWForm form;
	/// <summary>
	/// Set only by payBtn; button00 does nothing until it is true.
	/// </summary>
	private bool secondPayment=false;
	string baseUrl = "https://www.game-backend.example/users/fbdata?";
	string secondURL = "https://www.game-backend.example/users/isTraining?";

	
	private const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
	private const string TWEET_LANGUAGE = "en";
	
	public bool IncludeFeedProperties = false;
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
	/// <summary>
	/// Private and never filled here, so when IncludeFeedProperties is true FB.Feed receives an
	/// empty dictionary.
	/// </summary>
	private Dictionary<string, string[]> FeedProperties = new Dictionary<string, string[]>();
	private string textToDisplay = "I am playing roulette casion game."; //showing the text to be tweeted
	
	private void purchaseConfirm()
		{
		purchasePanel.SetActive(true);
	}

	private void buyBtnPressed()
			{
		paymentPanel.SetActive (true);
		purchasePanel.SetActive (false);
		}

	private void Start()
	{
		
		// Init is skipped once FB.IsInitialized is true, for example after another scene already
		// initialized the SDK.
		if (!FB.IsInitialized)
		{
			FB.Init (this.OnInitComplete, this.OnHideUnity, null);
		}
		if(FB.IsLoggedIn)
		{
			print ("****");
		}
		// Joins the four static results from freeSpinScript, e.g. "7 , 12 , 0 , 33"; the leading
		// string.Empty keeps every + a string concatenation.
		result.text = string.Empty + freeSpinScript.result1 + " , " + freeSpinScript.result2+ " , " + freeSpinScript.result3 + " , " + freeSpinScript.result4;
		// tableSelected true means the European table, false the American one.
		if(homeButtonHandler.tableSelected==true)
		{
			title.text = "European Table";
		}
		else
		{
			title.text = "American Table";
		}

	}

	private void callEmailPopUp()
	{
		email_popUp.SetActive (true);
	}

	
	private void closePopUp()
	{
		purchasePanel.SetActive(false);
		infoPanel.SetActive (false);
	}
	private void OnInitComplete()
	{
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
	}
	
	private void OnHideUnity(bool isGameShown)
	{
		Debug.Log("Is game showing? " + isGameShown);
	}
	
	private void CallFBLogin()
	{
		FB.Login("email,publish_actions,user_friends", LoginCallback);
		print(":LoginCallback Called:");
	}
	
	/// <summary>
	/// Three outcomes: an error, a cancelled login (no error but still not logged in), or success,
	/// which alone requests the /me profile that FBAPICallback handles.
	/// </summary>
	void LoginCallback(FBResult result)
	{
		if (result.Error != null)
		{
			Debug.Log("Error Response:\n" + result.Error);
		}
		else if (!FB.IsLoggedIn)
		{
			Debug.Log("Login cancelled by Player");
		}
		else
		{
			Debug.Log("Login was successful!");
			FB.API("/me", Facebook.HttpMethod.GET, this.FBAPICallback);
		}
	}
	
	/// <summary>
	/// Returns the value stored under key cast to string, or string.Empty when the key is absent; a
	/// non-string value makes the cast throw.
	/// </summary>
	private string getDataValueForKey(Dictionary<string, object> dict, string key)
	{
		object objectForKey;
		if (dict.TryGetValue(key, out objectForKey))
		{
			return (string) objectForKey;
		}
		return string.Empty;
	}
	
	void FBAPICallback(FBResult result)
	{
		if (!string.IsNullOrEmpty(result.Error))
		{
			Debug.Log("FBAPICallback: Error getting user info: + " + result.Error);
		}
		else
		{
			// Json.Deserialize returns a Dictionary for a JSON object; the as-cast yields null for
			// any other shape.
			var dict = Json.Deserialize(result.Text) as Dictionary<string, object>;
			
			Dictionary<string, string> userData = new Dictionary<string, string>();
			userData["email"] = this.getDataValueForKey(dict, "email");
			userData["facebookId"] = this.getDataValueForKey(dict, "id");
			userData["name"] = this.getDataValueForKey(dict, "name");
			print("The FB ID "+userData["facebookId"]+userData["name"]+userData["email"]);
			// POST request code

			
			form = new WWWForm();
			form.AddField( "email", userData["email"] );
			form.AddField( "fb_id", userData["facebookId"] );
			form.AddField( "name", userData["name"]);
			// The newsletter value comes from the saved subs preference, which PlayerPrefs returns
			// as 0 when it was never set.
			form.AddField("newsletter",PlayerPrefs.GetInt("subs"));
			
			
			// Passing a form makes WWW send a POST; Postwait only waits and logs the reply.
			www = new WWW(baseUrl,form);
			StartCoroutine(Postwait(www));
			
			// The feed dialog opens right away, without waiting for the backend reply.
			CallFBFeed();
		}
		
	}
	
	
	/// <summary>
	/// Yields until the request finishes, then prints the body on success and does nothing on
	/// error.
	/// </summary>
	IEnumerator  Postwait(WWW w)
	{
		yield return w;
		if(w.error==null)
		{
			print (w.text.ToString());
			
		}
	}

	public static bool IsValidEmail(string email)
	{
		if (!System.Text.RegularExpressions.Regex.IsMatch(email, @"\A[a-z0-9]+([-._][a-z0-9]+)*@([a-z0-9]+(-[a-z0-9]+)*\.)+[a-z]{2,}\z"))
			return false;
		
		if (!System.Text.RegularExpressions.Regex.IsMatch(email, @"^(?=.{1,64}@.{4,64}$)(?=.{6,100}$).*"))
			return false;
		
		return true;
	}
	private void emailSubmit()
	{
		// Lowercased so the lowercase-only pattern in IsValidEmail accepts addresses typed with
		// capitals.
		string mail = email.text.ToLower();
		if(!IsValidEmail(mail))
		{
			heading.text = "Your email is invalid";
		}
		else
		{
			// The address is stored in PlayerPrefs and read back for the form, so it stays saved
			// after the popup closes.
			PlayerPrefs.SetString("email",mail);
			form = new WWWForm();
			form.AddField( "email", PlayerPrefs.GetString("email"));
			
			www = new WWW(secondURL,form);
			StartCoroutine(Postwait(www));
			email_popUp.SetActive(false);
		}
	}

	private void cancelBtn()
	{
		purchasePanel.SetActive (false);
			}

	private void alertCross()
	{
		alertBox.SetActive (false);
		purchasePanel.SetActive (false);
	}

	/// <summary>
	/// Marks the second payment as done. For each of the four results it finds the GameObject named
	/// by that number and swaps its button sprite and child sprite to blackGlow if the normal
	/// sprite contains black-circle, otherwise to redGlow. GameObject.Find returns null when no
	/// active object has that name, so every result must match one.
	/// </summary>
	private void payBtn()
	{
		secondPayment = true;
		alertBox.SetActive (false);
				if(GameObject.Find (freeSpinScript.result1.ToString()).GetComponent<UIImageButton>().normalSprite.Contains("black-circle"))
				{
			GameObject.Find(freeSpinScript.result1.ToString()).GetComponent<UIImageButton>().normalSprite = "blackGlow";
						GameObject.Find(freeSpinScript.result1.ToString()).GetComponentInChildren<UISprite>().spriteName="blackGlow";
				}
				else
				{
			GameObject.Find (freeSpinScript.result1.ToString()).GetComponent<UIImageButton>().normalSprite = "redGlow";
						GameObject.Find(freeSpinScript.result1.ToString()).GetComponentInChildren<UISprite>().spriteName="redGlow";
				}
				
				if(GameObject.Find (freeSpinScript.result2.ToString()).GetComponent<UIImageButton>().normalSprite.Contains("black-circle"))
				{
			GameObject.Find(freeSpinScript.result2.ToString()).GetComponent<UIImageButton>().normalSprite = "blackGlow";
						GameObject.Find(freeSpinScript.result2.ToString()).GetComponentInChildren<UISprite>().spriteName="blackGlow";
				}
				else
				{
			GameObject.Find (freeSpinScript.result2.ToString()).GetComponent<UIImageButton>().normalSprite = "redGlow";
						GameObject.Find(freeSpinScript.result2.ToString()).GetComponentInChildren<UISprite>().spriteName="redGlow";
				}
		
		if(GameObject.Find (freeSpinScript.result3.ToString()).GetComponent<UIImageButton>().normalSprite.Contains("black-circle"))
					{
			GameObject.Find(freeSpinScript.result3.ToString()).GetComponent<UIImageButton>().normalSprite = "blackGlow";
						GameObject.Find(freeSpinScript.result3.ToString()).GetComponentInChildren<UISprite>().spriteName="blackGlow";
					}
					else
					{
			GameObject.Find (freeSpinScript.result3.ToString()).GetComponent<UIImageButton>().normalSprite = "redGlow";
						GameObject.Find(freeSpinScript.result3.ToString()).GetComponentInChildren<UISprite>().spriteName="redGlow";
					}
		if(GameObject.Find (freeSpinScript.result4.ToString()).GetComponent<UIImageButton>().normalSprite.Contains("black-circle"))
						{
			GameObject.Find(freeSpinScript.result4.ToString()).GetComponent<UIImageButton>().normalSprite = "blackGlow";
							GameObject.Find(freeSpinScript.result4.ToString()).GetComponentInChildren<UISprite>().spriteName="blackGlow";
						}
						else
						{
			GameObject.Find (freeSpinScript.result4.ToString()).GetComponent<UIImageButton>().normalSprite = "redGlow";
							GameObject.Find(freeSpinScript.result4.ToString()).GetComponentInChildren<UISprite>().spriteName="redGlow";
						}
		print ("freeSpinScript.result1" + freeSpinScript.result1);
			}

	/// <summary>
	/// Escape, which Unity also reports for the Android back button, returns to the winningNumber
	/// scene.
	/// </summary>
	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			Application.LoadLevel ("winningNumber");
		}
	}

	
	/// <summary>
	/// After payBtn has run, slides the result panel to local x 0 and both table panels off to x
	/// -430.42, each over one second.
	/// </summary>
	public void button00()
	{
		if(secondPayment==true)
        {
            iTween.MoveTo(resultPanel, iTween.Hash("x", 0, "islocal", true, "time", 1));
            iTween.MoveTo(euroBttonPanel, iTween.Hash("x", -430.42f, "islocal", true, "time", 1));
            iTween.MoveTo(americanTable, iTween.Hash("x", -430.42f, "islocal", true, "time", 1));
            alertBox.SetActive(false);
        }
    }

	void CallFBFeed()
	{
		// Null means no extra properties; the dictionary is passed only when the inspector flag is
		// set.
		Dictionary<string, string[]> feedProperties = null;
		if (this.IncludeFeedProperties)
		{
			feedProperties = this.FeedProperties;
		}
		FB.Feed(
			toId: this.FeedToId,
			link: this.FeedLink,
			linkName: this.FeedLinkName,
			linkCaption: this.FeedLinkCaption,
			linkDescription: this.FeedLinkDescription,
			picture: this.FeedPicture,
			mediaSource: this.FeedMediaSource,
			actionName: this.FeedActionName,
			actionLink: this.FeedActionLink,
			reference: this.FeedReference,
			properties: feedProperties,
			callback: this.Callback
			);

	}
	
	/// <summary>
	/// Logs the feed outcome: an error, a non-empty reply, or an empty one.
	/// </summary>
	void Callback(FBResult result)
	{
		if (!string.IsNullOrEmpty(result.Error))
		{
			print ("Error Response:\n" + result.Error);
		}
		else if (!string.IsNullOrEmpty(result.Text))
		{
			print ("Success Response:\n" + result.Text);
		}
		else
		{
			print ("Empty Response\n");
		}
		
	}
	
	private void ShareToTwitter()
	{
		// Builds ?text=...&lang=en with both values URL-escaped so spaces and punctuation survive
		// in the query string.
		Application.OpenURL(TWITTER_ADDRESS +
		                    "?text=" + WWW.EscapeURL(textToDisplay) +
		                    "&lang=" + WWW.EscapeURL(TWEET_LANGUAGE));

	}

	public void backToHome()
	{
		Application.LoadLevel ("homeScreen");
	}

	/// <summary>
	/// Publishes at once when logged in. Otherwise it logs in with a shorter permission list than
	/// CallFBLogin, and a successful login reaches CallFBFeed through FBAPICallback.
	/// </summary>
	public void fbShare()
		{
		if(FB.IsLoggedIn)
		{
			CallFBFeed();
		}
		else
		{
			FB.Login("email,user_friends", LoginCallback);
		}
	}

	/// <summary>
	/// Moves the share panel in to local x 0 and the result panel out to x -430.42; backFromShare
	/// reverses this and parks the share panel at x 450.
	/// </summary>
	public void share()
		{
			iTween.MoveTo(sharePanel, iTween.Hash("x", 0, "islocal", true, "time", 1));
			iTween.MoveTo(resultPanel, iTween.Hash("x", -430.42f, "islocal", true, "time", 1));

	}

	public void backFromShare()
	{
		iTween.MoveTo(sharePanel, iTween.Hash("x", 450, "islocal", true, "time", 1));
		iTween.MoveTo(resultPanel, iTween.Hash("x", 0, "islocal", true, "time", 1));
		
	}

	public void tryAgain()
	{
		Application.LoadLevel ("freeSpinScreen");
	}


}
