// Plain stand-in for the Unity player's loop: the frames, the loaded level, Invoke and coroutines.
// Only the host in example/ calls it; the scripts reach it through the engine's own classes.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	internal static class Player {
		// Twenty frames a second.
		internal const float frameTime = 0.05f;

		internal class Invocation {
			internal MonoBehaviour target;
			internal string method;
			internal float due;
			internal float repeat;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly List<string> errors = new List<string>();
		internal static Action<string> levelBuilder;
		internal static string levelName = string.Empty;
		internal static string pendingLevel;
		internal static bool quitRequested;
		internal static float time;
		internal static float deltaTime;
		internal static Vector3 mousePosition;
		internal static string clickedButton;

		internal static void Reset() {
			foreach (GameObject o in objects.ToArray())
				o.DestroyNow();
			invokes.Clear();
			coroutines.Clear();
			keysDown.Clear();
			errors.Clear();
			levelName = string.Empty;
			pendingLevel = null;
			quitRequested = false;
			time = 0;
			Time.timeScale = 1;
			PlayerPrefs.DeleteAll();
		}

		// One frame: Start once, Update, OnGUI, the due Invoke calls and the coroutines; then the
		// level that Application.LoadLevel asked for. Returns whether a level was loaded.
		internal static bool Step() {
			deltaTime = frameTime * Time.timeScale;
			time += deltaTime;
			var behaviours = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray()) {
				foreach (Component c in o.components)
					if (c is MonoBehaviour)
						behaviours.Add((MonoBehaviour)c);
			}
			foreach (MonoBehaviour b in behaviours) {
				if (Live(b) && !b.started) {
					b.started = true;
					Call(b, "Start");
				}
			}
			foreach (string message in new[] { "Update", "OnGUI" }) {
				foreach (MonoBehaviour b in behaviours)
					if (Live(b) && b.started)
						Call(b, message);
			}
			foreach (Invocation invocation in invokes.ToArray()) {
				if (invocation.target.destroyed)
					invokes.Remove(invocation);
				else if (invocation.due <= time + 0.001f) {
					if (invocation.repeat > 0)
						invocation.due += invocation.repeat;
					else
						invokes.Remove(invocation);
					Call(invocation.target, invocation.method);
				}
			}
			foreach (Coroutine coroutine in coroutines.ToArray()) {
				if (coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy || !Advance(coroutine))
					coroutines.Remove(coroutine);
			}
			keysDown.Clear();
			clickedButton = null;
			if (pendingLevel == null)
				return false;
			foreach (GameObject o in objects.ToArray())
				o.DestroyNow();
			invokes.Clear();
			coroutines.Clear();
			levelName = pendingLevel;
			pendingLevel = null;
			Console.WriteLine("[level] " + levelName);
			levelBuilder(levelName);
			return true;
		}

		static bool Live(MonoBehaviour b) {
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		// Steps a coroutine on unless it waits on a WWW that is not done; false once it has ended.
		internal static bool Advance(Coroutine coroutine) {
			WWW waiting = coroutine.routine.Current as WWW;
			if (waiting != null && !waiting.isDone)
				return true;
			try {
				return coroutine.routine.MoveNext();
			} catch (Exception e) {
				LogException(e);
				return false;
			}
		}

		static void Call(MonoBehaviour target, string methodName) {
			MethodInfo method = FindMethod(target.GetType(), methodName, null);
			if (method == null)
				return;
			try {
				method.Invoke(target, null);
			} catch (TargetInvocationException e) {
				LogException(e.InnerException);
			}
		}

		// A method declared on the type or a base type, public or not, taking the value if one is given.
		internal static MethodInfo FindMethod(Type type, string name, object value) {
			for (; type != null && type != typeof(MonoBehaviour); type = type.BaseType) {
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					ParameterInfo[] parameters = method.GetParameters();
					if (method.Name == name && (value == null ? parameters.Length == 0 : parameters.Length == 1 && parameters[0].ParameterType.IsInstanceOfType(value)))
						return method;
				}
			}
			return null;
		}

		// As in the engine, an exception is logged and the frame goes on.
		internal static void LogException(Exception e) {
			string message = e.GetType().Name + ": " + e.Message;
			errors.Add(message);
			Console.WriteLine(message);
		}
	}
}
