/*
 * Follows a player transform with a smoothed offset camera and draws an mm:ss countdown label.
 * FixedUpdate eases the offset toward a per-mode vector, lerps the camera toward the previous
 * step's target and turns it toward the player. Mode values other than 1 and 2 copy the driver
 * pose from JControlledCar. Start resets the static clock.
 */
using UnityEngine;
using System.Collections;

public class smooth: MonoBehaviour {
	public  Transform player; 		// The transform of the car the camera is to track  
	public  Vector3 relCameraPos;	
	public static float startTime;
	private float relCameraPosMag;
	public static bool isnotReset = true;	
	private Vector3 newPos;
	private int camviewvalue;
	private Vector3 camview1;
	private Vector3 driverposition;
	private Quaternion driverot;
	void Start() {
		camviewvalue = 1;	
		// Camera moves use smooth1 = 1.2 for the first five seconds, then 6.
		StartCoroutine(wait(5));
		ResetTimer();
 	}
	private IEnumerator wait(float sec){
		smooth1 = 1.2f;
		yield return new WaitForSeconds(sec);
		smooth1 = 6.0f;
	}
	void FixedUpdate() {
			driverposition = JControlledCar.drivepos;
			driverot = JControlledCar.driverrotation;
		if(camviewvalue == 1 ){
			camview1 = new Vector3(5.0f, 16.0f, 45.0f);
			relCameraPos = Vector3.Lerp(relCameraPos, camview1, 0.5f*Time.deltaTime);
			// newPos was set at the end of the previous step. With a 0.02 s step and smooth1 = 6,
			// the camera closes 12% of the gap each step.
			transform.position = Vector3.Lerp(transform.position, newPos, smooth1*Time.deltaTime);
			SmoothLookAt();
		}
		else if(camviewvalue == 2){
			camview1 = new Vector3(5.0f, 32.0f, 45.0f);
			relCameraPos = Vector3.Lerp(relCameraPos, camview1, 0.5f*Time.deltaTime);
			transform.position = Vector3.Lerp(transform.position, newPos, smooth1*Time.deltaTime);
			SmoothLookAt();
		}
		else{
			camview1 = driverposition;
			transform.position = driverposition;
			transform.rotation = driverot;
		}
		
	 
		// The loop stops at the first candidate because ViewingPosCheck returns true, leaving
		// newPos at player.position + relCameraPos.
		var newPosition = player.position+relCameraPos;
		var defaultPos = player.position+Vector3.up*relCameraPosMag;
		
		var checkPositions =new Vector3[]{newPosition,
			Vector3.Lerp(newPosition,defaultPos,0.25f),
			
			Vector3.Lerp(newPosition,defaultPos,0.5f),
			
			Vector3.Lerp(newPosition,defaultPos,0.75f),defaultPos};
		for (int i = 0; i < checkPositions.Length; i++)
		{
			if ( ViewingPosCheck (checkPositions[i])  ) 
				break;
		}
		
	}
	bool ViewingPosCheck (Vector3 checkPos)
	{
		newPos = checkPos;
		return true;
	}
	
	//Controll camera
	void SmoothLookAt ()
	{
		Vector3 relativePos = player.position-transform.position;
		Quaternion rotation = Quaternion.LookRotation (relativePos, Vector3.up);
		transform.rotation = Quaternion.Lerp (transform.rotation, rotation, smooth1*Time.deltaTime);
	}
	
	public float smooth1 = 6f;
	public static float restSeconds;
	public static int roundedRestSeconds;
	private int countDownSeconds;
	
	private int displaySeconds;
	private int displayMinutes;
	
	private string text;
	
	public Font myFont;
	
	void OnGUI () {
		GUIStyle myStyle = new GUIStyle();
		myStyle.font = myFont;
		myStyle.normal.textColor = Color.white;
		myStyle.fontSize = 20;
		float t = Time.time - startTime;
		restSeconds = countDownSeconds - t;
		if (restSeconds == 60)
		{
			print("One Minute Left");
		}
		if (restSeconds == 0)
		{
		}
		// Ceiling rounds partial seconds up, so 74.2 seconds remaining becomes 75 and shows
		// "01:15". Abs prints a negative count without its sign.
		roundedRestSeconds = Mathf.CeilToInt(restSeconds);	
		displaySeconds = Mathf.Abs(roundedRestSeconds % 60);
		displayMinutes = Mathf.Abs(roundedRestSeconds / 60);		
		text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
		GUI.Label(new Rect(Screen.width/2 - 100, Screen.height/20, 100, 50), text, myStyle);
	}
	
	public static void ResetTimer()
	{
		// startTime is static, so a reset from any caller restarts the clock for every instance.
		startTime = Time.time;
	}		
}
