using UnityEngine;

/// <summary>
/// A load the player drags onto the truck before the level starts. The statics are shared with
/// JControlledCar and newsmoothfollow.
/// </summary>
public class Drag2 : MonoBehaviour {
	public static bool truckblast;
	public static bool ishit1;
	public static bool dragStops;
	public static bool onbase;
	private Vector3 screenPoint;
	private Vector3 offset;

	// Statics outlive scene loads, so every level starts with the loads on their bases.
	void Start () {
		truckblast = false;
		ishit1 = false;
		dragStops = false;
		onbase = true;
	}

	void OnMouseDown () {
		if (JControlledCar.disableLoadDrag)
			return;
		onbase = false;
		dragStops = false;
		screenPoint = Camera.main.WorldToScreenPoint(transform.position);
		offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
	}

	// Keeps the load at its depth from the camera, under the pointer.
	void OnMouseDrag () {
		if (JControlledCar.disableLoadDrag)
			return;
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		transform.position = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
	}

	void OnMouseUp () {
		if (JControlledCar.disableLoadDrag)
			return;
		dragStops = true;
	}
}
