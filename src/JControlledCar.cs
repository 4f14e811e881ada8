/*
 * Drives the player's truck from touch controls read out of other classes' static fields, feeding
 * steer and gas each frame into the inherited HandleMotor, with optional automatic gear shifting.
 * Awake finds scene objects by name, sizes the pause textures with buttoncalculations and parses
 * the level number. The truck stays kinematic until checkLoads sees the required cube triggers hit
 * and the OnGUI start button is pressed. Collisions with named objects either load a result scene
 * or set Drag2.truckblast, after which checkForBlast detaches and flings the child parts. A tap on
 * the pause symbol freezes time and mutes audio.
 */
using UnityEngine;
using System.Collections;

public class JControlledCar : JCar {
	private bool isaccelarate;
	private bool isbrake;
	private float steeringangle;
	private bool isreverse;
	private bool levelcomplete;
	private string Gearvalue;
	public static int camview;
	private bool ispark = false;
	public static bool levelfail = false;
	private GameObject driver;
	public static Vector3 drivepos;
	public static Quaternion driverrotation;
	public float shiftDownRPM = 1700;
	public float shiftUpRPM = 3000;
	public static float timeseconds;
	public static int currentlevel;
	string levelname;
	public bool automatic = true;
	GUITexture pausebg;
	public static bool gamepause;
	public GUIStyle pauseStyle;
	public GUITexture pausesymbol;
	public Texture2D camsymbol;
	public Texture2D startBtn;
	private GameObject blast;
	private float zval;
	private float xval;
	private float xdashval;
	private float ydashval;
	private float buttonwidth;
	private float buttonheight;
	private float pageres;
	private float minscreen;
	private Vector3 pausePos = new Vector3 (0.0f, 0.0f, 2.0f);
	private GameObject light;
	private GUITexture bombdetails;
	private bool isstarted;
	public static GameObject HelpPop;
	Vector3 _boardpos=new Vector3(0.25f,0.2f,1);
	Vector3 _pauseposkk =new Vector3(0.0f,0.0f,1f);
	void xfun(float buttonwidth,float buttonheight)
	{
		xval=buttonwidth/buttonheight;
	}
	void xdashfun(float buttonwidth,float pageres,float minscreen)
	{
		xdashval=buttonwidth*minscreen/pageres;
	}
	void ydashfun(float minscreen,float xdashval)
	{
		ydashval=minscreen/xdashval;
	}
	void zfun()
	{
		
		zval=xval*ydashval;

	}
	/// <summary>
	/// Chains the helpers through shared fields: ydashval ends as pageres/buttonwidth and zval as
	/// pageres/buttonheight, with minscreen cancelling out. Screen.width/ydashval and
	/// Screen.width/zval therefore scale an inset laid out for a 1280-wide screen to the current
	/// width. For example, a 100x50 inset on a 640-wide screen gives ydashval 12.8, zval 25.6 and a
	/// 50x25 inset. Each call overwrites these fields, so read them right after it.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
	{
		xfun(buttonwidth,buttonheight);
		xdashfun (buttonwidth,pageres,minscreen);
		// Must follow xdashfun, because it divides by the xdashval that xdashfun has just set.
		ydashfun (minscreen,xdashval);
		zfun ();

	}

	private GameObject blastsound;
	private GameObject standbyobj;


