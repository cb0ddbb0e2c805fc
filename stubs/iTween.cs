// Stand-in for iTween, the tweening library: MoveTo, ScaleTo and RotateTo run on the engine
// stand-in's frames, linearly whatever the easeType, once, looped or ping-ponged.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear, spring, easeInOutBounce, easeOutExpo, easeInBounce }
	public enum LoopType { none, loop, pingPong }

	string type;
	Hashtable args;
	float time, delay, elapsed;
	bool running;
	Vector3 from, to;

	/// <summary>Keys are taken in any case.</summary>
	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2) {
			hash[args[i].ToString ().ToLower ()] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		Launch (target, "move", args);
	}

	public static void ScaleTo (GameObject target, Hashtable args) {
		Launch (target, "scale", args);
	}

	public static void RotateTo (GameObject target, Hashtable args) {
		Launch (target, "rotate", args);
	}

	public static void Stop (GameObject target) {
		foreach (iTween t in target.GetComponents<iTween> ()) {
			DestroyImmediate (t);
		}
	}

	public static void Pause (GameObject target) {
		foreach (iTween t in target.GetComponents<iTween> ()) {
			t.enabled = false;
		}
	}

	public static void Resume (GameObject target) {
		foreach (iTween t in target.GetComponents<iTween> ()) {
			t.enabled = true;
		}
	}

	static void Launch (GameObject target, string type, Hashtable args) {
		iTween t = target.AddComponent<iTween> ();
		t.type = type;
		t.args = args;
		t.time = Number (args, "time", 1);
		t.delay = Number (args, "delay", 0);
	}

	static float Number (Hashtable args, string key, float otherwise) {
		return args.ContainsKey (key) ? Convert.ToSingle (args[key]) : otherwise;
	}

	Vector3 value {
		get { return type == "scale" ? transform.localScale : type == "rotate" ? transform.eulerAngles : Local ? transform.localPosition : transform.position; }
		set {
			if (type == "scale") {
				transform.localScale = value;
			} else if (type == "rotate") {
				transform.eulerAngles = value;
			} else if (Local) {
				transform.localPosition = value;
			} else {
				transform.position = value;
			}
		}
	}

	bool Local { get { return args.ContainsKey ("islocal") && (bool)args["islocal"]; } }

	void Update () {
		elapsed += Time.deltaTime;
		if (!running) {
			if (elapsed < delay - 0.0001f) {
				return;
			}
			// Once it starts, a tween replaces the running one of its kind on the object.
			foreach (iTween other in gameObject.GetComponents<iTween> ().Where (t => t != this && t.running && t.type == type)) {
				DestroyImmediate (other);
			}
			running = true;
			elapsed -= delay;
			from = value;
			// Only the x, y and z keys set the target here; iTween also reads a position key and
			// can take speed in place of time, neither of which this stub reads.
			to = new Vector3 (Number (args, "x", from.x), Number (args, "y", from.y), Number (args, "z", from.z));
		}
		LoopType loop = args.ContainsKey ("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		float phase = time <= 0 ? 1 : elapsed / time;
		if (loop == LoopType.loop) {
			phase %= 1;
		} else if (loop == LoopType.pingPong) {
			phase %= 2;
			phase = phase > 1 ? 2 - phase : phase;
		}
		phase = Math.Min (phase, 1);
		value = from + (to - from) * phase;
		if (loop == LoopType.none && phase >= 1) {
			DestroyImmediate (this);
			string message = args["oncomplete"] as string;
			if (!string.IsNullOrEmpty (message)) {
				((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage (message);
			}
		}
	}
}
