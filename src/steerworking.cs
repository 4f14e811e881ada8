using UnityEngine;

/// <summary>
/// Steering wheel texture. wheelAngle is the angle in degrees of the pointer that holds the wheel,
/// around its centre from straight up, positive to the left; 0 while nothing holds it.
/// </summary>
public class steerworking : MonoBehaviour {
	public static float wheelAngle;
	private bool held;

	void Update () {
		Rect wheel = guiTexture.GetScreenRect();
		wheelAngle = 0;
		// A mouse press on the wheel keeps hold of it until the button is let go.
		if (Input.GetMouseButtonDown(0))
			held = wheel.Contains(Input.mousePosition);
		held = held && Input.GetMouseButton(0);
		if (held)
			wheelAngle = angle(wheel, Input.mousePosition);
		for (int i = 0; i < Input.touchCount; i++) {
			if (wheel.Contains(Input.touches[i].position))
				wheelAngle = angle(wheel, Input.touches[i].position);
		}
	}

	float angle(Rect wheel, Vector2 position) {
		return Mathf.Atan2((wheel.x + wheel.width / 2) - position.x, position.y - (wheel.y + wheel.height / 2)) * Mathf.Rad2Deg;
	}
}
