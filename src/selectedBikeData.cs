using UnityEngine;

/// <summary>
/// The truck prefab picked on the truck selection screen; newsmoothfollow spawns it.
/// </summary>
public class selectedBikeData : MonoBehaviour {
	public static string selectedbike;
}
