// Replacement for iTween's MoveTo: a component on the moved object that goes linearly to the
// given x, y and z over "time" seconds, or back and forth with "looptype" "pingpong" until stopped.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	string tweenName;
	bool local, pingPong;
	Vector3 from, to;
	float duration, elapsed;

	public static Hashtable Hash(params object[] args) {
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.tweenName = args["name"] as string;
		tween.local = args["islocal"] is bool && (bool)args["islocal"];
		tween.from = tween.local ? target.transform.localPosition : target.transform.position;
		tween.to = new Vector3(Axis(args, "x", tween.from.x), Axis(args, "y", tween.from.y), Axis(args, "z", tween.from.z));
		tween.duration = Axis(args, "time", 1);
		tween.pingPong = (args["looptype"] as string) == "pingpong";
	}

	static float Axis(Hashtable args, string key, float missing) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : missing;
	}

	// Ends every tween of the level.
	public static void Stop() {
		StopByName(null);
	}

	public static void StopByName(string name) {
		foreach (GameObject o in Player.objects.ToArray()) {
			foreach (iTween tween in o.components.FindAll(c => c is iTween))
				if (name == null || tween.tweenName == name)
					Destroy(tween);
		}
	}

	void Update() {
		elapsed += Time.deltaTime;
		float t = duration > 0 ? elapsed / duration : 1;
		if (pingPong) {
			t %= 2;
			if (t > 1)
				t = 2 - t;
		} else if (t >= 1) {
			t = 1;
			Destroy(this);
		}
		Vector3 position = from + (to - from) * t;
		if (local)
			transform.localPosition = position;
		else
			transform.position = position;
	}
}
