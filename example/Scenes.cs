// The host's scene loader, the one place that builds scenes: each scene gets the objects that its
// script looks up, with the components it reads, and then the script. No art: objects are plain.
using System;
using UnityEngine;

public static class Scenes {
	/// <summary>The object that holds the scene's own script, which its buttons call.</summary>
	public static GameObject Script;

	/// <summary>
	/// Engine.Frame calls this at the end of the frame that asked for the level, after every root
	/// object not kept by DontDestroyOnLoad has been destroyed; levels 1, 2, 3, 4 and 6 have a
	/// builder, and any other level only logs an error.
	/// </summary>
	public static void Load (int level) {
		Debug.Log ("Scene " + level + " loaded");
		// The old camera went with the last scene, so each scene gets its own, tagged so that
		// Camera.main, which Host.Click and Host.Drag use, can find it.
		Make ("Main Camera", 0, 0, -10, typeof (Camera)).tag = "MainCamera";
		if (level == 1) {
			Title ();
		} else if (level == 2) {
			FlavourChoice ();
		} else if (level == 3) {
			Stove ();
		} else if (level == 4) {
			Decorate ();
		} else if (level == 6) {
			Store ();
		} else {
			Debug.LogError ("Scene " + level + " is not in the build");
		}
	}

	/// <summary>
	/// Components are attached inside the GameObject constructor, so a script's Awake runs while
	/// the object still sits at the origin; the position is set only afterwards.
	/// </summary>
	static GameObject Make (string name, float x = 0, float y = 0, float z = 0, params Type[] components) {
		GameObject o = new GameObject (name, components);
		o.transform.localPosition = new Vector3 (x, y, z);
		return o;
	}

	static GameObject Make (string name, params Type[] components) {
		return Make (name, 0, 0, 0, components);
	}

	/// <summary>
	/// The parent setter keeps the world position, so a child made at the origin under
	/// cornWithpieces at (5, 4) ends up with local position (-5, -4).
	/// </summary>
	static GameObject Child (GameObject parent, string name, params Type[] components) {
		GameObject o = Make (name, components);
		o.transform.parent = parent.transform;
		return o;
	}

	/// <summary>
	/// Script is set first so that Host.Send reaches the new object; each builder calls this last,
	/// so the script's Awake can already find every object of its scene.
	/// </summary>
	static T Attach<T> (string name, params Type[] components) where T : Component, new() {
		Script = Make (name, components);
		return Script.AddComponent<T> ();
	}

	static void Title () {
		GameObject controlBtn = Make ("controlBtn", typeof (tk2dButton));
		// Engine.Frame starts only enabled behaviours, so this Start waits until something enables
		// the component.
		Make ("logo", 0, 3).AddComponent<moveleftAndRight> ().enabled = false;
		foreach (string name in new[] { "1", "1 (3)", "midIcecream", "Controls", "PopcornCup (1)", "PopcornCup (2)", "PopcornCup (3)" }) {
			Make (name);
		}
		// The field is set after AddComponent returns, so Awake sees it null, while Start, in the
		// next frame, sees the button.
		Attach<game> ("game", typeof (AudioSource)).controlBtn = controlBtn;
	}

	/// <summary>What GameManager.showDialgue looks up.</summary>
	static void Dialogue () {
		Child (Make ("Scene1"), "backBtn", typeof (tk2dButton));
		Make ("blacksheet", 0, 0, -5, typeof (SpriteRenderer), typeof (BoxCollider)).GetComponent<BoxCollider> ().enabled = false;
		Make ("Character", 0, -12);
	}

	static void FlavourChoice () {
		Dialogue ();
		Make ("Flavours");
		Make ("Dialogue Selection", typeof (AudioSource));
		// lock7 to lock12 carry the lockimg tag, so FindGameObjectsWithTag can collect all six.
		for (int n = 7; n <= 12; n++) {
			Make ("lock" + n).tag = "lockimg";
		}
		for (int n = 4; n <= 6; n++) {
			// Three objects are named lock; GameObject.Find by that name returns the first active
			// one in creation order, which is the child of Unlock4.
			Child (Make ("Unlock" + n), "lock", typeof (MeshRenderer));
		}
		Attach<LevelSelection> ("LevelSelection");
	}

	static void Sparks () {
		GameObject sparks = Make ("Sparks");
		for (int i = 0; i < 3; i++) {
			Child (sparks, "spark" + i, typeof (ParticleSystem));
		}
	}

