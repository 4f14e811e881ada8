using UnityEngine;

/// <summary>
/// Loading screen: loads the level that the result screens put in levelName.
/// </summary>
public class Loading : MonoBehaviour {
	public static string levelName;

	void Start () {
		Application.LoadLevel(levelName);
	}
}