	void  Awake() 
	{
		ispaused = false;
		blastsound=GameObject.Find("blastsound");
		blastsound.gameObject.SetActive(false);
		standbyobj=GameObject.Find("standby");
		isstarted = false;
		camview = 1;

		pausesymbol = GameObject.Find("pause").guiTexture;
		buttoncalculations(pausesymbol.gameObject.guiTexture.pixelInset.width,pausesymbol.gameObject.guiTexture.pixelInset.height,1280.0f,480.0f);
		pausesymbol.pixelInset= new Rect(0, 0, Screen.width/ydashval, Screen.width/zval);
		pausesymbol.gameObject.SetActive (false);
		pausebg=GameObject.Find("pausescreen").guiTexture;
		buttoncalculations(pausebg.gameObject.guiTexture.pixelInset.width,pausebg.gameObject.guiTexture.pixelInset.height,1280.0f,480.0f);
		pausebg.pixelInset= new Rect(0, 0, Screen.width/ydashval, Screen.width/zval);
		pausebg.transform.position=_pauseposkk;
		pausebg.gameObject.SetActive (false);
		ispark = false;
		disableLoadDrag =false;
		//load current level
		levelname = Application.loadedLevelName;
		// Reads the level number from the scene name after its first five characters, so a
		// five-character prefix followed by 7 gives 7. int.Parse throws if that remainder is not
		// an integer.
		currentlevel = int.Parse (levelname.Substring(5));
		if (currentlevel == 1) {
			HelpPop= GameObject.Find ("helpPop");
			HelpPop.guiTexture.pixelInset = new Rect (Screen.width / 9, Screen.height / 7, Screen.width / 4, Screen.width / 8);
	
		} 
		startBtnTex =  Resources.Load("startBtn") as Texture2D;
		levelfail = false;
		landmite = false;
		light = GameObject.Find ("Light");
		if (currentlevel == 3 || currentlevel == 5 || currentlevel == 8) {

			light.gameObject.SetActive(true);
		} else {
			light.gameObject.SetActive(false);
		}
		blast = GameObject.Find ("Blast Prefab");

	}
	private float RandVals;
	private bool canStopForce;
	public static bool landmite= false;
	private bool obsOnTruck=false;
	private bool showStart=false;
	public static bool disableLoadDrag=false;
	private int tempCount=0;
	bool cube1Hit=false;
	bool cube2Hit=false;
	bool cube3Hit=false;
	public static bool started=false;

	void Update () 
	{
		if (Input.GetKeyDown ("page up")) {
			ShiftUp ();
		}
		if (Input.GetKeyDown ("page down")) {
			ShiftDown ();
		}
		if (Input.GetKeyDown ("g")) {
			automatic = !automatic;
		}
		if (Input.GetKeyDown ("t")) {
			
			// Cycles the drive wheels Front to All to Back and back to Front.
			switch (wheelDrive) {
			case JWheelType.Front:
				wheelDrive=JWheelType.All;
				break;
			case JWheelType.Back:
				wheelDrive=JWheelType.Front;
				break;
			case JWheelType.All:
				wheelDrive=JWheelType.Back;
				break;
			}
			// Zeroes every wheel's torque so wheels dropped from the drive set do not keep their
			// last motor or brake torque.
			foreach (WheelData wd in wheels) {
				WheelCollider col = wd.col;
				col.motorTorque=0;
				col.brakeTorque=0;
			}
		}
		// Looked up by name every frame, so a missing Driverposition object throws here.
		driver = GameObject.Find ("Driverposition");
		drivepos = driver.transform.position;
		driverrotation = transform.rotation;
		isaccelarate = multitouch.accelG;
		isbrake = multitouch.deAccelG;
		steeringangle = steerworking.wheelAngle;
		isreverse = changetexture.swipegear;
		ispark = changetexture.park;
		
		timeseconds = -(newsmoothfollow.roundedRestSeconds);
		float steer = 0;
		float gas = 0;
		// Forward throttle is negative (-4.0) and reverse throttle positive (2.8). With no input,
		// gas stays 0.
		if (isaccelarate) { 
			if (isreverse) {
				gas=2.8f;
			} else {
				gas=-4.0f;
			}

		} else if (isbrake && gas>=0) {
			float dDec=(gas/4);
			gas=gas-dDec;
		}
		// Clamps the wheel angle to ±100 and maps it to steer at most about ±0.67, with the sign
		// flipped. An angle of 75 gives -0.5.
		steer = - (Mathf.Clamp(steeringangle, -100,100)/150);
		// Only the first matching branch fires, so at most one shift happens per frame.
		if (automatic && CurrentGear == 1 && gas < 0)
		{
			ShiftDown();
		} else if (automatic && CurrentGear == 0 && gas > 0)
		{
			ShiftUp();
		} else if (automatic && (MotorRPM) > shiftUpRPM && gas > 0)
		{
			ShiftUp();
		} else if (automatic && (MotorRPM) < shiftDownRPM && CurrentGear > 1)
		{
			ShiftDown();
		}
		// In gear 0 the throttle sign is flipped before it reaches HandleMotor.
		if (automatic && CurrentGear == 0) gas = -gas;
		
		HandleMotor(steer,gas);

////////////////// FOR PAUSE
		if (Input.GetMouseButtonDown (0))
			MovementControl (Input.mousePosition);
		
		// Re-applied each frame while the start button is offered, so the truck holds still until
		// OnGUI clears showStart and makes it non-kinematic.
		if (showStart) {
			rigidbody.isKinematic=true;
		}
		checkForBlast ();
	}

