using UnityEngine;

public class rotateEffect1 : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// Swings z to 15 degrees and back, 0.8 s each way, looping continuously.
		iTween.RotateTo (gameObject, iTween.Hash ("z", 15f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", 0.8f));
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
