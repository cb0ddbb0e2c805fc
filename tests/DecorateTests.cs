/*
 * Drives level 4 through the host with taps on named buttons, clicks at world points and set runs
 * of game time, then checks sprites, renderer and button switches, positions, log lines and
 * written files. Each test begins with Decorate, a fresh boot and load. Checks that depend on
 * earlier loads compare against counts taken first.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using UnityEngine;
using Xunit;

public class DecorateTests : Play {
	static GameObject[] Panels { get { return Scenes.Script.GetComponent<Scene4> ().dialgues; } }

	static void Decorate () {
		Boot ();
		Go (4);
	}

	[Fact]
	public void StartShowsTheAdTheItemsAndTheDialogue () {
		Decorate ();
		Assert.Equal (1, Count ("AppLovin: interstitial shown"));
		Assert.False (Find ("next").GetComponent<tk2dButton> ().enabled || Find ("next").GetComponent<MeshRenderer> ().enabled);
		Assert.Equal (8, GameManager.Instance.Arrcount);
		Assert.False (ButtonsOn ());
		Host.RunFor (2.1f);
		// Compared at two places: both sides are rounded first, so any y that rounds to 12.90
		// passes.
		Assert.Equal (12.9f, Find ("Items").transform.localPosition.y, 2);
	}

	[Fact]
	public void ChoosingShowsThePanelAndTheChosenItem () {
		Decorate ();
		// Entry 4 is empty because selection 4 places toppings by click and is checked after the
		// loop.
		string[] targets = { "Cone", "wafer", "biscuit", "", "candy" };
		string[] categories = { "cone", "wafer", "biscuit", "", "candy" };
		foreach (int i in new[] { 1, 2, 3, 5 }) {
			Host.Tap ("btnSelectionnnnn", i);
			Assert.False (Find ("next").GetComponent<tk2dButton> ().enabled || Find ("prev").GetComponent<tk2dButton> ().enabled);
			Host.RunFor (0.5f);
			// Only panel i is lowered, to -1.29, and the other four stay at 9.49; for i = 2 the
			// expected list is 9.49, -1.29, 9.49, 9.49, 9.49.
			Assert.Equal (Enumerable.Range (1, 5).Select (p => p == i ? -1.29f : 9.49f), Panels.Select (p => (float)Math.Round (p.transform.localPosition.y, 2)));
			Host.Tap ("onItemsPresss", 3);
			// The sprite name is the category with the item number in brackets, so item 3 of
			// selection 1 gives "cone (3)" on Cone.
			Assert.Equal (categories[i - 1] + " (3)", Sprite (targets[i - 1]));
			Assert.True (Find (targets[i - 1]).GetComponent<MeshRenderer> ().enabled);
			Assert.True (Find ("next").GetComponent<tk2dButton> ().enabled && Find ("prev").GetComponent<tk2dButton> ().enabled);
			Host.RunFor (0.2f);
			Assert.Equal (9.49f, Panels[i - 1].transform.localPosition.y, 2);
		}
		Host.Tap ("btnSelectionnnnn", 4);
		Host.Tap ("onItemsPresss", 1);
		Assert.True (Find ("Pointer").GetComponent<MeshRenderer> ().enabled && Find ("next").GetComponent<MeshRenderer> ().enabled);
		Host.Tap ("btnSelectionnnnn", 2);
		Host.RunFor (0.2f);
		Host.Tap ("crossBtn");
		Assert.All (Panels, p => Assert.True (!p.activeSelf && p.transform.localPosition.y == 9.49f));
	}

	[Fact]
	public void ClicksPlaceToppingsOnlyWithTheToppingCategory () {
		Decorate ();
		Vector3 treat = Find ("dummyRect").transform.position;
		Host.Tap ("btnSelectionnnnn", 4);
		Host.Tap ("onItemsPresss", 2);
		Host.Click (treat);
		Host.Click (treat + new Vector3 (1, 1));
		GameObject[] toppings = GameObject.FindGameObjectsWithTag ("custom");
		Assert.Equal (2, toppings.Length);
		Assert.Equal ("topping (2)", toppings[1].GetComponent<tk2dSprite> ().CurrentSprite.name);
		// The second topping lands where it was clicked, one unit right and one unit up from
		// dummyRect.
		Assert.Equal (treat.x + 1, toppings[1].transform.position.x, 2);
		Assert.Equal (treat.y + 1, toppings[1].transform.position.y, 2);
		Host.Tap ("btnSelectionnnnn", 1);
		Host.Tap ("onItemsPresss", 1);
		Host.Click (treat);
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("custom").Length);
	}

	[Fact]
	public void EatingLicksBitesAndFades () {
		Decorate ();
		Host.Tap ("btnSelectionnnnn", 4);
		Host.Tap ("onItemsPresss", 1);
		Host.Click (Find ("dummyRect").transform.position);
		Host.Tap ("nextBtn");
		Assert.Equal ("text5", Sprite ("text"));
		Assert.True (Find ("btns") == null && Find ("next") == null && Find ("prev") == null);
		Assert.True (Find ("rect").GetComponent<SphereCollider> ().enabled);
		Assert.True (Find ("Completion Sound").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (1, Count ("Error: SendMessage showDialgue has no receiver!"));
		Host.RunFor (1.1f);
		Assert.Equal (-14.93f, Find ("pizzaBaking").transform.localPosition.x, 2);

		Host.Tap ("lickBtn", 3);
		Assert.False (Find ("dummyRect").GetComponent<BoxCollider> ().enabled);
		// Within runs frames for up to 0.3 s, so the particles need only start inside that window
		// rather than on the tap itself.
		Assert.True (Within (0.3f, () => Find ("lickingParticle").GetComponent<ParticleSystem> ().isPlaying));
		Host.RunFor (0.9f);
		Assert.InRange (Find ("Tongue").transform.eulerAngles.z, -57f, -56.9f);
		Assert.True (Within (0.3f, () => Find ("Expression").GetComponent<tk2dSprite> ().color.a < 1));
		Assert.Equal (0.99f, Find ("Expression").GetComponent<tk2dSprite> ().color.a, 3);
		// Both fades are partial after 0.9 s: 0.99 for Expression and 0.92 for the first topping,
		// each compared at three places.
		Assert.Equal (0.92f, GameObject.FindGameObjectsWithTag ("custom")[0].GetComponent<tk2dSprite> ().color.a, 3);
		Assert.False (Find ("lickingParticle").GetComponent<ParticleSystem> ().isPlaying);

		Host.Tap ("lickBtn", 2);
		Host.Click (Find ("rect").transform.position);
		Assert.True (Find ("eatSOund").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (Find ("rect").transform.position.x, Find ("mask(Clone)").transform.position.x, 2);
		Host.Tap ("eatBtn");
		Assert.False (Find ("eat").GetComponent<MeshRenderer> ().enabled);
		Assert.Empty (Host.Exceptions);
	}

	[Fact]
	public void ReplayAndBack () {
		Decorate ();
		int shown = Count (Interstitial);
		GameManager.Instance.Arrcount = 0;
		Host.Tap ("replayBtnPressed");
		Assert.Equal (8, GameManager.Instance.Arrcount);
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (shown + 1, Count (Interstitial));
		Go (4);
		Host.Tap ("backBtn");
		Assert.Equal (0, GameManager.Instance.Arrcount);
		Assert.Equal (4, Application.loadedLevel);
	}

	[Fact]
	public void ScreenshotsCountUp () {
		Decorate ();
		Host.Tap ("screenshot");
		Assert.True (File.Exists ("ScreenShot1.png"));
		Engine.Frame ();
		Assert.Equal ("Handheld: activity indicator stopped", Host.Log.FindLast (l => l.StartsWith ("Handheld")));
		Host.Tap ("screenshot");
		Assert.True (File.Exists ("ScreenShot2.png"));
	}

	[Fact]
	public void CapimageSavesTheScreenAndOpensTheFolder () {
		Decorate ();
		Host.Tap ("capimage");
		Assert.True (File.Exists ("../frame dumps/000000.png"));
		byte[] png = File.ReadAllBytes (Application.dataPath + "/screen2.png");
		// Bytes 16 to 23 are the IHDR width and height, big-endian, after the 8-byte signature and
		// the chunk's length and type: 3 × 256 + 32 = 800 and 1 × 256 + 224 = 480.
		Assert.Equal (new byte[] { 0, 0, 3, 32, 0, 0, 1, 224 }, png.Skip (16).Take (8));
		MemoryStream pixels = new MemoryStream ();
		// The IDAT data starts at byte 41, after the 8-byte signature, the 25-byte IHDR chunk and
		// IDAT's own length and type; the slice ends 12 bytes before the file's end, at IEND, so
		// it also holds IDAT's 4-byte CRC.
		new ZLibStream (new MemoryStream (png, 41, png.Length - 53), CompressionMode.Decompress).CopyTo (pixels);
		// One filter byte plus three RGB bytes per pixel on each of 480 rows: 2401 × 480 =
		// 1,152,480.
		Assert.Equal ((800 * 3 + 1) * 480, pixels.Length);
		Assert.All (new[] { "fbbtn", "screenshotBtn", "finalSceneEatBtn", "replaybtn" }, b => Assert.NotNull (Find (b)));
		Assert.Equal ("Handheld: activity indicator stopped", Host.Log.FindLast (l => l.StartsWith ("Handheld")));
		Host.RunFor (2.1f);
		Assert.Equal (1, Count ("OpenURL: " + Application.persistentDataPath));
		Host.Tap ("capimage");
		Assert.True (File.Exists ("../frame dumps/000001.png"));
	}
}
