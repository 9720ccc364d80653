// Plain stand-in for the Unity engine: objects, components and behaviours, with only the members
// that the scripts call and what the host in example/ needs to build a level. It renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		// Takes effect at once: a destroyed component is no longer found and gets no more calls.
		public static void Destroy(Object obj) {
			// Unity defers this to the end of the current frame, so code that runs after Destroy
			// in the same frame still finds the object there but not here.
			if (obj != null)
				obj.DestroyNow();
		}

		internal virtual void DestroyNow() {
			destroyed = true;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			AddComponent(typeof(Transform));
			Player.objects.Add(this);
		}

		public Transform transform {
			get { return (Transform)components[0]; }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			active = value;
		}

		// Finds an active object of the loaded level by name.
		public static GameObject Find(string name) {
			return Player.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public Component AddComponent(Type type) {
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type) {
			return components.Find(c => type.IsInstanceOfType(c));
		}

		public T GetComponent<T>() where T : Component {
			return (T)GetComponent(typeof(T));
		}

		// The object itself first, then its active children.
		public T GetComponentInChildren<T>() where T : Component {
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.children.Count; i++) {
				if (transform.children[i].gameObject.activeInHierarchy)
					found = transform.children[i].gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public void SendMessage(string methodName, SendMessageOptions options) {
			SendMessage(methodName, null, options);
		}

		// Calls the method of that name, private ones included, on every behaviour of an active object.
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			bool received = false;
			if (activeInHierarchy) {
				foreach (Component component in components.ToArray()) {
					MethodInfo method = component is MonoBehaviour ? Player.FindMethod(component.GetType(), methodName, value) : null;
					if (method == null)
						continue;
					received = true;
					try {
						method.Invoke(component, value == null ? null : new[] { value });
					} catch (TargetInvocationException e) {
						Player.LogException(e.InnerException);
					}
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
		}

		internal override void DestroyNow() {
			base.DestroyNow();
			Player.objects.Remove(this);
			foreach (Component component in components.ToArray())
				component.destroyed = true;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.DestroyNow();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		/// <summary>
		/// Only the getter is overridden, so setting a component's name stores it where nothing
		/// reads it, while Unity renames the game object.
		/// </summary>
		public override string name {
			get { return gameObject.name; }
		}

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Renderer renderer {
			get { return gameObject.renderer; }
		}

		public Component GetComponent(Type type) {
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component {
			return gameObject.GetComponentInChildren<T>();
		}

		internal override void DestroyNow() {
			base.DestroyNow();
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print(object message) {
			Console.WriteLine(message);
		}

		public void Invoke(string methodName, float time) {
			Player.invokes.Add(new Player.Invocation { target = this, method = methodName, due = Player.time + time });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Player.invokes.Add(new Player.Invocation { target = this, method = methodName, due = Player.time + time, repeat = repeatRate });
		}

		// Runs the routine to its first yield at once, then on from frame to frame.
		public Coroutine StartCoroutine(IEnumerator routine) {
			var coroutine = new Coroutine { owner = this, routine = routine };
			if (Player.Advance(coroutine))
				Player.coroutines.Add(coroutine);
			return coroutine;
		}
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
	}

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			// The local position is kept, so the world position moves with the new parent, where
			// Unity's parent setter keeps the world position instead.
			set {
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		// The hierarchy only translates: a child's position is its parent's plus its own.
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 eulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		/// <summary>
		/// Adds to the stored Euler angles with no wrap: turning (0, 0, 350) by (0, 0, 20) gives
		/// (0, 0, 370), where Unity reports 10.
		/// </summary>
		public void Rotate(Vector3 eulerAngles) {
			localRotation = Quaternion.Euler(localRotation.eulerAngles + eulerAngles);
		}
	}
}
