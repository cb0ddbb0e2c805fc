/*
 * Plays level 3 after choosing flavour 5, covering the ingredients item0 to item5 dragged to the
 * bowl in turn, the stove, the corn rounds and the way out. Stove sets
 * GameManager.Instance.selectedFlavour before loading, so the scene shows flavour 5 in the F5 and
 * patch5 sprites. Each time given to RunFor is chosen to land after a step's motion.
 * TakeIngredients waits 3 s before item4, which is only in place at x 6.4 after that wait.
 */
using UnityEngine;
using Xunit;

public class StoveTests : Play {
	static Vector3 Bowl { get { return Find ("bowl").transform.position; } }

	static void Stove () {
		Boot ();
		GameManager.Instance.selectedFlavour = 5;
		Go (3);
	}

	static void TakeIngredients () {
		for (int i = 0; i < 5; i++) {
			Host.RunFor (i == 4 ? 3 : 0.2f);
			Host.Drag ("item" + i, Bowl);
			Host.RunFor (1.2f);
		}
	}

	[Fact]
	public void StartRunsTheDialogueAndOffersTheFirstItem () {
		Stove ();
		Assert.False (ButtonsOn ());
		Assert.NotNull (Find ("item0").GetComponent<Drag> ());
		Host.RunFor (0.2f);
		Assert.True (Find ("item0").transform.localScale.x > 1.02f);
		Assert.Equal ("F5", Sprite ("bowlItem4"));
		Assert.Equal ("F5", Sprite ("BowlFlavor"));
		Assert.Equal ("patch5", Sprite ("bowlItem5"));
	}

	[Fact]
	public void IngredientsDraggedIntoTheBowlAreTakenInTurn () {
		Stove ();
		// A drop away from the bowl leaves item0 at x -3 with its collider and gives item1 no
		// Drag, so only a drop on the bowl moves the turn on.
		Host.Drag ("item0", new Vector3 (-3, 3));
		Host.RunFor (0.5f);
		Assert.Equal (-3f, Find ("item0").transform.position.x, 2);
		Assert.NotNull (Find ("item0").GetComponent<BoxCollider> ());
		Assert.Null (Find ("item1").GetComponent<Drag> ());
		string[] sounds = { "itemspouring", "itemspouring", "water_pouring", "egg crack", "itemspouring" };
		for (int i = 0; i < 5; i++) {
			if (i == 4) {
				Host.RunFor (3);
				Assert.Equal (6.4f, Find ("item4").transform.localPosition.x, 2);
			}
			GameObject item = Find ("item" + i);
			// Each sound is stopped first, so isPlaying afterwards proves the drop itself started
			// it; items 0, 1 and 4 share itemspouring.
			Find (sounds[i]).GetComponent<AudioSource> ().Stop ();
			Host.Drag (item.name, Bowl);
			Assert.Null (item.GetComponent<Drag> ());
			Assert.Null (item.GetComponent<BoxCollider> ());
			Assert.Empty (item.GetComponents<iTween> ());
			Assert.Equal (50, item.GetComponent<MeshRenderer> ().sortingOrder);
			Assert.True (Find (sounds[i]).GetComponent<AudioSource> ().isPlaying);
			// bowlItem4 already has order 49 before the drop and the others 0; 1.2 s later each
			// has 45 + i, for example 47 for i = 2 and 49 for i = 4.
			Assert.Equal (i == 4 ? 49 : 0, Find ("bowlItem" + i).GetComponent<MeshRenderer> ().sortingOrder);
			Host.RunFor (1.2f);
			Assert.Equal (45 + i, Find ("bowlItem" + i).GetComponent<MeshRenderer> ().sortingOrder);
			Assert.False (item.activeSelf);
			Assert.NotNull (Find ("item" + (i + 1)).GetComponent<Drag> ());
		}
	}

	[Fact]
	public void StoveLetsTheLastItemIn () {
		Stove ();
		TakeIngredients ();
		Assert.Equal ("text2", Sprite ("text"));
		Host.RunFor (1);
		Assert.Equal (9.6f, Find ("Item333").transform.localPosition.x, 2);
		Host.Drag ("item5", Bowl);
		Assert.NotNull (Find ("item5").GetComponent<BoxCollider> ());
		Host.Tap ("startStove");
		Assert.True (Find ("Flame").GetComponent<ParticleSystem> ().isPlaying);
		Assert.True (Find ("Burner").GetComponent<MeshRenderer> ().enabled);
		Assert.False (Find ("stoveBtnOn").GetComponent<tk2dButton> ().enabled);
		Assert.Equal ("on_03", Sprite ("ON"));
		// The cooking ends between 8.8 and 9.2 s: item5 still has its collider at 8.8 s and has
		// lost it 0.4 s later.
		Host.RunFor (8.8f);
		Assert.NotNull (Find ("item5").GetComponent<BoxCollider> ());
		Host.RunFor (0.4f);
		Assert.Null (Find ("item5").GetComponent<BoxCollider> ());
		Host.RunFor (1.2f);
		Assert.Equal (50, Find ("bowlItem5").GetComponent<MeshRenderer> ().sortingOrder);
		Assert.Null (Find ("item5"));
		Assert.Empty (Host.Exceptions);
	}

	[Fact]
	public void CornDropsInThreeRounds () {
		Stove ();
		for (int round = 1; round <= 3; round++) {
			Host.Tap ("cornBtnPressed");
			Assert.False (Find ("cornWithpieces").transform.GetChild (0).GetComponent<tk2dButton> ().enabled);
			// Within waits up to 6, 6 and 7 s for the three corn sprites in turn and returns false
			// if one doesn't appear in its window.
			Assert.True (Within (6, () => Sprite ("bowlItemCorn") == "corninbowl1_03"));
			Assert.Equal (0f, Find ("cornWithpieces").transform.GetChild (9).GetComponent<tk2dSprite> ().color.a);
			Assert.True (Within (6, () => Sprite ("bowlItemCorn") == "corninbowl2_03"));
			Assert.True (Within (7, () => Sprite ("bowlItemCorn") == "corninbowl3_03"));
			if (round < 3) {
				// Between rounds the corn button must be enabled again within 1.5 s; the null
				// check comes first so that a missing cornWithpieces gives false instead of
				// throwing.
				Assert.True (Within (1.5f, () => Find ("cornWithpieces") != null && Find ("cornWithpieces").transform.GetChild (0).GetComponent<tk2dButton> ().enabled));
				Assert.Equal (6.81f, Find ("redBowl").transform.localPosition.x, 2);
				Assert.Equal (0f, Find ("bowlItemCorn").GetComponent<tk2dSprite> ().color.a);
				Assert.Equal (1f, Find ("cornWithpieces").transform.GetChild (32).GetComponent<tk2dSprite> ().color.a);
				Host.RunFor (1.1f);
				// Compared at three places, so the check passes for any x that rounds to -0.169.
				Assert.Equal (-0.169199f, Find ("redBowl").transform.localPosition.x, 3);
			}
		}
		Host.RunFor (2.1f);
		Assert.Equal (2.31f, Find ("next").transform.localPosition.x, 2);
		Assert.Null (Find ("cornWithpieces"));
	}

	[Fact]
	public void NextLoadsTheDecorationWithAnAdAndBackTheFlavours () {
		Stove ();
		int shown = Count (Interstitial);
		Host.Tap ("nextBtn");
		Assert.Equal (4, Application.loadedLevel);
		Assert.Equal (shown + 1, Count (Interstitial));
		Go (3);
		Host.Tap ("backBtn");
		Assert.Equal (2, Application.loadedLevel);
	}
}
