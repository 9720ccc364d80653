/*
 * Offers Facebook and Twitter sharing from the free-spin scene and records a share in PlayerPrefs.
 * Facebook sharing logs in if needed, fetches /me, saves the email, and posts the profile and
 * newsletter flag to the backend. It then opens a feed dialog. A non-empty feed reply or opening
 * the tweet page sets shareDone to 1, and a feed success also resets freeSpinNum to 1 once it has
 * reached 20.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 
using Facebook.MiniJSON;

public class freeSpinSCeneScript : MonoBehaviour {

	public GameObject sharePanel;

	private WWW www;
	private WWWForm form;
	string baseUrl = "https://www.game-backend.example/users/fbdata?";
	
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
	private Dictionary<string, string[]> FeedProperties = new Dictionary<string, string[]>();
	private string textToDisplay = "I am playing roulette casion game."; //showing the text to be tweeted

	void Start ()
	{
		
		if (!FB.IsInitialized)
		{
			// Initializes the SDK only if no earlier scene already did.
			FB.Init (this.OnInitComplete, this.OnHideUnity, null);
		}
		if(FB.IsLoggedIn)
		{
			print ("****");
		}
		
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
	/// Missing keys give string.Empty, so absent profile fields still reach the form as empty
	/// values.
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
			var dict = Json.Deserialize(result.Text) as Dictionary<string, object>;
			
			Dictionary<string, string> userData = new Dictionary<string, string>();
			userData["email"] = this.getDataValueForKey(dict, "email");
			userData["facebookId"] = this.getDataValueForKey(dict, "id");
			userData["name"] = this.getDataValueForKey(dict, "name");
			print("The FB ID "+userData["facebookId"]+userData["name"]+userData["email"]);
			
			form = new WWWForm();
			// Stores the Facebook email under the same email key that the email popup and card
			// form write to.
			PlayerPrefs.SetString("email",userData["email"]);
			form.AddField( "email", userData["email"] );
			form.AddField( "fb_id", userData["facebookId"] );
			form.AddField( "name", userData["name"]);
			// The subs preference, 0 when unset, is sent as a string here.
			form.AddField("newsletter", PlayerPrefs.GetInt("subs").ToString());
			print (form.data);
			
			www = new WWW(baseUrl,form);
			StartCoroutine(Postwait(www));
			
			// The feed opens without waiting for the backend POST to finish.
			CallFBFeed();
		}
		
	}
	
	
	IEnumerator  Postwait(WWW w)
	{
		yield return w;
		if(w.error==null)
		{
			print (w.text.ToString());
			
		}
	}

	void CallFBFeed()
	{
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
	
	void Callback(FBResult result)
	{
		// Only a non-empty reply counts as a share; an error or an empty reply leaves the
		// preferences untouched.
		if (!string.IsNullOrEmpty(result.Error))
		{
			print ("Error Response:\n" + result.Error);
		}
		else if (!string.IsNullOrEmpty(result.Text))
		{
			print ("Success Response:\n" + result.Text);
			PlayerPrefs.SetInt("shareDone",1);
			// A count of 20 or more drops back to 1, e.g. 20 becomes 1, while 19 stays 19.
			if(PlayerPrefs.GetInt("freeSpinNum")>=20)
			{
				PlayerPrefs.SetInt("freeSpinNum",1);
			}

		}
		else
		{
			print ("Empty Response\n");
		}
		
	}
	
	private void ShareToTwitter()
	{
		Application.OpenURL(TWITTER_ADDRESS +
		                    "?text=" + WWW.EscapeURL(textToDisplay) +
		                    "&lang=" + WWW.EscapeURL(TWEET_LANGUAGE));
		// shareDone is set as soon as the tweet page opens, whether or not anything gets posted.
		PlayerPrefs.SetInt("shareDone",1);

	}

	/// <summary>
	/// Shares at once when logged in; otherwise the login callback leads to the feed after the /me
	/// fetch.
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
	/// showSharePanel and crossBtnShare switch the share panel on and off.
	/// </summary>
	private void showSharePanel()
		{
			sharePanel.SetActive(true);
	}
	private void crossBtnShare()
		{
		sharePanel.SetActive (false);
				}

	// Update is called once per frame
	void Update () {
	
	}
}
