/*
 * Starts a Google in-app purchase when clicked, choosing the SKU from allSkus by object name:
 * buy1, buy2 and buy3 map to indexes 0 to 2.
 */
using UnityEngine;

public class OnbtnClick : MonoBehaviour
{
	// Use this for initialization
	void Start () {}
	
	void OnMouseDown()
	{
		// Clicks are ignored while the more-games view is showing.
		if (PromiseAdsManager.Instance.IsMoreGamesShowing) return;	
 
		if (gameObject.name=="buy1")
		{
			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[0]);	
		}
				
		if (gameObject.name=="buy2")
		{
			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[1]);
		}
				
		
		if (gameObject.name=="buy3")
		{
			GoogleIAB.purchaseProduct(IntegerInApps.Instance.allSkus[2]);
		}
		

	}
	
	
}
