using UnityEngine;
using System.Collections;

public class blink : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (blinking ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The mesh is hidden for 0.2 s and then shown for 0.4 s before the cycle restarts, so each
	/// cycle lasts 0.6 s.
	/// </summary>
	IEnumerator blinking()
	{
		yield return new WaitForSeconds (0.2f);
		gameObject.GetComponent<MeshRenderer>().enabled = false;

		yield return new WaitForSeconds (0.2f);
		gameObject.GetComponent<MeshRenderer> ().enabled = true;

		yield return new WaitForSeconds (0.2f);
		StartCoroutine (blinking ());
	}

}
