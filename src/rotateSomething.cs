using UnityEngine;

public class rotateSomething : MonoBehaviour {

	public float speed = 180f;

	// Update is called once per frame
	void Update () {
		// Turns about z by speed degrees a second while enabled.
		transform.Rotate (0, 0, speed * Time.deltaTime);
	}
}
