using UnityEngine;

public class elephantmove : MonoBehaviour
{
	public GameObject chopper;
	
	// Use this for initialization
	void Start ()
	{
		// This starts a loop: moveIn and moveOut schedule each other once each tween has ended
		// (0.5 s delay plus 3 s), until CancelInvoke or destruction.
		moveOut();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	
	public void moveIn()
	{
		Invoke("moveOut",3.5f);
		//move gameObject to the left
		iTween.MoveTo(chopper, iTween.Hash("x",-12,"y",7, "time", 3, "delay", 0.5, "islocal",true, "easeType", "spring"));
	}

	public void moveOut()
	{
		Invoke("moveIn",3.5f);
		//move gameObject to the right
		iTween.MoveTo(chopper, iTween.Hash("x",14, "y",15, "time", 3, "delay", 0.5, "islocal",true, "easeType", "spring"));
	}
	
	
	
}
