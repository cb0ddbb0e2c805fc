// Stand-in for the Unity engine (UnityEngine), not Unity itself: game objects, components,
// MonoBehaviour's Awake, Start, Update and coroutines, run on a frame clock. Engine holds the
// host's own calls, which Unity lacks: run frames, set the pointer, register the scene loader, reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		public static void Destroy (Object obj) {
			Engine.destroyQueue.Add (obj);
		}

		public static void DestroyImmediate (Object obj) {
			if (obj is Component c) {
				c.gameObject.components.Remove (c);
			} else if (obj is GameObject o) {
				o.transform.parent = null;
				foreach (GameObject g in o.GetComponentsInChildren<Transform> (true).Select (t => t.gameObject)) {
					g.destroyed = true;
					g.components.ForEach (k => k.destroyed = true);
					Engine.objects.Remove (g);
				}
			}
			obj.destroyed = true;
		}

		/// <summary>
		/// Casts to GameObject, so passing a component throws an InvalidCastException in this stub,
		/// whereas Unity keeps that component's whole object.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject from = (GameObject)original;
			// Unlike Unity, the copy gets shallow clones of only the original's own components:
			// its children are not copied and the rotation argument is ignored.
			GameObject copy = new GameObject (from.name + "(Clone)") { tag = from.tag };
			copy.transform.localScale = from.transform.localScale;
			copy.transform.position = position;
			foreach (Component c in from.components.Where (c => !(c is Transform))) {
				copy.Attach (c.Copy ());
			}
			return copy;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true, kept;

		public GameObject (string name, params Type[] components) {
			this.name = name;
			transform = Attach (new Transform ());
			Engine.objects.Add (this);
			foreach (Type t in components) {
				Attach ((Component)Activator.CreateInstance (t));
			}
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
		}

		/// <summary>
		/// Matches the whole name only; unlike Unity, a path with slashes finds nothing.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.Where (o => o.tag == tag && o.activeInHierarchy).ToArray ();
		}

		internal T Attach<T> (T c) where T : Component {
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour b) {
				Engine.Call (b, "Awake");
			}
			return c;
		}

		public T AddComponent<T> () where T : Component, new() {
			return Attach (new T ());
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () {
			return components.OfType<T> ().ToArray ();
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive = false) {
			if (!includeInactive && !activeInHierarchy) {
				return new T[0];
			}
			return components.OfType<T> ().Concat (transform.children.SelectMany (c => c.gameObject.GetComponentsInChildren<T> (includeInactive))).ToArray ();
		}

		/// <summary>Calls the method on every script of this object, as Unity does, whatever its
		/// access; a method that returns IEnumerator is started as a coroutine.</summary>
		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ()) {
				MethodInfo m = b.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault (x => x.Name == methodName && x.GetParameters ().Length == (value == null ? 0 : 1));
				if (m != null) {
					received = true;
					object result = Engine.Invoke (() => m.Invoke (b, value == null ? null : new[] { value }));
					if (result is IEnumerator routine) {
						b.StartCoroutine (routine);
					}
				}
			}
			if (!received) {
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		internal Component Copy () {
			return (Component)MemberwiseClone ();
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition, localScale = new Vector3 (1, 1, 1), eulerAngles;

		/// <summary>Keeps the world position, as Unity does.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = world;
			}
		}

		/// <summary>
		/// Adds only the parent's position, ignoring the parent's rotation and scale, which Unity
		/// applies.
		/// </summary>
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children[index];
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			eulerAngles += new Vector3 (xAngle, yAngle, zAngle);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double wake;
		internal int frame;
		internal bool done;

		internal void Step () {
			frame = Time.frameCount;
			// Any yield other than WaitForSeconds resumes on the next frame, whereas Unity waits
			// for a yielded Coroutine to finish.
			if (!(Engine.Invoke (() => routine.MoveNext ()) is true)) {
				done = true;
			} else {
				wake = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add (c);
			c.Step ();
			return c;
		}

		public void StopAllCoroutines () {
			Engine.coroutines.ForEach (c => c.done |= c.owner == this);
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		/// <summary>
		/// Fixed at 1/60 s, whereas Unity's deltaTime is the measured time of the last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.FrameTime; } }
		public static int frameCount { get; internal set; }
	}

	/// <summary>The host's calls: what Unity's player does around the scripts.</summary>
	public static class Engine {
		public const float FrameTime = 1f / 60f;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<Object> destroyQueue = new List<Object> ();
		internal static readonly List<Action> endOfFrame = new List<Action> ();
		internal static int pendingLevel = -1;

		/// <summary>Builds the scene of the given build index; called at the end of the frame in
		/// which Application.LoadLevel was called.</summary>
		public static Action<int> SceneLoader;

		public static void Reset () {
			objects.Clear ();
			coroutines.Clear ();
			destroyQueue.Clear ();
			endOfFrame.Clear ();
			pendingLevel = -1;
			Time.time = 0;
			Time.frameCount = 0;
			Input.Set (new Vector3 (), false);
			Application.loadedLevel = 0;
		}

		public static void SetPointer (Vector3 screenPosition, bool pressed) {
			Input.Set (screenPosition, pressed);
		}

		public static void RunFor (float seconds) {
			for (int n = (int)Math.Ceiling (seconds / FrameTime - 0.001); n > 0; n--) {
				Frame ();
			}
		}

		public static void Frame () {
			Time.frameCount++;
			Time.time += FrameTime;
			Input.NextFrame ();
			List<MonoBehaviour> live = objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour b in live.Where (b => !b.started)) {
				if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) {
					b.started = true;
					Call (b, "Start");
				}
			}
			foreach (MonoBehaviour b in live.Where (b => b.started)) {
				if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) {
					Call (b, "Update");
				}
			}
			foreach (Coroutine c in coroutines.ToList ()) {
				c.done |= c.owner.destroyed || !c.owner.gameObject.activeInHierarchy;
				if (!c.done && c.wake <= Time.time + 0.0001 && c.frame < Time.frameCount) {
					c.Step ();
				}
			}
			coroutines.RemoveAll (c => c.done);
			List<Action> due = new List<Action> (endOfFrame);
			endOfFrame.Clear ();
			foreach (Action a in due) {
				Invoke (() => { a (); return null; });
			}
			foreach (Object o in destroyQueue.ToList ()) {
				Object.DestroyImmediate (o);
			}
			destroyQueue.Clear ();
			if (pendingLevel >= 0) {
				int level = pendingLevel;
				pendingLevel = -1;
				foreach (GameObject o in objects.Where (o => o.transform.parent == null && !o.kept).ToList ()) {
					Object.DestroyImmediate (o);
				}
				Application.loadedLevel = level;
				SceneLoader (level);
			}
		}

		internal static void Call (MonoBehaviour b, string method) {
			// A Start that returns IEnumerator is invoked and its result dropped, so its body
			// never runs, unlike Unity, which starts it as a coroutine.
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (m != null) {
				Invoke (() => m.Invoke (b, null));
			}
		}

		/// <summary>Runs a script's callback; an exception is logged and the frame goes on, as in Unity.</summary>
		internal static object Invoke (Func<object> call) {
			try {
				return call ();
			} catch (Exception e) {
				Debug.LogException (e is TargetInvocationException ? e.InnerException : e);
				return null;
			}
		}
	}
}
