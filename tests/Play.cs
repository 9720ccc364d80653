using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The levels share the engine's static state, as the scripts do: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the levels through the host, as a player would, and reads what they show.
public abstract class Play : IDisposable {
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	readonly Host host;

	protected Play() {
		Console.SetOut(output);
		host = new Host();
	}

	public void Dispose() {
		Console.SetOut(console);
	}

	protected void Run(params string[] commands) {
		foreach (string command in commands)
			host.Run(command);
	}

	// Starts on homeScreen and picks a table, as the game does before every wheel.
	protected void Table(bool european, params string[] prefs) {
		Run("load homeScreen", european ? "press Main Camera euroTable" : "press Main Camera americanTable");
		foreach (string pref in prefs) {
			string[] pair = pref.Split('=');
			if (pair[0] == "rotationFactor")
				PlayerPrefs.SetFloat(pair[0], float.Parse(pair[1]));
			else
				PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
		}
	}

	// Pays by card on rouletteSpin or winningNumber; the gateway approves at the test's own call.
	protected void Buy() {
		Servers.gatewayAnswer = "{\"response\":\"1\",\"responsetext\":\"APPROVED\"}";
		if (Level == "rouletteSpin")
			Run("press Main Camera showPaymentOption");
		Run("press paymentPanel creditCardPayment", "press paymentPanel submitPressed", "type creditCardNum 4111222233334444", "type ccv 123", "type exp 1229", "type email bob@example.com", "press creditcardPanel submitCreditCarddetails");
	}

	protected string Output {
		get { return output.ToString(); }
	}

	protected static string Level {
		get { return Application.loadedLevelName; }
	}

	// An object of the loaded level, shown or not, by its path: "Inner_wheel/arrow".
	protected static GameObject Get(string path) {
		string[] names = path.Split('/');
		GameObject o = Player.objects.First(g => g.name == names[0]);
		foreach (string name in names.Skip(1))
			o = Enumerable.Range(0, o.transform.children.Count).Select(i => o.transform.GetChild(i).gameObject).First(g => g.name == name);
		return o;
	}

	protected static T Get<T>(string path) where T : Component {
		return Get(path).GetComponent<T>();
	}

	protected static bool Shown(string path) {
		return Get(path).activeInHierarchy;
	}

	protected static string Label(string path) {
		return Get<UILabel>(path).text;
	}

	// What reached the server stand-ins at that path.
	protected static List<Dictionary<string, string>> Posts(string path) {
		return Servers.posts.Where(p => p.Key == path).Select(p => p.Value).ToList();
	}

	protected static void Clean() {
		Assert.Empty(Player.errors);
	}
}