	/// <summary>
	/// Runs every frame but acts only once Drag2.truckblast is set by a landmine or obstacle hit or
	/// elsewhere. It silences the standby object, enables the blast sound and hides the touch
	/// controls.
	/// </summary>
	void checkForBlast ()
	{
		
		if (Drag2.truckblast) {
			
			Vector3 explosionPos = transform.position;
			
			Collider[] colliders = Physics.OverlapSphere (explosionPos, 100);
			
			blastsound.gameObject.SetActive(true);
			standbyobj.gameObject.SetActive(false);
			
			multitouch.controls.SetActive(false);
			if (canStopForce) {
				return;
			}
			
			// Every child except the one named truck is detached and given a Rigidbody. Detached
			// parts are no longer children on later frames, so each is flung only once.
			foreach (Transform child in transform) {
				if(child.name!="truck")
				{
					// The int overload of Random.Range gives a value from -500 to 499. The same
					// value is used for x and z, so parts scatter along a diagonal with a fixed
					// upward push of 1000.
					RandVals =Random.Range(-500, 500);
					child.parent = null;
					
					child.gameObject.AddComponent<Rigidbody>();
					child.rigidbody.AddForce(RandVals, 1000, RandVals);
					
					
					
				}
			}
		}
	}


	//FOR CHECKING COLLISION DETECTION BW MINE AND TRUCK  
	void OnCollisionEnter(Collision col) {
		
		print ("col Nem" + col.gameObject.name);
		print ("isfall" + Drag2.ishit1);
		
		if (col.gameObject.name == ("landminef")) {
			Drag2.truckblast=true;
			landmite=true;
			print("Level fail landmite");
		}
		
		// Reaching Destination loads levelcomplete, except on level 10, which loads Gamewin
		// instead.
		if (col.gameObject.name == ("Destination")&&currentlevel!=10) {
			levelcomplete=true;

			print("currentlevel"+currentlevel);
			Application.LoadLevel("levelcomplete");
			print("Level clear");
			
		} else if (col.gameObject.name == ("Destination") && currentlevel == 10) {
			
			Application.LoadLevel ("Gamewin");
		}
		
		if (col.gameObject.name == ("mine")) {
			
			print("blast effect");
			
		}
		if (col.gameObject.name == ("obstacle")) {

			Drag2.truckblast=true;

	
			
		}

	}
	
	/// <summary>
	/// Clears disableLoadDrag so the camera button is hidden again.
	/// </summary>
	public static void LevelFail()
	{
		levelfail=true;
		print ("levelFailed" + levelfail);
		Application.LoadLevel("levelfail");
		disableLoadDrag = false;
	}


