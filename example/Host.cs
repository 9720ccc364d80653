// The host: it stands in for the Unity player that would load these scripts. It builds each level
// that the scripts load, from the table below, and turns the commands typed on standard input into
// a player's taps, keys and button presses. See README.md for the commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public class Host {
	// Each level's objects with their components. A script's field points at the listed object of
	// its name, or at one made for it under the script's object.
	static readonly Dictionary<string, Action<Host>> levels = new Dictionary<string, Action<Host>> {
		{ "loginScreen", h => h.Add("Main Camera", typeof(Camera), typeof(loginScreen)) },
		{ "homeScreen", h => h.Add("Main Camera", typeof(Camera), typeof(homeButtonHandler)) },
		{ "freeSpinScreen", h => {
			h.Add("Main Camera", typeof(Camera), typeof(freeSpinSCeneScript), typeof(mainSceneScript));
			h.Wheel(false);
		} },
		{ "rouletteSpin", h => {
			// Both wheels answer Escape; buttonHandler's level, loaded last, is the one that stays.
			h.Add("Main Camera", typeof(Camera), typeof(predictionPointScript));
			h.Add("prediction_wheel", typeof(freeSpinScript), typeof(Animator), typeof(AudioSource));
			h.Wheel(true);
			h.Payment(false);
		} },
		{ "winningNumber", h => {
			h.Add("Main Camera", typeof(Camera));
			h.Add("winning", typeof(winningNumberStart));
			h.Wheel(true);
			h.Payment(true);
		} },
		{ "chooseNumber", h => {
			h.Add("Main Camera", typeof(Camera), typeof(chooseButtonScript));
			h.Add("resultPanel");
			h.Add("euroBttonPanel");
			h.Add("sharePanel").transform.localPosition = new Vector3(450, 0, 0);
			for (int i = 0; i <= 36; i++) {
				string colour = i == 0 ? "green-circle" : Array.IndexOf(reds, i) >= 0 ? "red-circle" : "black-circle";
				h.Add(i.ToString(), typeof(UIImageButton)).GetComponent<UIImageButton>().normalSprite = colour;
				h.listed[i.ToString()].GetComponentInChildren<UISprite>().spriteName = colour;
			}
			h.Payment(false);
		} },
		{ "camera", h => {
			h.Add("Main Camera", typeof(Camera));
			h.Add("webcam", typeof(cameraController), typeof(MeshRenderer));
			h.Add("result", typeof(MeshRenderer));
		} },
		{ "gamePlay", h => {
			h.Add("Main Camera", typeof(Camera));
			h.Add("face", typeof(addface), typeof(MeshRenderer));
		} },
	};
	// NGUI widgets: the host sets them up itself rather than wiring their fields.
	static readonly Type[] widgets = { typeof(UILabel), typeof(UISprite), typeof(UIImageButton), typeof(UIInput), typeof(TweenPosition) };
	static readonly int[] reds = { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36 };
	// Made for a field, these start hidden: panels, pop-ups, alerts, boxes and what a spin shows.
	static readonly Regex hidden = new Regex("panel|pop|alert|box|^(arrow|betHere|googleplay|creditcard|mobile)$", RegexOptions.IgnoreCase);

	readonly Dictionary<string, GameObject> listed = new Dictionary<string, GameObject>();

	public Host() {
		Player.Reset();
		Servers.Reset();
		FB.Reset();
		Player.levelBuilder = Build;
	}

	public static void Main() {
		var host = new Host();
		host.Run("load loginScreen");
		string line;
		while (!Player.quitRequested && (line = Console.ReadLine()) != null)
			host.Run(line);
	}

	GameObject Add(string name, params Type[] components) {
		var o = new GameObject(name);
		foreach (Type type in components)
			Widget(o, type);
		listed[name] = o;
		return o;
	}

	// The wheel, the hand, the ball and the markers the player taps.
	void Wheel(bool diamondsTouched) {
		Add("Inner_wheel", typeof(buttonHandler), typeof(Animator), typeof(AudioSource));
		Add("hand", typeof(handMovementScript));
		Add("Sphere", typeof(Collider)).transform.localPosition = new Vector3(0, -100, 0);
		for (int i = 1; i <= 8; i++) {
			Add("LINE" + i, typeof(BoxCollider)).transform.localPosition = new Vector3(10 * i, 0, 0);
			Add("DAIMOND" + i, diamondsTouched ? new[] { typeof(BoxCollider), typeof(diamondCollisionScript) } : new[] { typeof(BoxCollider) }).transform.localPosition = new Vector3(10 * i, 10, 0);
		}
	}

	// No script of winningNumber opens the payment panel, so there it starts shown.
	void Payment(bool shown) {
		Add("paymentPanel", typeof(paymentMethodScriot)).SetActive(shown);
		Add("creditcardPanel", typeof(creditcardValidationScript)).SetActive(false);
		Add("_iap", typeof(InAppPurchases));
	}

	// Adds a component, with the parts an NGUI widget relies on.
	static Component Widget(GameObject o, Type type) {
		Component component = o.AddComponent(type);
		if (type == typeof(UIImageButton))
			Child(o, o.name + " background").AddComponent<UISprite>();
		else if (type == typeof(UIInput))
			((UIInput)component).label = o.AddComponent<UILabel>();
		return component;
	}

	static GameObject Child(GameObject parent, string name) {
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	void Build(string level) {
		listed.Clear();
		Action<Host> build;
		if (!levels.TryGetValue(level, out build)) {
			Console.WriteLine("[host] no level named " + level);
			return;
		}
		build(this);
		foreach (GameObject o in listed.Values.ToArray()) {
			foreach (Component script in o.components.ToArray())
				if (script is MonoBehaviour && !widgets.Contains(script.GetType()))
					Wire(script);
		}
	}

	// Sets each public field of a script as a scene would hold it.
	void Wire(Component script) {
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			Type type = field.FieldType;
			string name = field.Name;
			if (type == typeof(GameObject))
				field.SetValue(script, Object(name, script.gameObject));
			else if (type == typeof(GameObject[])) {
				var array = (GameObject[])field.GetValue(script);
				for (int i = 0; i < array.Length; i++)
					array[i] = Made(name + i, script.gameObject, false);
			} else if (type == typeof(Texture2D))
				field.SetValue(script, new Texture2D(1, 1) { name = name });
			else if (type == typeof(AudioClip))
				field.SetValue(script, new AudioClip { name = name });
			else if (type == typeof(Material))
				field.SetValue(script, new Material { name = name });
			else if (type == typeof(AnimationCurve))
				field.SetValue(script, new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)));
			else if (typeof(Component).IsAssignableFrom(type)) {
				GameObject o;
				Component component = listed.TryGetValue(name, out o) ? o.GetComponent(type) : null;
				if (component == null && widgets.Contains(type))
					component = Widget(Made(name, script.gameObject, true), type);
				field.SetValue(script, component);
			}
		}
	}

	GameObject Object(string name, GameObject owner) {
		GameObject o;
		if (name == "wheel" && listed.TryGetValue("Inner_wheel", out o))
			return o;
		return listed.TryGetValue(name, out o) ? o : Made(name, owner, true);
	}

	// An object made for a field, under the script's object, with the parts the code relies on.
	GameObject Made(string name, GameObject owner, bool shown) {
		GameObject o = Child(owner, name);
		o.SetActive(shown && !hidden.IsMatch(name));
		if (name == "showLines" || name == "showDaimonds") {
			for (int i = 1; i <= 8; i++) {
				GameObject light = Child(o, (name == "showLines" ? "LINE" : "DAIMOND") + i + " light");
				if (name == "showLines")
					light.AddComponent<MeshRenderer>().enabled = false;
				else
					light.AddComponent<GUITexture>().enabled = false;
			}
		} else if (name == "clockwiseBtn") {
			o.AddComponent<BoxCollider>();
			o.transform.localPosition = new Vector3(0, -50, 0);
		} else if (name == "americanTable") {
			Child(o, "table");
			Child(o, "design").AddComponent<MeshRenderer>();
		}
		return o;
	}

	// Runs one command, then a frame, or the frames it asks for.
	public void Run(string line) {
		Console.WriteLine("> " + line);
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
		int last = rest.LastIndexOf(' ');
		string[] pair = rest.Split(new[] { ' ' }, 2);
		GameObject target;
		try {
			switch (words[0]) {
			case "load":
				Application.LoadLevel(rest);
				break;
			case "tap":
				if ((target = Find(rest)) == null)
					return;
				Player.mousePosition = target.transform.position;
				Player.keysDown.Add(KeyCode.Mouse0);
				break;
			case "press":
				if (last < 0)
					throw new ArgumentException("press takes an object and a method");
				if ((target = Find(rest.Substring(0, last))) == null)
					return;
				target.SendMessage(rest.Substring(last + 1), SendMessageOptions.RequireReceiver);
				break;
			case "type":
				if ((target = Find(pair[0])) == null)
					return;
				string text = pair.Length > 1 ? pair[1] : string.Empty;
				UIInput input = target.GetComponent<UIInput>();
				if (input == null) {
					target.GetComponent<UILabel>().text = text;
					break;
				}
				foreach (char c in text) {
					input.value += c;
					Frame();
				}
				return;
			case "click":
				Player.clickedButton = rest;
				break;
			case "key":
				if (rest == "escape")
					Player.keysDown.Add(KeyCode.Escape);
				break;
			case "wait":
				// All the frames but the last, which follows every command.
				float seconds = float.Parse(rest, CultureInfo.InvariantCulture);
				for (int i = 1; i < Math.Round(seconds / Player.frameTime); i++)
					Frame();
				break;
			case "touch":
				if ((target = Find(rest)) == null)
					return;
				target.SendMessage("OnTriggerEnter", GameObject.Find("Sphere").GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
				break;
			case "fb":
				FB.TypeAccount(pair[0], pair.Length > 1 ? pair[1] : string.Empty);
				return;
			case "show":
				Show();
				return;
			default:
				Console.WriteLine("[host] unknown command: " + line);
				return;
			}
		} catch (Exception e) {
			Console.WriteLine("[host] " + line + ": " + e.Message);
			return;
		}
		Frame();
	}

	// A frame; after a level has loaded, one more, so that its scripts start.
	static void Frame() {
		if (Player.Step())
			Player.Step();
	}

	static GameObject Find(string name) {
		GameObject o = GameObject.Find(name);
		if (o == null)
			Console.WriteLine("[host] no active object named " + name);
		return o;
	}

	// The level, its active objects with what they show, and PlayerPrefs.
	static void Show() {
		Console.WriteLine("level " + Application.loadedLevelName);
		foreach (GameObject o in Player.objects.Where(o => o.transform.parent == null))
			Show(o, "  ");
		Console.WriteLine("prefs " + string.Join(" ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
	}

	// An active object and, indented below it, its active children.
	static void Show(GameObject o, string indent) {
		if (!o.activeInHierarchy)
			return;
		Console.WriteLine(indent + Describe(o));
		for (int i = 0; i < o.transform.children.Count; i++)
			Show(o.transform.GetChild(i).gameObject, indent + "  ");
	}

	static string Describe(GameObject o) {
		var parts = new List<string> { o.name };
		string[] scripts = o.components.Where(c => c is MonoBehaviour && !widgets.Contains(c.GetType())).Select(c => c.GetType().Name).ToArray();
		if (scripts.Length > 0)
			parts.Add("[" + string.Join(", ", scripts) + "]");
		UILabel label = o.GetComponent<UILabel>();
		if (label != null)
			parts.Add("\"" + label.text + "\"");
		UISprite sprite = o.GetComponent<UISprite>();
		if (sprite != null)
			parts.Add("sprite " + sprite.spriteName);
		UIImageButton button = o.GetComponent<UIImageButton>();
		if (button != null)
			parts.Add("button " + button.normalSprite);
		Renderer renderer = o.renderer;
		if (renderer != null)
			parts.Add((renderer.enabled ? "shown" : "unlit") + (renderer.material.mainTexture == null ? string.Empty : " " + (renderer.material.mainTexture.name ?? "texture") + " " + renderer.material.mainTexture.width + "x" + renderer.material.mainTexture.height));
		GUITexture guiTexture = o.GetComponent<GUITexture>();
		if (guiTexture != null)
			parts.Add(guiTexture.enabled ? "shown" : "unlit");
		Transform t = o.transform;
		if (t.localPosition.x != 0 || t.localPosition.y != 0 || t.localPosition.z != 0)
			parts.Add("at " + t.localPosition);
		Vector3 angles = t.localRotation.eulerAngles;
		if (angles.x != 0 || angles.y != 0 || angles.z != 0)
			parts.Add("turned " + angles);
		if (t.localScale.x != 1 || t.localScale.y != 1 || t.localScale.z != 1)
			parts.Add("scaled " + t.localScale);
		return string.Join(" ", parts);
	}
}
