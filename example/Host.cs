// The host: what Unity does for the game's scripts. It starts the first scene's objects, builds each
// scene through Scenes.Load, runs frames, delivers the player's taps and drags, and keeps the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host {
	public static readonly List<string> Log = new List<string> (), Exceptions = new List<string> ();
	public static bool Echo;
	public static readonly string[] PurchaseIDs = { "remove_ads", "all_flavours", "unlock_all" };
	static readonly string folder = Directory.CreateTempSubdirectory ("game-").FullName;

	static Host () {
		Application.logMessageReceived += (text, stackTrace, type) => {
			string line = type == LogType.Log ? text : type + ": " + text;
			Log.Add (line);
			if (type == LogType.Exception) {
				Exceptions.Add (line);
			}
			if (Echo) {
				Console.WriteLine (line);
			}
		};
	}

	/// <summary>Starts the game as a new process would, in an emptied folder under the temporary
	/// folder, and runs it into the title; newInstall also clears what PlayerPrefs kept.</summary>
	public static void Boot (bool newInstall = true) {
		Engine.Reset ();
		foreach (Type singleton in new[] { typeof (GameManager), typeof (adsManager) }) {
			singleton.GetField ("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		}
		if (newInstall) {
			PlayerPrefs.DeleteAll ();
		}
		Log.Clear ();
		Exceptions.Clear ();
		Directory.Delete (folder, true);
		Directory.SetCurrentDirectory (Directory.CreateDirectory (Path.Combine (folder, "game")).FullName);
		Engine.SceneLoader = Scenes.Load;

		// The first scene (its own script is not in the files) keeps these two across loads.
		GameObject first = new GameObject ("InApps", typeof (LockInApps));
		first.AddComponent<SoomlaFoo> ().purchaseIDs = PurchaseIDs;
		Object.DontDestroyOnLoad (first);
		Engine.Frame ();
		Application.LoadLevel (1);
		Engine.Frame ();
		Engine.Frame ();
	}

	public static void RunFor (float seconds) {
		Engine.RunFor (seconds);
	}

	/// <summary>A button of the scene, pressed: its message goes to the scene's script, and a
	/// frame runs.</summary>
	public static void Tap (string message, object value = null) {
		Send (message, value);
		Engine.Frame ();
	}

	/// <summary>A button's message, within the frame: a button may send more than one.</summary>
	public static void Send (string message, object value = null) {
		Scenes.Script.SendMessage (message, value);
	}

	/// <summary>Presses the pointer at a point of the world, then lets it go.</summary>
	public static void Click (Vector3 world) {
		Engine.SetPointer (Camera.main.WorldToScreenPoint (world), true);
		Engine.Frame ();
		Engine.SetPointer (Camera.main.WorldToScreenPoint (world), false);
		Engine.Frame ();
	}

	/// <summary>Presses the pointer on an object, moves it to a point of the world in ten frames
	/// and lets it go there.</summary>
	public static void Drag (string name, Vector3 to) {
		Vector3 from = GameObject.Find (name).transform.position;
		for (int i = 0; i <= 10; i++) {
			Engine.SetPointer (Camera.main.WorldToScreenPoint (from + (to - from) * (i / 10f)), true);
			Engine.Frame ();
		}
		Engine.SetPointer (Camera.main.WorldToScreenPoint (to), false);
		Engine.Frame ();
	}
}
