using UnityEngine;

/// <summary>
/// The level that the truck selection screen loads once a truck is picked.
/// </summary>
public class selectlevel : MonoBehaviour {
	public static string kklevelname;
}
