using UnityEngine;

public class moveleftAndRight : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Waits 1.5 s for the logo's intro move in game.Start to end, then moves to x 0.3 and back,
		// 0.8 s each way, looping continuously.
		iTween.MoveTo (gameObject, iTween.Hash ("x", 0.3f, "islocal", true, "delay", 1.5f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", 0.8f));
	}
}
