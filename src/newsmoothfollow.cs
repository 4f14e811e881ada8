/*
 * Runs the race camera for a spawned truck and draws the race clock. Start spawns the chosen truck
 * prefab at the Playerpos marker and resets the static timer. Each physics step, FixedUpdate reads
 * the view mode, the driver pose and the started flag from JControlledCar, then places the camera
 * through Cam, SmoothLookAt and a lerp toward newPos. OnGUI restarts the clock once the race
 * starts and counts down from 120 seconds, failing the level at zero. When Drag2 reports a truck
 * blast, the camera is disabled and time slows.
 */
using UnityEngine;
using System.Collections;
public class newsmoothfollow: MonoBehaviour
{
	//car 
	private float  distance = 21.0f;//21
	private float height = 16.0f;//16
	
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f; 
	public static int totalLoadCount;
	public static float startTime;
	public Transform Player1;
	public Vector3 relCameraPos;
	private float  relCameraPosMag;
	private Vector3 newPos;
	private int camviewvalue;
	public Vector3 camview1;

	private Vector3 driverposition;
	private Quaternion driverot;
	private GUITexture drivertex;
	public static bool isnotReset = true;
	void Start() {
		iTween.FadeTo(GameObject.Find ("timerpatch").gameObject, iTween.Hash ("alpha", 0, "time", 1, "delay", 0.2, "easetype", "easeincubic"));
		camviewvalue = 1;	
		// Camera smoothing runs at 2 for the first two seconds and at 6 after that. At that point
		// a help popup, if one is set, fades in for five seconds.
		StartCoroutine(wait(2));
		JControlledCar.started = false;
		ResetTimer();
		drivertex = GameObject.Find("driver").guiTexture;
		drivertex.pixelInset = new Rect(0.0f, 0.0f, Screen.width, Screen.height);
		drivertex.gameObject.SetActive(false);
		playerpos = GameObject.Find("Playerpos");
		selectedtruck = selectedBikeData.selectedbike;
		if(selectedtruck == null){
			selectedtruck = "truck3";
		}
		truck = Instantiate (Resources.Load(selectedtruck)) as GameObject;
		truck.transform.position = playerpos.transform.position;
		truck.transform.rotation = playerpos.transform.rotation;
		Player1 = GameObject.Find("truck").transform;
		myFont = Resources.Load("ALLSTAR4_2") as Font;
		PromiseAdsManager.Instance.ShowAd(GameState.GAME_PLAY);
 	}
	private GameObject truck;
	public static string selectedtruck;
	private IEnumerator wait(float sec){
		smooth1 = 2.0f;
		yield return new WaitForSeconds(sec);
		smooth1 = 6.0f;
		if(JControlledCar.HelpPop){
			iTween.FadeTo(JControlledCar.HelpPop.gameObject, iTween.Hash ("alpha", 1, "time", 1, "delay", 0.2, "easetype", "easeincubic"));
			StartCoroutine(waitToRemoveHelp());
		}
	}
	private IEnumerator waitToRemoveHelp(){
		yield return new WaitForSeconds(5);
		iTween.FadeTo(JControlledCar.HelpPop.gameObject, iTween.Hash ("alpha", 0, "time", 1, "delay", 0.2, "easetype", "easeincubic"));
	}
	void FixedUpdate () {
		camviewvalue = JControlledCar.camview;
		driverposition = JControlledCar.drivepos;
		driverot = JControlledCar.driverrotation;

		// Mode 1 is the chase view. Before the start, the offset eases toward (-20, 8, 8) with no
		// Cam call; after it, Cam places the camera and the offset eases toward (2.5, 15, 30). At
		// 0.5*deltaTime with a 0.02 s step, relCameraPos closes 1% of the remaining gap per step.
		if(camviewvalue == 1 ){
			if(JControlledCar.started == false){
				camview1 = new Vector3(-20f, 8f, 8f);
			}
			else if(JControlledCar.started == true){
				camview1 = new Vector3(2.5f,15f, 30f);
				angle = 178.0f;
				Cam();
				SmoothLookAt();
			}
			relCameraPos = Vector3.Lerp(relCameraPos, camview1, 0.5f*Time.deltaTime);
			// newPos was computed at the end of the previous FixedUpdate, so this lerp pulls the
			// camera from wherever Cam just put it toward last step's target.
			transform.position = Vector3.Lerp(transform.position, newPos, smooth1*Time.deltaTime);
			drivertex.gameObject.SetActive(false);
			camera.fieldOfView = 60.0f;
			height = 12.0f;
			distance = 18.0f;
		}
		else if(camviewvalue == 2){
			angle = 178.0f;
			Cam();
			drivertex.gameObject.SetActive(true);
			camview1 = driverposition;
			transform.position = driverposition;
			camera.fieldOfView = 60.0f;
			
		}
		else{
			angle = 178.0f;
			Cam();
			SmoothLookAt();
			drivertex.gameObject.SetActive(false);
			camera.fieldOfView = 60.0f;
			distance = 22.0f;
			height = 25.0f;
		}
		// ViewingPosCheck stores its argument and returns true, so the loop stops at the first
		// candidate and newPos ends as Player1.position + relCameraPos.
		var newPosition = Player1.position+relCameraPos;
		var defaultPos = Player1.position+Vector3.up*relCameraPosMag;
		
		var checkPositions =new Vector3[]{newPosition,
			Vector3.Lerp(newPosition,defaultPos,0.25f),
			
			Vector3.Lerp(newPosition,defaultPos,0.5f),
			
			Vector3.Lerp(newPosition,defaultPos,0.75f),defaultPos};
		for (int i = 0; i < checkPositions.Length; i++)
		{
			if ( ViewingPosCheck (checkPositions[i])  ) 
				break;
		}
		// Disabling the component stops later FixedUpdate calls. The coroutine keeps running,
		// because coroutines stop only when their GameObject is deactivated or destroyed.
		if(Drag2.truckblast){
			enabled= false;
			StartCoroutine(waitforslow(2));
		}
	}
	
