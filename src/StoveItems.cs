/*
 * Runs a Unity cooking scene one step at a time. The player drags each object in items onto the
 * bowl in order, and each drop plays a sound, may play an animation, raises a bowl layer and
 * passes dragging to the next object. count is the shared cursor into items, and isCollide gates
 * the per-frame bowl check in Update, so each step handles one drop. A separate corn sequence
 * drops pieces one by one through chained tweens and coroutines, changes the bowl sprite at set
 * totals and repeats for three rounds. Stove, pop and button handlers move scene objects with
 * iTween and switch scenes.
 */
using UnityEngine;
using System.Collections;

public class StoveItems : MonoBehaviour {

	/// <summary>
	/// Played by the back and next buttons.
	/// </summary>
	AudioSource thisAudio;
	/// <summary>
	/// Objects in the order the player must use them; indices 4 and 5 get special handling in
	/// Update and updateNextTool.
	/// </summary>
	public GameObject[] items;
	/// <summary>
	/// Index into items of the object being handled; only updateNextTool advances it.
	/// </summary>
	int count;
	/// <summary>
	/// While true, Update skips the bowl overlap test. It is cleared when a new item becomes
	/// draggable and set as soon as one lands.
	/// </summary>
	bool isCollide = true;
	int cuttingLoop;
	int cuttingCount = 11;
	/// <summary>
	/// Index of the next cornWithpieces child to drop, which is also the round's drop total that
	/// cornDestroy checks against 10, 20 and 33.
	/// </summary>
	int cornDropCount;
	/// <summary>
	/// Index into the cornDrops children. It restarts at 0 at each bowl stage, so at most it
	/// reaches 12 (drops 20 to 32), and cornDrops needs at least 13 children.
	/// </summary>
	int cornCount;
	public GameObject cornWithPeaces;
	/// <summary>
	/// Local start position of the falling piece, restored in cornDestroy.
	/// </summary>
	private Vector3 updatePos;
	/// <summary>
	/// Completed corn rounds; the third round brings in the next button instead of a reset.
	/// </summary>
	int CornTurnNo;
	
	/// <summary>
	/// One container per flavour, indexed by selectedFlavour - 1, whose children pop in popScaleUp.
	/// </summary>
	public GameObject[] popArr; 
	int popCount;

	void Awake()
	{


	}

	// Use this for initialization
	void Start () 
	{
		StartCoroutine(GameManager.Instance.showDialgue());
		thisAudio = GetComponent<AudioSource>();
		// count is still 0 here, so the first item becomes draggable and starts pulsing.
		this.addDrag(items[count]);
		this.blinking(items[count]);
		isCollide = false;
		count = 0;

		// Sprite names are built by appending the selected flavour number.
		GameObject.Find("bowlItem4").GetComponent<tk2dSprite>().SetSprite("F"+GameManager.Instance.selectedFlavour);
		GameObject.Find("bowlItem5").GetComponent<tk2dSprite>().SetSprite("patch"+GameManager.Instance.selectedFlavour);


		GameObject.Find("BowlFlavor").GetComponent<tk2dSprite>().SetSprite("F"+GameManager.Instance.selectedFlavour);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The body repeats three times per frame, but after a hit isCollide is true, so the
		// remaining passes do nothing.
		for(int i = 1; i<=3 ; i++) 
		{
			if(!isCollide)
			{
				// Compares world-space collider boxes, looking up the bowl by name every frame.
				if(items[count].GetComponent<BoxCollider>().bounds.Intersects(GameObject.Find("bowl").GetComponent<BoxCollider>().bounds)) 
				{
					// Stopping the tween ends the looping pulse from blinking.
					iTween.Stop(items[count]);
					isCollide = true;
					// removeDrag also destroys the BoxCollider, so this item must never be tested
					// again; setting isCollide first ensures that.
					this.removeDrag(items[count]);
					items[count].GetComponent<MeshRenderer>().sortingOrder = 50;
					// Item 4 has no clip and updates the bowl at once; other items play their clip
					// and update the bowl from onAnimationCompleted.
					if(count != 4)
					{
						if(count == 3)
						{
							items[count].transform.localPosition = new Vector3(7.74f,1.345501f,0);
						}
						else
						{
							items[count].transform.localPosition = new Vector3(9.6f,1.345501f,0);
						}
						this.startAnimation(items[count]);
					}
					else
					{	
						items[count].transform.localPosition = new Vector3(1.97f,2.22f,0);
						this.updateBowlMaterials();
					}
					if(count == 0 || count == 1 || count == 4)
					{
						GameObject.Find("itemspouring").GetComponent<AudioSource>().Play();
					}
					else if (count == 2)
					{
						GameObject.Find("water_pouring").GetComponent<AudioSource>().Play();
					}
					else if(count == 3)
					{
						GameObject.Find("egg crack").GetComponent<AudioSource>().Play();
					}
				}
			}
		}

	}