	static void Stove () {
		Dialogue ();
		Sparks ();
		// Items wait left of the bowl, item 4 off to the right (it slides in), item 5 above.
		GameObject[] items = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			// Worked out: items 0 to 3 sit at x -7, -5.5, -4 and -2.5 with y -3, item 4 at (12,
			// -3) and item 5 at (-7, 3), all at z -1.
			items[i] = Make ("item" + i, i == 4 ? 12 : i == 5 ? -7 : -7 + 1.5f * i, i == 5 ? 3 : -3, -1, typeof (BoxCollider), typeof (MeshRenderer), typeof (tk2dSpriteAnimator));
		}
		Make ("bowl", typeof (BoxCollider)).GetComponent<BoxCollider> ().size = new Vector3 (2, 2, 2);
		for (int i = 0; i < 6; i++) {
			// bowlItem1, bowlItem4 and bowlItem5 also get a tk2dSprite; the other three have only
			// a renderer.
			Make ("bowlItem" + i, i == 1 || i >= 4 ? new[] { typeof (MeshRenderer), typeof (tk2dSprite) } : new[] { typeof (MeshRenderer) });
		}
		foreach (string name in new[] { "BowlFlavor", "text", "ON", "bowlItemCorn" }) {
			Make (name, typeof (tk2dSprite));
		}
		foreach (string name in new[] { "itemspouring", "water_pouring", "egg crack", "Positiveplus" }) {
			Make (name, typeof (AudioSource));
		}
		foreach (string name in new[] { "Item333", "redBowl", "next", "stove (1)" }) {
			Make (name);
		}
		Make ("saltParticle", typeof (ParticleSystemRenderer));
		Make ("Pointer", typeof (MeshRenderer));
		Make ("Burner", typeof (MeshRenderer)).GetComponent<MeshRenderer> ().enabled = false;
		Make ("Flame", typeof (ParticleSystem));
		Make ("stoveBtnOn", typeof (tk2dButton));
		GameObject corn = Make ("cornWithpieces", 5, 4);
		for (int i = 0; i < 33; i++) {
			Child (corn, "piece" + i, typeof (tk2dButton), typeof (tk2dSprite));
		}
		GameObject drops = Make ("cornDrops");
		for (int i = 0; i < 13; i++) {
			// Every drop starts fully transparent.
			Child (drops, "drop" + i, typeof (tk2dSprite)).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		}
		StoveItems stove = Attach<StoveItems> ("StoveItems", typeof (AudioSource));
		stove.items = items;
		stove.cornWithPeaces = corn;
	}

	static void Decorate () {
		Dialogue ();
		Sparks ();
		GameObject[] panels = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			// The five panels are made inactive, and GameObject.Find skips inactive objects and
			// their children, so it cannot reach them or their close and item1 children; the
			// script gets them through dialgues instead.
			panels[i] = Make ("dialgue" + (i + 1), -0.32f, 9.49f);
			Child (panels[i], "close");
			Child (panels[i], "item1");
			panels[i].SetActive (false);
		}
		foreach (string name in new[] { "fbbtn", "replaybtn", "screenshotBtn", "finalSceneEatBtn", "Items", "btns", "pizzaBaking", "mask", "Rateus" }) {
			Make (name);
		}
		Make ("next", typeof (tk2dButton), typeof (MeshRenderer));
		Make ("prev", typeof (tk2dButton));
		// The tongue waits right of rect2, the spot it licks; toppings and bites go on the left.
		Make ("Tongue", 4.9f, 0, 0, typeof (BoxCollider));
		Make ("rect2", 2.21f, 0, 0, typeof (BoxCollider));
		Make ("dummyRect", -4, 0, 0, typeof (BoxCollider)).GetComponent<BoxCollider> ().size = new Vector3 (4, 4, 1);
		Make ("rect", -4, 0, 0, typeof (SphereCollider)).GetComponent<SphereCollider> ().enabled = false;
		Make ("lickingParticle", typeof (ParticleSystemRenderer), typeof (ParticleSystem));
		foreach (string name in new[] { "Expression", "Toppings", "candySelected1", "candySelected1 (1)", "candySelected1 (2)", "candySelected1 (3)", "candySelected1 (4)", "candySelected1 (5)", "text" }) {
			Make (name, typeof (tk2dSprite));
		}
		foreach (string name in new[] { "Cone", "wafer", "biscuit", "candy", "eat", "lick" }) {
			Make (name, typeof (tk2dSprite), typeof (MeshRenderer));
		}
		Make ("Pointer", typeof (MeshRenderer));
		foreach (string name in new[] { "eatSOund", "Completion Sound", "SPARKLE (2)" }) {
			Make (name, typeof (AudioSource));
		}
		Scene4 scene = Attach<Scene4> ("Scene4", typeof (AudioSource));
		scene.dialgues = panels;
		// These fields are filled after AddComponent has run the script's Awake, so Awake sees all
		// four unset.
		scene.fbbtn = GameObject.Find ("fbbtn");
		scene.replaybtn = GameObject.Find ("replaybtn");
		scene.screenshotBtn = GameObject.Find ("screenshotBtn");
		scene.finalSceneEatBtn = GameObject.Find ("finalSceneEatBtn");
	}

	static void Store () {
		Make ("btnClick", typeof (AudioSource));
		// The store scene builds no dialogue objects, unlike scenes 2 to 4.
		Attach<Store> ("Store");
	}
}
