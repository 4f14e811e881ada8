using UnityEngine;

/// <summary>
/// Sound button on the settings screen. A tap toggles mute1, which the pause menu reads when it
/// restores the volume.
/// </summary>
public class mute : MonoBehaviour {
	public static bool mute1;

	void Update () {
		if(Input.GetMouseButtonDown(0) && guiTexture.GetScreenRect().Contains(Input.mousePosition)) {
			mute1 = !mute1;
			AudioListener.volume = mute1 ? 0 : 1;
		}
	}
}