	void startAnimation(GameObject obj)
	{
		obj.GetComponent<tk2dSpriteAnimator>().Play();
		// Assigning replaces any earlier handler on this animator; when the clip ends,
		// updateBowlMaterials advances the step.
		obj.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = onAnimationCompleted;
	}

	void onAnimationCompleted(tk2dSpriteAnimator animator , tk2dSpriteAnimationClip clip)
	{
		this.updateBowlMaterials();
	}


	/// <summary>
	/// Waits five seconds, sends the Flavour particles behind other layers, then advances with no
	/// extra delay.
	/// </summary>
	IEnumerator callBowlFunc()
	{
		yield return new WaitForSeconds(5.0f);
		GameObject.Find("Flavour").GetComponent<ParticleSystemRenderer>().sortingOrder = -100;
		StartCoroutine(updateNextTool(0));
	}

	void updateBowlMaterials()
	{
		Debug.Log ("count item" + count);
		// Bowl layer objects are named bowlItem plus the step index, so each step raises its own
		// layer.
		this.bowlMaterials(GameObject.Find("bowlItem" + count));
		StartCoroutine(updateNextTool(0));
	}

	/// <summary>
	/// Hides the finished item, waits delay seconds, then activates the next one.
	/// </summary>
	IEnumerator updateNextTool(float delay)
	{
		items[count].SetActive(false);
		GameObject.Find("Positiveplus").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(delay);
		// On the last item count stays put, so the blinking and spark below act on the item just
		// hidden.
		if(count < items.Length - 1)
		{ 
			count++;
			Debug.Log ("count" + count);
			this.addDrag (items[count]);
			this.blinking(items[count]);
			// For item 5 isCollide stays true, so Update never tests it; the public mixerDone is
			// the shown path that advances past it.
			if(count != 5)
			{
				isCollide = false;

				if(count == 4)
				{	
					// Item 4 slides into view rather than staying where it is.
					ToolMove(items[count]);
				}
			}
			else
			{

				Debug.Log ("inside dryer");
				StartCoroutine(callDialogue());
				GameObject.Find("text").GetComponent<tk2dSprite>().SetSprite("text2");

				iTween.MoveTo(GameObject.Find("Item333"),iTween.Hash("x",9.6f, "time",2.0f, "islocal",true,"onComplete",string.Empty,"oncompletetarget",gameObject));
			} 
		}
		GameObject.Find("saltParticle").GetComponent<ParticleSystemRenderer>().sortingOrder = -20;

		// Restarts the pulse on whichever item count now points to.
		this.blinking(items[count]);
		this.emitSpark();
	}

	void addDrag(GameObject obj)
	{
		// Adds a Drag component on each call; the collider is recentred on the object's origin
		// before Update tests its bounds.
		obj.AddComponent<Drag>();
		obj.GetComponent<BoxCollider>().center = new Vector3(0,0,0);
	}

	void removeDrag(GameObject obj)
	{
		// Removing both stops the item from being dragged or tested against the bowl again.
		Destroy(obj.GetComponent<Drag>());
		Destroy(obj.GetComponent<BoxCollider>());
	}

