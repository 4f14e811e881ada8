using UnityEngine;

/// <summary>
/// Gear lever texture. A swipe down on it selects reverse (swipegear), a swipe up drive, and the
/// lever shows the texture of the gear chosen.
/// </summary>
public class changetexture : MonoBehaviour {
	public static bool swipegear;
	public static bool park;
	public Texture2D drivetex;
	public Texture2D reversetex;
	private bool pressed;
	private float pressY;

	void Start () {
		swipegear = false;
	}

	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			pressed = guiTexture.GetScreenRect().Contains(Input.mousePosition);
			pressY = Input.mousePosition.y;
		}
		if (pressed && !Input.GetMouseButton(0)) {
			pressed = false;
			if (Input.mousePosition.y < pressY)
				swipegear = true;
			else if (Input.mousePosition.y > pressY)
				swipegear = false;
			guiTexture.texture = swipegear ? reversetex : drivetex;
		}
	}
}
