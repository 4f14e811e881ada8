// Stand-in for the in-app product list: the scene that holds it fills allSkus, as the inspector would.
using UnityEngine;

public class IntegerInApps : MonoBehaviour
{
	public static IntegerInApps Instance;
	public string[] allSkus;

	void Awake ()
	{
		Instance = this;
	}
}