	void blinking(GameObject obj)
	{
		// Loops until iTween.Stop is called on the object, as Update does on a drop.
		iTween.ScaleTo(obj, iTween.Hash("x", 1.1f,"y",1.1f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", 0.4f));
	}
	
	IEnumerator callDialogue()
	{
		yield return new WaitForSeconds(1);
		StartCoroutine(GameManager.Instance.showDialgue());
	}

	void bowlMaterials(GameObject obj)
	{
		// Order grows with the step: count 2 gives 47, so later layers draw above earlier ones but
		// below the 50 given to a dropped item.
		obj.GetComponent<MeshRenderer>().sortingOrder = count+45;
	}

	public void backBtn()
	{	
		thisAudio.Play();
		Application.LoadLevel(2);
	}
	
	public void nextBtn()
	{
		thisAudio.Play();
		Application.LoadLevel(4);

		// The interstitial is shown unless the stored remove-ads flag is set.
		if(!PlayerPrefsX.GetBool("UNLOCK_REMOVEADS"))
		{
			adsManager.Instance.showAdmobIntertitial();
		}
	}
	public void mixerDone()
	{
		// Adds a one-second pause before the next item.
		StartCoroutine(updateNextTool(1));
	}
	void updatePointer(Vector3 pOS)
	{
		GameObject.Find("Pointer").transform.localPosition = new Vector3(pOS.x,pOS.y,pOS.z);
		iTween.ScaleTo(GameObject.Find("Pointer"), iTween.Hash("x", 0.75f, "y", 0.75f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", 0.2f));
	}
	void emitSpark()
	{
		int ran = Random.Range(0,3);
		GameObject.Find("Sparks").gameObject.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
	
	}
	public void cornBtnPressed()
	{
		GameObject.Find("Pointer").GetComponent<MeshRenderer>().enabled = false;
		Debug.Log ("inside corn btn");
		// Disabling every piece's button means one press runs the whole drop chain without a
		// second chain starting.
		for(int i=0; i<GameObject.Find("cornWithpieces").gameObject.transform.childCount; i++)
		{
			GameObject.Find("cornWithpieces").gameObject.transform.GetChild(i).GetComponent<tk2dButton>().enabled = false;
		}
		StartCoroutine(cornMovement());
	}
	/// <summary>
	/// After 0.3 s, drops the next piece. Its tween calls cornDestroy on completion, and
	/// cornDestroy starts this again, so pieces fall one at a time until every child has dropped,
	/// and then the group is hidden.
	/// </summary>
	IEnumerator  cornMovement()
	{	
		yield return new WaitForSeconds(0.3f);
		if(cornDropCount< GameObject.Find("cornWithpieces").gameObject.transform.childCount) 
		{	updatePos = GameObject.Find("cornWithpieces").transform.GetChild(cornDropCount).gameObject.transform.localPosition;
		float yPos = GameObject.Find("cornWithpieces").transform.GetChild(cornDropCount).gameObject.transform.localPosition.y;
			iTween.MoveTo(GameObject.Find("cornWithpieces").transform.GetChild(cornDropCount).gameObject,iTween.Hash("y",yPos-2,"islocal",true,"time",0.1f,"easeType","easeinbounce","onComplete","cornDestroy","oncompletetarget",gameObject));
			// Reveals the next drop sprite by making it opaque.
			GameObject.Find("cornDrops").transform.GetChild(cornCount).gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		}
		else
		{
			cornWithPeaces.SetActive(false);
		}
	}
	void cornDestroy()
	{	
		// Moves the piece back up and makes it invisible, ready for ResetAll to show it again.
		GameObject.Find("cornWithpieces").transform.GetChild(cornDropCount).gameObject.transform.localPosition = new Vector3(updatePos.x,updatePos.y,updatePos.z);
		
		GameObject.Find("cornWithpieces").transform.GetChild(cornDropCount).gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		
		cornDropCount++;
		cornCount++;
		// The next cornMovement reads the counters only after its 0.3 s wait, so the resets below
		// already apply to it.
		StartCoroutine(cornMovement());
		// The bowl fills in three sprite stages at 10, 20 and 33 drops, and each stage clears the
		// drop sprites and restarts cornCount.
		if(cornDropCount == 10)
		{
			GameObject.Find("bowlItemCorn").GetComponent<tk2dSprite>().SetSprite("corninbowl1_03");
			GameObject.Find("bowlItemCorn").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);

			cornCount = 0;
			for(int i =0; i<GameObject.Find("cornDrops").gameObject.transform.childCount; i++)
			{
				GameObject.Find("cornDrops").gameObject.transform.GetChild(i).GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
			}
		}
		else if(cornDropCount == 20)
		{
			GameObject.Find("bowlItemCorn").GetComponent<tk2dSprite>().SetSprite("corninbowl2_03");
			cornCount = 0;
			for(int i =0; i<GameObject.Find("cornDrops").gameObject.transform.childCount; i++)
			{
				GameObject.Find("cornDrops").gameObject.transform.GetChild(i).GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
			}
		}
		else if(cornDropCount == 33)
		{
			emitSpark ();
			GameObject.Find("bowlItemCorn").GetComponent<tk2dSprite>().SetSprite("corninbowl3_03");
			cornCount = 0;
			for(int i =0; i<GameObject.Find("cornDrops").gameObject.transform.childCount; i++)
			{
				GameObject.Find("cornDrops").gameObject.transform.GetChild(i).GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
			}
			CornTurnNo++;
			Debug.Log ("corn no" + CornTurnNo);
			// In rounds 1 and 2 the red bowl slides out and ResetAll runs when it arrives; after
			// round 3 the next button slides in instead.
			if(CornTurnNo < 3)
			{
				iTween.MoveTo (GameObject.Find("redBowl"),iTween.Hash("x",6.81f,"time",1.0f,"islocal",true,"easeType",iTween.EaseType.spring,"onComplete","ResetAll","oncompletetarget",gameObject));
			}
			else
			{
				iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",2.31f,"time",2.0f,"islocal",true,"easeType",iTween.EaseType.spring,"onComplete",string.Empty,"oncompletetarget",gameObject));
			}
		}
	}

	/// <summary>
	/// Returns the red bowl and restores the corn pieces, counters, pointer and buttons for another
	/// round.
	/// </summary>
	void ResetAll()
	{
		iTween.MoveTo(GameObject.Find("redBowl"),iTween.Hash("x",-0.169199f,"time",1.0f,"islocal",true,"easeType",iTween.EaseType.spring,"onComplete",string.Empty,"oncompletetarget",gameObject));
		cuttingLoop = 0;
		cornDropCount = 0;
		cornCount = 0;

		// Reactivates the group that cornMovement hid once every piece had dropped.
		cornWithPeaces.SetActive(true);
		
		GameObject.Find("bowlItemCorn").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);

		GameObject.Find("Pointer").GetComponent<MeshRenderer>().enabled = true;
		for(int i=0; i<GameObject.Find("cornWithpieces").gameObject.transform.childCount; i++)
		{
			GameObject.Find("cornWithpieces").gameObject.transform.GetChild(i).GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("cornWithpieces").transform.GetChild(i).gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		}
	}
	public void startStove()
	{
		GameObject.Find("Pointer").GetComponent<MeshRenderer>().enabled = false;

		iTween.Pause(GameObject.Find("stoveBtnOn"));
		GameObject.Find("Flame").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Burner").GetComponent<MeshRenderer>().enabled  = true;
		GameObject.Find("stoveBtnOn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("ON").GetComponent<tk2dSprite>().SetSprite("on_03");
		// The stove moves in over 2 s after a 7 s delay, then enableTools makes the current item
		// draggable.
		iTween.MoveTo(GameObject.Find("stove (1)"),iTween.Hash("x", 0.5081129f, "time", 2.0f, "delay",7f, "islocal",true, "easeType", iTween.EaseType.spring, "onComplete", "enableTools", "oncompletetarget", gameObject));
	}

	void enableTools()
	{
		this.addDrag(items[count]);
		this.blinking(items[count]);
		isCollide = false;
	}

	/// <summary>
	/// Scales the selected flavour's children up one by one, each over 0.8 s, then waits a random
	/// 0.1 to 1.3 s and starts a new coroutine for the next child. When no children remain, the
	/// end-of-step sounds and moves run. selectedFlavour must be between 1 and popArr.Length.
	/// </summary>
	IEnumerator popScaleUp()
	{
		if(popCount < popArr[GameManager.Instance.selectedFlavour-1].transform.childCount)
		{
			iTween.ScaleTo(popArr[GameManager.Instance.selectedFlavour-1].transform.GetChild(popCount).gameObject, iTween.Hash("x", 1.0f, "y", 1.0f, "easeType", iTween.EaseType.easeInOutBounce,"time",0.8f));
			yield return new WaitForSeconds(Random.Range(0.1f,1.3f));
			popCount++;
			StartCoroutine(popScaleUp());
		}
		else
		{	GameObject.Find("Completion Sound").GetComponent<AudioSource>().Play();
			iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",2.31f,"time",2.0f,"islocal",true,"easeType",iTween.EaseType.spring,"onComplete",string.Empty,"oncompletetarget",gameObject));
			iTween.MoveTo(GameObject.Find("stove (2)"),iTween.Hash("x",9.51f,"time",2.0f,"islocal",true,"onComplete",string.Empty,"oncompletetarget",gameObject));
			GameObject.Find("bowlItem1").GetComponent<tk2dSprite>().SetSprite("panitem"+GameManager.Instance.selectedFlavour);
		}
	}
	void ToolMove(GameObject obj)
	{
		// Slides the object to local x 6.4 over 2 s after a 1 s delay.
		iTween.MoveTo(obj,iTween.Hash("x",6.4f, "time",2.0f, "delay",1.0f, "islocal",true,"easeType",iTween.EaseType.easeOutExpo,"onComplete",string.Empty,"oncompletetarget",gameObject));
	}
}
