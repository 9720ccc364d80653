// Plain sign-in stand-in for the Facebook SDK. Login signs in the account that the host's user
// typed into its sign-in dialog (the host's `fb` command); with none typed the login is cancelled.
// The callbacks are answered at once. Json hands on to System.Text.Json.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

public delegate void InitDelegate();
public delegate void HideUnityDelegate(bool isGameShown);
public delegate void FacebookDelegate(FBResult result);

public class FBResult {
	public FBResult(string text, string error) {
		Text = text;
		Error = error;
	}

	public string Text { get; private set; }
	public string Error { get; private set; }
}

public static class FB {
	static readonly List<string> accounts = new List<string>();
	static string typedEmail, typedName;
	static string email, name;
	static int feedPosts;

	public static bool IsInitialized { get; private set; }

	public static bool IsLoggedIn {
		get { return email != null; }
	}

	static string userId {
		get { return (100001 + accounts.IndexOf(email)).ToString(); }
	}

	// The account that the user types into the sign-in dialog.
	internal static void TypeAccount(string typedEmail, string typedName) {
		FB.typedEmail = typedEmail;
		FB.typedName = typedName;
		if (!accounts.Contains(typedEmail))
			accounts.Add(typedEmail);
	}

	internal static void Reset() {
		IsInitialized = false;
		typedEmail = typedName = email = name = null;
	}

	/// <summary>
	/// Calls onInitComplete and ignores onHideUnity and authResponse, so the game is never told it
	/// was hidden, as the Facebook SDK does when its dialogs cover the game.
	/// </summary>
	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null, string authResponse = null) {
		IsInitialized = true;
		onInitComplete();
	}

	public static void Login(string scope = "", FacebookDelegate callback = null) {
		email = typedEmail;
		name = typedName;
		callback(new FBResult(IsLoggedIn ? JsonSerializer.Serialize(new { user_id = userId }) : "{\"is_logged_in\":false}", null));
	}

	/// <summary>
	/// Only /me is answered, with the signed-in account's id, name and email, and the method
	/// argument is ignored; any other path gets an error, where the Graph API serves many paths.
	/// </summary>
	public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback) {
		if (!IsLoggedIn)
			callback(new FBResult(string.Empty, "An active access token must be used"));
		else if (query != "/me")
			callback(new FBResult(string.Empty, "Unknown path " + query));
		else
			callback(new FBResult(JsonSerializer.Serialize(new { id = userId, name = name, email = email }), null));
	}

	/// <summary>
	/// Prints the post and hands back its id without showing Facebook's feed dialog, and ignores
	/// every argument but callback.
	/// </summary>
	public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null, FacebookDelegate callback = null) {
		if (!IsLoggedIn) {
			callback(new FBResult(string.Empty, "An active access token must be used"));
			return;
		}
		string post = JsonSerializer.Serialize(new { id = userId + "_" + ++feedPosts });
		System.Console.WriteLine("[feed] " + name + " " + post);
		callback(new FBResult(post, null));
	}
}

namespace Facebook {
	public enum HttpMethod { GET, POST, DELETE }
}

namespace Facebook.MiniJSON {
	public static class Json {
		// Objects become dictionaries, arrays lists, and numbers long or double.
		public static object Deserialize(string json) {
			using (JsonDocument document = JsonDocument.Parse(json))
				return Value(document.RootElement);
		}

		static object Value(JsonElement element) {
			switch (element.ValueKind) {
			case JsonValueKind.Object:
				return element.EnumerateObject().ToDictionary(p => p.Name, p => Value(p.Value));
			case JsonValueKind.Array:
				return element.EnumerateArray().Select(Value).ToList();
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				long whole;
				return element.TryGetInt64(out whole) ? (object)whole : element.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}
	}
}
