using UnityEngine;

/// <summary>
/// While the pointer, pressed on this object's collider, is held, the object follows it in x and y.
/// </summary>
public class Drag : MonoBehaviour {

	bool isDragging;
	Vector3 offset;

	// Update is called once per frame
	void Update () {
		Vector3 point = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		if (Input.GetMouseButtonDown (0)) {
			RaycastHit hit;
			isDragging = Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit) && hit.transform == transform;
			offset = transform.position - point;
		}
		if (isDragging && Input.GetMouseButton (0)) {
			transform.position = new Vector3 (point.x + offset.x, point.y + offset.y, transform.position.z);
		} else {
			isDragging = false;
		}
	}
}
