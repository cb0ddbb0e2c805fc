/*
 * Drives the title screen and the flavour-choice scene through the Play base class's Boot, Go,
 * Find and Host helpers, checking scene loads, sounds, button timing and flavour unlocks. Each
 * test begins with Boot, and tests of the flavour screen call Go(2) before tapping or sending
 * messages. Host.RunFor advances play time for the timed checks.
 */
using UnityEngine;
using Xunit;

public class TitleAndFlavourTests : Play {
	[Fact]
	public void PlayLoadsTheFlavourChoiceWhenTheMoveEnds () {
		Boot ();
		AudioSource sound = Scenes.Script.GetComponent<AudioSource> ();
		Host.Tap ("PlayPressed");
		Assert.True (sound.isPlaying);
		Assert.Null (Find ("controlBtn"));
		// At 0.8 seconds scene 1 is expected, and 0.5 seconds later scene 2, so one tap chains two
		// loads.
		Host.RunFor (0.8f);
		Assert.Equal (1, Application.loadedLevel);
		Host.RunFor (0.5f);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void FlavourChoiceRunsTheDialogueAdAndLocks () {
		Boot ();
		Go (2);
		Assert.Equal (2, GameManager.Instance.sceneNo);
		Assert.Equal (2, Count (Interstitial));
		Assert.Equal (6, GameObject.FindGameObjectsWithTag ("lockimg").Length);
		Assert.False (ButtonsOn ());
		// At 4.5 seconds buttons stay off and Character rests at y -1.66 to three decimals; by 6
		// seconds they are on.
		Host.RunFor (4.5f);
		Assert.False (ButtonsOn ());
		Assert.Equal (-1.66f, Find ("Character").transform.position.y, 3);
		Host.RunFor (1.5f);
		Assert.True (ButtonsOn ());

		// Booting with the unlock-all key leaves no lock images.
		Boot (AppConstants.UNLOCK_ALL_FLAVOURS);
		Go (2);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("lockimg"));
	}

	[Fact]
	public void ChoosingAFlavourLoadsTheStoveOrTheStoreUntilBought () {
		Boot ();
		Go (2);
		AudioSource sound = Find ("Dialogue Selection").GetComponent<AudioSource> ();
		Host.Tap ("Levels", 3);
		Assert.True (sound.isPlaying);
		Assert.Equal (3, GameManager.Instance.selectedFlavour);
		Assert.Equal (3, Application.loadedLevel);
		Go (2);
		// Locked flavour 12 leads to scene 6, while flavour 7 reaches scene 3 once the unlock-all
		// preference is set.
		Host.Tap ("Levels", 12);
		Assert.Equal (6, Application.loadedLevel);
		PlayerPrefsX.SetBool (AppConstants.UNLOCK_ALL_FLAVOURS, true);
		Go (2);
		Host.Tap ("Levels", 7);
		Assert.Equal (3, Application.loadedLevel);
		Go (2);
		Host.Tap ("backBtn");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void UnlockItemUnlocksFlavoursFourToSixOnce () {
		Boot ();
		Go (2);
		Host.Send ("Levels", 5);
		Host.Send ("unlockItem");
		Assert.Equal (2, Preferences.Instance.UnlockFlavour2);
		Assert.False (Find ("Unlock5").transform.GetChild (0).GetComponent<MeshRenderer> ().enabled);
		Assert.True (Find ("Unlock4").transform.GetChild (0).GetComponent<MeshRenderer> ().enabled);
		// A second send on flavour 5 leaves both values unchanged, so the unlock applies once.
		Host.Send ("unlockItem");
		Assert.Equal (2, Preferences.Instance.UnlockFlavour2);
		Assert.Equal (1, Preferences.Instance.UnlockFlavour1);
		Go (2);
		Host.Send ("Levels", 3);
		Host.Send ("unlockItem");
		Assert.Equal (1, Preferences.Instance.UnlockFlavour1);
		Assert.Equal (1, Preferences.Instance.UnlockFlavour3);
	}

	[Fact]
	public void LinksOpenTheirPages () {
		Boot ();
		Host.Tap ("moreFunPressed");
		Host.Tap ("likeusBtn");
		Host.Tap ("gameBTN");
		Assert.Equal (3, Host.Log.FindAll (l => l.StartsWith ("OpenURL: https://")).Count);
	}
}
