/*
 * Runs a build-then-eat scene. Start hides the next button and starts GameManager's dialogue.
 * btnSelectionnnnn opens one item panel and sets a sprite-name prefix. onItemsPresss applies the
 * picked item under that prefix; for toppings, clicks on dummyRect in Update stamp new sprites.
 * nextBtn then moves to the eating stage, where lickBtn chooses between click-stamping a mask on
 * rect and a tongue animation that fades sprites through licking. Pan and pizza steps chain
 * through iTween onComplete callbacks and shared flags, and screenshot requests are finished by
 * polling in Update.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Scene4 : MonoBehaviour
{
		/// <summary>
		/// Latch set while one tongue swing is running, so Update starts only one swing until
		/// enable clears it.
		/// </summary>
		bool isTongue;
		AudioSource thisAudio;
		/// <summary>
		/// dialgueCategory holds the sprite-name prefix for the open panel, such as "cone ("; the
		/// item number and ")" are appended to it. imageStr is the file that Update polls for.
		/// </summary>
		string dialgueCategory, imageStr;
		public GameObject[] dialgues;
		/// <summary>
		/// countBaking counts finished passes of the pan loop, and the loop uses it to stop.
		/// sceneno becomes 1 in nextBtn, which allows click-eating in Update.
		/// </summary>
		int countBaking, sceneno;
		bool isDialogueDisable, pizzaBakingStarted, isPizzaDone, isCheese, startEating, isCaptureStarted;
		public GameObject bakingBg, scrollBar, sideorder, sideorderBtn, fbbtn, replaybtn, screenshotBtn, finalSceneEatBtn;
		string sauceTypes = "circle";
		/// <summary>
		/// itemNo is the 1-based item picked in the open panel, and count numbers the topping
		/// objects that are made.
		/// </summary>
		int picCount, itemNo = 1, tempSauce = 1, tempShape = 1;
		/// <summary>
		/// Alpha used for the PizzaShape fade. changeOpacity adds to it each step.
		/// </summary>
		float inc = 0.5f;
		int count = 1;


		int frameCount = 0;
		string folder = "frame dumps";
		float valueLick = 1f;
		/// <summary>
		/// Alpha shared by every sprite that licking fades. It starts fully opaque and drops with
		/// each lick.
		/// </summary>
		int isLick = 1;
		bool islickingStart;

		void Start ()
		{
				// Interstitial ads run only while the remove-ads purchase flag is unset.
				if (!PlayerPrefsX.GetBool ("UNLOCK_REMOVEADS")) {
					adsManager.Instance.showAppLovin ();
				}
				print ("selected flavour scene4" + GameManager.Instance.selectedFlavour);
				thisAudio = GetComponent<AudioSource> ();
				iTween.MoveTo (GameObject.Find ("Items"), iTween.Hash ("y", 12.9f, "delay", 1f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 1f));
				// The next button stays hidden until a topping is picked in onItemsPresss.
				GameObject.Find ("next").GetComponent<tk2dButton> ().enabled = false;
				GameObject.Find ("next").GetComponent<MeshRenderer> ().enabled = false;

				// Tells GameManager which dialogue entry to show before its showDialgue coroutine
				// starts.
				GameManager.Instance.Arrcount = 8;
				StartCoroutine (GameManager.Instance.showDialgue ());
		}

		IEnumerator enable ()
		{
				yield return new WaitForSeconds (1f);
				iTween.RotateTo (GameObject.Find ("Tongue"), iTween.Hash ("z", 1f, "easeType", iTween.EaseType.linear, "time", 0.1f));
				// Each call lowers the shared valueLick by 0.01, so the eight calls drop it by
				// 0.08. From 1, Expression gets 0.99 and candySelected1 (5) gets 0.92, and custom
				// sprites end at 0.92.
				licking (GameObject.Find ("Expression"), 0.01f);
				licking (GameObject.Find ("Toppings"), 0.01f);
				licking (GameObject.Find ("candySelected1"), 0.01f);
				licking (GameObject.Find ("candySelected1 (1)"), 0.01f);
				licking (GameObject.Find ("candySelected1 (2)"), 0.01f);
				licking (GameObject.Find ("candySelected1 (3)"), 0.01f);
				licking (GameObject.Find ("candySelected1 (4)"), 0.01f);
				licking (GameObject.Find ("candySelected1 (5)"), 0.01f);
				GameObject.Find ("lickingParticle").GetComponent<ParticleSystemRenderer> ().enabled = false;
				GameObject.Find ("lickingParticle").GetComponent<ParticleSystem> ().Stop ();



				yield return new WaitForSeconds (1f);
				iTween.RotateTo (GameObject.Find ("Tongue"), iTween.Hash ("z", 1f, "easeType", iTween.EaseType.linear, "time", 0.1f));
				isTongue = false;
		}

		void Update ()
		{
				// Update only tests for a new overlap while no swing is in progress. The first
				// frame the Tongue's box overlaps rect2, it sets the latch, rotates the tongue,
				// plays the particles and hands off to enable.
				if (!isTongue) {
						
						Bounds bounds = GameObject.Find ("Tongue").GetComponent<BoxCollider> ().bounds;
						if (bounds.Intersects (GameObject.Find ("rect2").GetComponent<BoxCollider> ().bounds)) {
								Debug.Log ("inside collider");
								isTongue = true;
								iTween.RotateTo (GameObject.Find ("Tongue"), iTween.Hash ("z", -56.95f, "easeType", iTween.EaseType.linear, "time", 0.9f));
								GameObject.Find ("lickingParticle").GetComponent<ParticleSystemRenderer> ().enabled = true;
								GameObject.Find ("lickingParticle").GetComponent<ParticleSystem> ().Play ();

								StartCoroutine (enable ());
						}
				}
				if (isCaptureStarted) {
						Debug.Log ("pic updating");
						if (System.IO.File.Exists (imageStr)) {
								Handheld.StopActivityIndicator ();
						
								Debug.Log ("pic captured");
								isCaptureStarted = false;
						}
				}

				// && binds tighter than ||, so this passes on a began touch or on a mouse press.
				// The inner test still requires the mouse-down flag, however.
				if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began || Input.GetMouseButtonDown (0)) {
					Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
					RaycastHit hit;
						
					if (Physics.Raycast (ray, out hit) && Input.GetMouseButtonDown (0)) {

						// While the topping panel is chosen, each click on dummyRect makes a new
						// sprite. For example, itemNo 3 gives "topping (3)", named item1, item2
						// and so on.
						if (hit.transform.name.Contains ("dummyRect") && dialgueCategory == "topping (") {
							GameObject.Find ("Pointer").GetComponent<MeshRenderer> ().enabled = false;
							GameObject topping = new GameObject ("item" + count++);
							topping.AddComponent<tk2dSprite> ();
							// Toppings borrow the wafer's sprite collection, so the topping
							// sprites must be in it.
							topping.GetComponent<tk2dSprite> ().Collection = GameObject.Find ("wafer").GetComponent<tk2dSprite> ().Collection;	
							topping.GetComponent<tk2dSprite> ().SetSprite (dialgueCategory + itemNo + ")");
							topping.GetComponent<tk2dSprite> ().SortingOrder = 14;
							// The custom tag lets licking find and fade every stamped topping.
							topping.tag = "custom";
							// z 150 sets the depth from the camera at which the screen point
							// becomes world space.
							topping.transform.localPosition = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 150f));
						}
						// Click-eating needs lickBtn(2), which sets islickingStart, and nextBtn or
						// eatBtn to have set the stage flags. Each click then clones the "mask"
						// object at the pointer.
						if (hit.transform.name.Contains ("rect") && islickingStart) {
							print ("insid scene4 burger");
								if (sceneno == 1 && startEating) {
											print ("insid rect masking burger");
										// The check stops the eating sound from restarting on
										// every click while it plays.
										if (!GameObject.Find ("eatSOund").GetComponent<AudioSource> ().isPlaying) {
												GameObject.Find ("eatSOund").GetComponent<AudioSource> ().Play ();
										}
										Instantiate (GameObject.Find ("mask"), Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 150f)), Quaternion.identity);
								}
						}
					}
				}
		}

		public void backBtn ()
		{
				// Resets GameManager's dialogue index before going back to scene 4.
				GameManager.Instance.Arrcount = 0;
				thisAudio.Play ();
				Application.LoadLevel (4);
		}

		/// <summary>
		/// Ends building and starts the eating stage. It sets sceneno and startEating, hides the
		/// build buttons, turns on rect's collider for clicks and slides pizzaBaking out.
		/// </summary>
		public void nextBtn ()
		{
				GameObject.Find ("Pointer").GetComponent<MeshRenderer> ().enabled = false;
				GameObject.Find ("text").GetComponent<tk2dSprite> ().SetSprite ("text5");
				StartCoroutine (GameManager.Instance.showDialgue ());

				thisAudio.Play ();
				isDialogueDisable = false;
				sceneno = 1;
				startEating = true;
				GameObject.Find ("btns").SetActive (false);
				GameObject.Find ("rect").GetComponent<SphereCollider> ().enabled = true;
				GameObject.Find ("next").SetActive (false);
				GameObject.Find ("prev").SetActive (false);

				iTween.MoveTo (GameObject.Find ("pizzaBaking"), iTween.Hash ("x", -14.93f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 1f));
				GameObject.Find ("Completion Sound").GetComponent<AudioSource> ().Play ();
				// The rating dialogue is reached by message name, so Rateus must have a
				// showDialgue method.
				GameObject.Find ("Rateus").SendMessage ("showDialgue");
		}

		/// <summary>
		/// i is 1-based. i == j + 1 picks dialgues[j], so i 4 opens dialgues[3] and sets "topping
		/// (". The picked panel drops in and sparks when it lands, and the others move up to 9.49.
		/// Values outside 1–5 leave dialgueCategory as it was.
		/// </summary>
		public void btnSelectionnnnn (int i)
		{
				GameObject.Find ("Pointer").GetComponent<MeshRenderer> ().enabled = false;
				thisAudio.Play ();
				isDialogueDisable = false;
				iTween.MoveTo (GameObject.Find ("btns"), iTween.Hash ("y", 20.68f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));
				iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("y", -5.98f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));
				iTween.MoveTo (GameObject.Find ("prev"), iTween.Hash ("y", -5.98f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));

				for (int j=0; j<dialgues.Length; j++) {

						if (i == j + 1) {

								Debug.Log ("inside if dialgues");
								dialgues [j].SetActive (true);
								// crossBtn and onItemsPresss may have paused or deactivated this
								// panel, so it is turned back on before it moves.
								iTween.Resume (dialgues [j]);
								iTween.MoveTo (dialgues [j], iTween.Hash ("y", -1.29f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.4f, "onComplete", "emitSpark", "oncompletetarget", gameObject));
						} else {
								iTween.MoveTo (dialgues [j], iTween.Hash ("y", 9.49f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.4f));
			
								Debug.Log ("inside else dialgues");
						}
				}

				if (i == 1) {
						dialgueCategory = "cone (";

				} else if (i == 2) {
						dialgueCategory = "wafer (";
				
				} else if (i == 3) {
						dialgueCategory = "biscuit (";
				
				} else if (i == 4) {
						dialgueCategory = "topping (";
				
				} else if (i == 5) {
						dialgueCategory = "candy (";
				}

				// Navigation stays off while a panel is open. onItemsPresss or crossBtn turns it
				// back on.
				GameObject.Find ("next").GetComponent<tk2dButton> ().enabled = false;
				GameObject.Find ("prev").GetComponent<tk2dButton> ().enabled = false;
		}

		/// <summary>
		/// k becomes itemNo, and the category chooses which sprite shows it; for example "wafer ("
		/// with 2 gives "wafer (2)". A topping is not placed here. The pointer and next button are
		/// shown, and placing is left to clicks in Update. Then all panels are paused and moved up.
		/// </summary>
		public void onItemsPresss (int k)
		{
				emitSpark ();
				GameObject.Find ("Pointer").GetComponent<MeshRenderer> ().enabled = false;
				GameObject.Find ("SPARKLE (2)").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("next").GetComponent<tk2dButton> ().enabled = true;
				GameObject.Find ("prev").GetComponent<tk2dButton> ().enabled = true;

				iTween.MoveTo (GameObject.Find ("btns"), iTween.Hash ("y", 7.54f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));
				iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("y", -4.2f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));
				iTween.MoveTo (GameObject.Find ("prev"), iTween.Hash ("y", -4.2f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));

				itemNo = k;
			
				isDialogueDisable = true;
				if (dialgueCategory == "cone (") {
						GameObject.Find ("Cone").GetComponent<MeshRenderer> ().enabled = true;
						GameObject.Find ("Cone").GetComponent<tk2dSprite> ().SetSprite (dialgueCategory + itemNo + ")");
			
				}
		if (dialgueCategory == "wafer (") {
						GameObject.Find ("wafer").GetComponent<MeshRenderer> ().enabled = true;
						GameObject.Find ("wafer").GetComponent<tk2dSprite> ().SetSprite (dialgueCategory + itemNo + ")");

				}
		if (dialgueCategory == "biscuit (") {
						GameObject.Find ("biscuit").GetComponent<MeshRenderer> ().enabled = true;
						GameObject.Find ("biscuit").GetComponent<tk2dSprite> ().SetSprite (dialgueCategory + itemNo + ")");
				
				}	

		if (dialgueCategory == "topping (") {
						GameObject.Find ("Pointer").GetComponent<MeshRenderer> ().enabled = true;
						GameObject.Find ("next").GetComponent<tk2dButton> ().enabled = true;
						GameObject.Find ("next").GetComponent<MeshRenderer> ().enabled = true;
				}
		if (dialgueCategory == "candy (") {
						GameObject.Find ("candy").GetComponent<MeshRenderer> ().enabled = true;
						GameObject.Find ("candy").GetComponent<tk2dSprite> ().SetSprite (dialgueCategory + itemNo + ")");
				}

				for (int i=0; i<dialgues.Length; i++) {
						iTween.Pause (dialgues [i]);
						iTween.MoveTo (dialgues [i], iTween.Hash ("y", 9.49f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));
			
				}
		}

		void changeShapes ()
		{
				// Children 1 to 6 of sauceDialgue get the current sauce style, for example
				// "circlesauce (1)", and child 0 is not changed.
				for (int j=1; j<=6; j++) {
						GameObject.Find ("sauceDialgue").transform.GetChild (j).gameObject.GetComponent<tk2dSprite> ().SetSprite (sauceTypes + "sauce (" + j + ")");
				}
		}

		/// <summary>
		/// Closes the open panel without choosing anything. StopAllCoroutines stops every coroutine
		/// on this component, including the lick, pan and fade ones. The panels are then reset to
		/// their hidden spot and turned off.
		/// </summary>
		public void crossBtn ()
		{
				thisAudio.Play ();
				GameObject.Find ("next").GetComponent<tk2dButton> ().enabled = true;
				GameObject.Find ("prev").GetComponent<tk2dButton> ().enabled = true;
				GameObject.Find ("Pointer").GetComponent<MeshRenderer> ().enabled = false;
				iTween.MoveTo (GameObject.Find ("btns"), iTween.Hash ("y", 7.54f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));
				iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("y", -4.2f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));
				iTween.MoveTo (GameObject.Find ("prev"), iTween.Hash ("y", -4.2f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));
				isDialogueDisable = true;
				StopAllCoroutines ();
		
				for (int i=0; i<dialgues.Length; i++) {
						dialgues [i].transform.localPosition = new Vector3 (-0.3199997f, 9.49f, 0f);
						dialgues [i].SetActive (false);
				
				}
		}

		IEnumerator scaleUpEffect ()
		{
				for (int j=0; j<dialgues.Length; j++) {
						if (dialgues [j] != null) {
								for (int i=0; i<dialgues[j].transform.childCount; i++) {
										float singleDialgueX = dialgues [j].transform.GetChild (i).gameObject.transform.localScale.x;
										float singleDialgueY = dialgues [j].transform.GetChild (i).gameObject.transform.localScale.y;
										if (i != 0) {
												iTween.ScaleTo (dialgues [j].transform.GetChild (i).gameObject, iTween.Hash ("x", singleDialgueX + 0.1f, "y", singleDialgueY + 0.1f, "easeType", iTween.EaseType.easeInBounce, "time", 0.1f));
												yield return new WaitForSeconds (0.2f);
												iTween.ScaleTo (dialgues [j].transform.GetChild (i).gameObject, iTween.Hash ("x", singleDialgueX, "y", singleDialgueY, "easeType", iTween.EaseType.easeInBounce, "time", 0.1f));
												yield return new WaitForSeconds (0.2f);
										}
								}
						}
				}
		}

		IEnumerator addcol ()
		{
				yield return new WaitForSeconds (1f);
				// The collider is added after a one-second delay, with a fixed center and size.
				GameObject.Find ("Cupcake").AddComponent<BoxCollider> ();
				GameObject.Find ("Cupcake").GetComponent<BoxCollider> ().center = new Vector3 (0.23f, 1.17f, 10f);
				GameObject.Find ("Cupcake").GetComponent<BoxCollider> ().size = new Vector3 (5.77f, 4f, 0f);
		}

		/// <summary>
		/// Starts the pan loop. The pan drops and calls reversePanEfect, and from then on
		/// reversePanEfect, placeonTable and takeBack call each other through tween callbacks.
		/// </summary>
		void bakingScene ()
		{
				GameObject.Find ("prev").GetComponent<tk2dButton> ().enabled = false;
				iTween.MoveTo (GameObject.Find ("pan"), iTween.Hash ("y", -1.43f, "islocal", true, "easeType", iTween.EaseType.linear, "time", 1f, "onComplete", "reversePanEfect", "oncompletetarget", gameObject));
		}

		void reversePanEfect ()
		{
				// Before baking starts, the pizza is parented to the pan so it rides down with it.
				// After baking, it is unparented, its baked look is started, and takeBack follows
				// the move.
				if (!pizzaBakingStarted) {
			if (countBaking <= 1) {
						GameObject.Find ("Pizza").transform.parent = GameObject.Find ("pan").transform;
						// This move is in world space, unlike the local moves up, so the -9.845722
						// target is a world y value.
						iTween.MoveTo (GameObject.Find ("pan"), iTween.Hash ("y", -9.845722f, "time", 0.5f, "easeType", "linear", "onComplete", string.Empty, "oncompletetarget", gameObject));
			}
				} else {
						GameObject.Find ("Pizza").transform.parent = null;
						StartCoroutine (changePizzaShape ());
						iTween.MoveTo (GameObject.Find ("pan"), iTween.Hash ("y", -9.845722f, "time", 0.5f, "easeType", "linear", "onComplete", "takeBack", "oncompletetarget", gameObject));
				}
				// It is started on both branches, but only does anything while pizzaBakingStarted
				// is false.
				StartCoroutine (placeonTable ());
		}

	/// <summary>
	/// Waits 2 s, shows the baking background and sets pizzaBakingStarted. With countBaking 0, the
	/// pan goes back up to bake. takeBack raises the count to 1 once, and the next pass through
	/// here sees 1 and ends the loop: the background is hidden, the side-order button is shown and
	/// prev comes back.
	/// </summary>
	IEnumerator placeonTable ()
	{
			if (!pizzaBakingStarted) {
					print ("count baking" +countBaking);
					yield return new WaitForSeconds (2f);
					bakingBg.SetActive (true);
					GameObject.Find ("stovesound").GetComponent<AudioSource> ().Play ();
					pizzaBakingStarted = true;
						if (countBaking == 1) {
								bakingBg.SetActive (false);
								sideorderBtn.SetActive (true);
								GameObject.Find ("stovesound").GetComponent<AudioSource> ().Stop ();
								GameObject.Find ("prev").GetComponent<tk2dButton> ().enabled = true;

								iTween.MoveTo (GameObject.Find ("pan"), iTween.Hash ("y", -3.19f, "islocal", true, "easeType", iTween.EaseType.linear, "time", 1f, "onComplete", "reversePanEfect", "oncompletetarget", gameObject));
				
								// The heart shape needs its pizza moved to a fixed y and z once
								// the pan has finished moving.
								if (sauceTypes == "heart") {
										yield return new WaitForSeconds (1f);
										GameObject.Find ("Pizza").transform.position = new Vector3 (GameObject.Find ("Pizza").transform.position.x, -2.32f, 30f);
								}
				
				
						}
						else {
								iTween.MoveTo (GameObject.Find ("pan"), iTween.Hash ("y", -1.43f, "islocal", true, "easeType", iTween.EaseType.linear, "time", 1f, "onComplete", "reversePanEfect", "oncompletetarget", gameObject));
						}
				}
		}

	IEnumerator takeBack ()
	{
			// This runs only on the first pass. After a 5 s bake it clears the flag so the next
			// reversePanEfect parents the pizza again, then raises countBaking.
			if (countBaking<1) {
				yield return new WaitForSeconds (5f);
				pizzaBakingStarted = false;
				iTween.MoveTo (GameObject.Find ("pan"), iTween.Hash ("y", -1.43f, "islocal", true, "easeType", iTween.EaseType.linear, "time", 1f, "onComplete", "reversePanEfect", "oncompletetarget", gameObject));
				countBaking++;
			}
	}

		IEnumerator changePizzaShape ()
		{
				yield return new WaitForSeconds (0.5f);
				// The flag is cleared first so the cheese swap happens once. Every cheese-tagged
				// object shrinks to zero, changes to the melted sprite and grows back over 2 s.
				if (isCheese) {
						isCheese = false;
						yield return new WaitForSeconds (.7f);
						GameObject[] cheeses = GameObject.FindGameObjectsWithTag ("cheese");
						foreach (GameObject cheese in cheeses) {
								cheese.transform.localScale = new Vector3 (0f, 0f, 0f);
								cheese.GetComponent<tk2dSprite> ().Collection = GameObject.Find ("PizzaCheese").GetComponent<tk2dSprite> ().Collection;
								cheese.GetComponent<tk2dSprite> ().SetSprite ("meltedcheese_03");
								iTween.ScaleTo (cheese, iTween.Hash ("x", 1f, "y", 1f, "z", 1f, "easeType", iTween.EaseType.linear, "time", 2f));
								cheese.GetComponent<tk2dSprite> ().SortingOrder = 15;
						}
				}
				// The fade starts here.
				StartCoroutine (changeOpacity (0.01f));
		}

		/// <summary>
		/// The first call adds 0.01, so inc goes from 0.5 to 0.51. Each later call adds 0.1 every
		/// 0.4 s, giving 0.61, 0.71 and so on, and uses it as the PizzaShape alpha. The sprite name
		/// is "shape" + tempShape + "1", so tempShape 1 gives "shape11". The coroutine restarts
		/// itself, so it keeps running until coroutines are stopped.
		/// </summary>
		IEnumerator changeOpacity (float value)
		{
				inc += value;
				yield return new WaitForSeconds (0.4f);
				GameObject.Find ("Mainbg").GetComponent<tk2dSprite> ().Collection = GameObject.Find ("bakePizza").GetComponent<tk2dSprite> ().Collection;
				GameObject.Find ("PizzaShape").GetComponent<tk2dSprite> ().Collection = GameObject.Find ("bakePizza").GetComponent<tk2dSprite> ().Collection;
				GameObject.Find ("PizzaShape").GetComponent<tk2dSprite> ().SetSprite ("shape" + tempShape + "1");
				GameObject.Find ("Mainbg").GetComponent<tk2dSprite> ().SetSprite ("bg");
				GameObject.Find ("PizzaShape").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, inc);
				StartCoroutine (changeOpacity (0.1f));
		}

		public void replayBtnPressed ()
		{
		// Sets the same dialogue index that Start uses before loading scene 1.
		GameManager.Instance.Arrcount = 8;
				Application.LoadLevel (1);
		if (!PlayerPrefsX.GetBool ("UNLOCK_REMOVEADS")) {
			adsManager.Instance.showAdmobIntertitial ();
		}
		}

		public void eatBtn ()
		{
				GameObject.Find ("eat").GetComponent<MeshRenderer> ().enabled = false;
				startEating = true;
		}

		public void screenshot ()
		{
				// Only one capture runs at a time. Names count up, as ScreenShot1.png,
				// ScreenShot2.png, and Update clears the flag once the file exists.
				if (!isCaptureStarted) {
						isCaptureStarted = true;
						print ("inside pic");
						picCount++;
						string filePath = imageStr = "ScreenShot" + picCount + ".png";

						// The capture is written at the end of the frame, so the file is usually
						// missing right after this call, and the spinner starts.
						Application.CaptureScreenshot (filePath);
						
						if (!System.IO.File.Exists (filePath)) {
								Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.InversedSmall);
								Handheld.StartActivityIndicator ();
						}

				}
		}

		public void facebookshare ()
		{	
		}

		public void capimage ()
		{
				// The frame number is padded to six digits, so frameCount 7 gives "000007.png" in
				// the frame dumps folder next to the working directory.
				string imageId = string.Format ("{0:000000}", frameCount);
				Application.CaptureScreenshot ("../" + folder + "/" + imageId + ".png");
				frameCount += 1;


				// The buttons are hidden before the synchronous render below so they stay out of
				// screen2.png. GetScreenshot shows them again.
				fbbtn.SetActive (false);
				screenshotBtn.SetActive (false);
				finalSceneEatBtn.SetActive (false);
				replaybtn.SetActive (false);
				Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.InversedLarge);
				Handheld.StartActivityIndicator ();
				SaveScreenshot (Application.dataPath + "/screen2.png");
		}

		public void SaveScreenshot (string filePath)
		{
				Texture2D screenshot = GetScreenshot (CaptureMethod.AppCapture_Synch);
				byte[] bytes = screenshot.EncodeToPNG ();
				System.IO.File.WriteAllBytes (filePath, bytes);
		}

		/// <summary>
		/// Only AppCapture_Synch produces a texture, and it also stops the spinner and shows the
		/// buttons again. Any other method gets null.
		/// </summary>
		public Texture2D GetScreenshot (CaptureMethod method)
		{
				Texture2D screenshot = null;
				
				if (method == CaptureMethod.AppCapture_Synch) {
						// CaptureScreenshot writes its file only at the end of the frame, so the main
						// camera draws the screen as it is now, with the buttons hidden, into a render
						// texture that is read back at once.
						RenderTexture target = new RenderTexture (Screen.width, Screen.height, 24);
						Camera.main.targetTexture = target;
						Camera.main.Render ();
						RenderTexture.active = target;
						screenshot = new Texture2D (Screen.width, Screen.height, TextureFormat.RGB24, false);
						screenshot.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0);
						screenshot.Apply ();
						RenderTexture.active = null;
						Camera.main.targetTexture = null;
						// The camera's target and the active render texture are reset before the
						// texture is destroyed, so normal screen drawing resumes.
						Destroy (target);
						Handheld.StopActivityIndicator ();
						fbbtn.SetActive (true);
						screenshotBtn.SetActive (true);
						finalSceneEatBtn.SetActive (true);
						replaybtn.SetActive (true);
			// After two seconds, opens the app's persistent data folder.
			StartCoroutine (openfolder());
						return screenshot;
				}
		return null;
		}

	IEnumerator openfolder()
	{
			yield return new WaitForSeconds (2f);
			Application.OpenURL (Application.persistentDataPath);
	}

		void emitSpark ()
		{
				// Random.Range with ints excludes the top value, so this plays child 0, 1 or 2 of
				// Sparks.
				int rand = UnityEngine.Random.Range (0, 3);
				GameObject.Find ("Sparks").gameObject.transform.GetChild (rand).GetComponent<ParticleSystem> ().Play ();
		}

		/// <summary>
		/// Plays a spark every 2 s by restarting itself.
		/// </summary>
		IEnumerator particleSys ()
		{
				emitSpark ();
				yield return new WaitForSeconds (2f);
				StartCoroutine (particleSys ());
		}


	/// <summary>
	/// The inc parameter hides the field of the same name. valueLick only goes down, so the check
	/// always passes. Each call subtracts inc once and sets the alpha on obj and on every
	/// custom-tagged sprite.
	/// </summary>
	void licking (GameObject obj, float inc)
		{
				if (valueLick <= 2.5f) {
						valueLick -= inc;
						obj.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, valueLick);
						GameObject[] customSprites = GameObject.FindGameObjectsWithTag ("custom");
						foreach (GameObject custom in customSprites) {
								custom.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, valueLick);
						}
				}
		}

		/// <summary>
		/// i 2 turns on click-eating on rect, turns off rect2's collider and moves the tongue to x
		/// 4.9. i 3 does the reverse and moves the tongue to 2.21. Either way, topping placement on
		/// dummyRect ends.
		/// </summary>
		public void lickBtn (int i)
		{
				
				if (i == 2) {
						islickingStart = true;
						GameObject.Find ("rect").GetComponent<SphereCollider> ().enabled = true;
						GameObject.Find ("rect2").GetComponent<BoxCollider> ().enabled = false;
						iTween.MoveTo (GameObject.Find ("Tongue"), iTween.Hash ("x", 4.9f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));
						GameObject.Find ("eat").GetComponent<tk2dSprite> ().color	= new Color (1f, 1f, 1f, 0f);
						GameObject.Find ("lick").GetComponent<tk2dSprite> ().color	= new Color (1f, 1f, 1f, 1f);
				} else if (i == 3) {
						islickingStart = false;

						GameObject.Find ("rect").GetComponent<SphereCollider> ().enabled = false;
						GameObject.Find ("rect2").GetComponent<BoxCollider> ().enabled = true;
						iTween.MoveTo (GameObject.Find ("Tongue"), iTween.Hash ("x", 2.21f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));
						GameObject.Find ("eat").GetComponent<tk2dSprite> ().color	= new Color (1f, 1f, 1f, 1f);
						GameObject.Find ("lick").GetComponent<tk2dSprite> ().color	= new Color (1f, 1f, 1f, 0.6f);
				}

				GameObject.Find ("dummyRect").GetComponent<BoxCollider> ().enabled = false;
		}
}