	/// <summary>
	/// WaitForSeconds counts scaled time, so at timeScale 0.5 the two-second wait lasts about four
	/// real seconds.
	/// </summary>
	private IEnumerator waitforslow(float sec){
		Time.timeScale = 0.5f;
		yield return new WaitForSeconds(sec);
		Time.timeScale = 1.0f;
	}

	bool ViewingPosCheck (Vector3 checkPos)
	{
		newPos = checkPos;
		return true;
	}

	//Controll camera
	void SmoothLookAt ()
	{
		print("Drag2.truckblast" + Drag2.truckblast);
		if(!Drag2.truckblast){
			Vector3 relativePos = new Vector3((Player1 .position.x), (Player1 .position.y), (Player1 .position.z)+ 10)- transform.position;
			Quaternion rotation = Quaternion.LookRotation (relativePos, Vector3.up);
			transform.rotation = Quaternion.Lerp (transform.rotation, rotation, smooth1*Time.deltaTime);
		}
	}
	private GameObject playerpos;
	//car - functions for car camera
	private float  angle;
	void Cam ()
	{	
		//returns if viewpoint not chosen
		if (!Player1)
			return;

		if(!Drag2.truckblast){
			print("Drag2.truckblast" + Drag2.truckblast);

		// Calculate the current rotation angles
		float wantedRotationAngle = Player1.eulerAngles.y - angle;
		float wantedHeight = Player1.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping*Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping*Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the racer
		transform.position = Player1.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		
 		// Set the height of the camera, +1 on z to bring the camera closer
		transform.position = new Vector3(transform.position.x,currentHeight - 0.4f,transform.position.z + 1);
		
		// Always look at the Player
		transform.LookAt (Player1);
		}
	}
	
	private float initTime = 120.0f;
	public float smooth1 = 6f;
	private int displaySeconds;
	private int displayMinutes;
	private int totalTime;
	public static float restSeconds;
	public static int roundedRestSeconds;
	private int countDownSeconds;
	private string timstring;
	public  string[] loads;
	private bool gamestarted = true;
	private GUITexture timepatch;
	
	
	private string text;	
	private GUIStyle myStyle = new GUIStyle();
	
	private Font myFont;
	
	void OnGUI () {
		if(JControlledCar.started == true) {
			if (gamestarted == true)
			{
				gamestarted = false;
				ResetTimer();
			}
			myStyle.font = myFont;
			myStyle.normal.textColor = Color.white;
			myStyle.fontSize = 20;
			// Elapsed time is measured from startTime, which is reset on the first call after the
			// race starts. For example, 45.3 s elapsed gives round(74.7) = 75 and the label
			// "01:15".
			float t = Time.time - startTime;
			totalTime = (int)Mathf.Round(initTime - t);
			if(totalTime <= 0) {
				totalTime = 0;
				JControlledCar.LevelFail();
			}
			restSeconds = countDownSeconds - t;
			roundedRestSeconds = Mathf.CeilToInt(restSeconds);	
			text = timeconverting(roundedRestSeconds);
			timstring = timeconverting(totalTime);
			GUI.Label(new Rect(Screen.width/2, Screen.height/20, (Screen.width /3), Screen.height/3),timstring, myStyle);
		}
	}
	
	string timeconverting(int tottim){
		var displaySeconds = Mathf.Abs(tottim % 60);
		var displayMinutes = Mathf.Abs(tottim / 60);
		
		return string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
	}
	
	public static void ResetTimer()
	{
		startTime = Time.time;
	}
}