	private GUITexture timepatch;
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == ("Cube1")) {
			cube1Hit=true;
			print ("tempCount" + tempCount);
		}
		if (other.gameObject.name == ("Cube2")) {
			cube2Hit=true;
			print ("tempCount" + tempCount);
		}
		if (other.gameObject.name == ("Cube3")) {
			cube3Hit=true;
			print ("tempCount" + tempCount);
		}
		// Load checks stop once the start button has been pressed and started is true.
		if (!started) {
			checkLoads ();
		}
	}

	/// <summary>
	/// Each existing cube's check overwrites showStart, so the highest-numbered cube present
	/// decides. It needs every lower cube hit too. With Cube1 and Cube2 present and only Cube1 hit,
	/// the first check sets true and the second sets false.
	/// </summary>
	private void checkLoads()
	{
		//check if Cube1 is touch
		if (GameObject.Find("Cube1")!=null) {

			if (cube1Hit) {
				showStart=true;
				
				print ("Cube1 is touch");
			} else {
				showStart=false;
				
				print ("Cube1 is not touch");
			}
		}
		if (GameObject.Find("Cube2")!=null) {
			print ("Cube2 Exists");
			if (cube1Hit && cube2Hit) {
				showStart=true;
				
				print ("Cube2 is touch");
			} else {
				showStart=false;
				
				print ("Cube2 is not touch");
			}
		}
		if (GameObject.Find("Cube3")!=null) {
			print ("Cube3 Exists");
			if (cube1Hit && cube2Hit && cube3Hit) {
				showStart=true;
				
				print ("Cube3 is touch");
			} else {
				showStart=false;
				
				print ("Cube3 is not touch");
			}
		}
	}
	public static bool ispaused = false;
	private GameObject playareabtns;
	
	/// <summary>
	/// A click inside the pause symbol shows the pause screen and hides the play buttons. It sets
	/// timeScale to 0, which stops physics and time-based updates, and mutes all audio.
	/// </summary>
	void MovementControl(Vector2 position) {
		if (pausesymbol.GetScreenRect().Contains(position)) {
			ispaused = true;
			pausebg.gameObject.SetActive (true);
			playareabtns=GameObject.Find("NewPlayareabtns");
			playareabtns.gameObject.SetActive(false);
			Time.timeScale=0;
			if(AudioListener.volume!=0)
			{
				AudioListener.volume=0;
			}
		}
		
		
	}
	IEnumerator wait(float sec)
	{
		yield return new WaitForSeconds(sec);
		
	}
	private GUIStyle startBtnStyle;
	private Texture2D startBtnTex;
	void  OnGUI (){
		GUIStyle buttonStyle=new GUIStyle();
		buttonStyle.padding=new RectOffset()
		{
			left=0,right=0,top = 0,bottom=0
		};
		
		if (disableLoadDrag) {
			if (GUI.Button (new Rect (Screen.width / 90, Screen.height / 50, Screen.width / 8, Screen.height / 10), camsymbol,buttonStyle)) {
				
				// Cycles camview through 1, 2 and 3.
				if (camview <3) {
					camview++;
					
				} else {
					camview = 1;
					
				}
				
				
			}
		}

		// The start button appears only when dragging has stopped, the loads are in place and
		// Drag2.onbase is false.
		if (Drag2.dragStops) {
			if (showStart) {
				if (!Drag2.onbase) {
					if (GUI.Button (new Rect (Screen.width /1.3f, Screen.height/1.13f, Screen.width /5, Screen.height /3), startBtnTex,buttonStyle)) {
						// Enables controls, physics, the pause symbol and the camera button. It
						// also marks the run started, so later trigger hits no longer recheck
						// loads.
						multitouch.controls.SetActive(true);
						rigidbody.isKinematic=false;
						
						pausesymbol.gameObject.SetActive (true);
						disableLoadDrag=true;
						showStart=false;
						started=true;
						timepatch=GameObject.Find("timerpatch").guiTexture;
						buttoncalculations(timepatch.gameObject.guiTexture.pixelInset.width,timepatch.gameObject.guiTexture.pixelInset.height,1280.0f,480.0f);
						timepatch.pixelInset= new Rect(0, 0, Screen.width/ydashval, Screen.width/zval);
						// Fades the timer patch to full alpha over one second after a 0.2 second
						// delay.
						iTween.FadeTo(GameObject.Find("timerpatch").gameObject,iTween.Hash("alpha",1,"time",1,"delay",0.2,"easetype","easeincubic"));
					}
				}
				
			}
		}
	}
	
}
