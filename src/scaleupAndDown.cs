using UnityEngine;

public class scaleupAndDown : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Scales to 1.11 by 1.1 and back, 0.8 s each way, looping continuously.
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1.11f, "y", 1.1f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", 0.8f));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
