/*
 * Runs the level-complete screen. Start grades the level's finish time into a medal and points,
 * adds the points to the saved total score and raises the saved count of unlocked levels. It then
 * finds the screen's GUITexture buttons by name, sizes them to the screen and slides them from
 * off-screen into place with iTween. Update polls for taps and hands them to MovementControl,
 * which loads the menu, reloads the current level or sends the next level's name on to truck
 * selection. OnGUI draws the medal and score labels once a two-second coroutine sets dispscore.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Levelcomplete : MonoBehaviour {

	/// <summary>
	/// Set in the Inspector and tweened in local space with a spring ease at the top of Start, each
	/// with its own delay so they arrive one after another.
	/// </summary>
	public GameObject replaybtn,continuebtn,moregamesbtn,titlelc,homebtn,lboardbtn,achivementbtn,sharebtn;
	private GUITexture background;
	private GUITexture rateUs;
	private GUITexture lboard;
	private GUITexture google;
	private GUITexture achiev;
	private GUITexture home;
	private GUITexture retry;
	private GUITexture lvlcompleteboard;
	private GUITexture lvlcombox;
	/// <summary>
	/// Though public, Start replaces any Inspector value with the GUITexture on the object named
	/// "nextlevel".
	/// </summary>
	public GUITexture next;
	private GUITexture title;
	private GUITexture mgames;
	private GUITexture fb;
	private GUITexture lvltext;
	private GUITexture bronze;
	private GUITexture silver;
	private GUITexture gold;
	private GUITexture notSignedIn;
	/// <summary>
	/// Swapped onto the google button whenever GSConfig.isSignG is true.
	/// </summary>
	public Texture2D GsignedIn;
	/// <summary>
	/// Starts as the level just finished. A tap on next raises it by one before the next level's
	/// name is built from it.
	/// </summary>
	int nextlevel;
	/// <summary>
	/// Must be assigned in the Inspector, because Start sizes and tweens it without looking it up
	/// by name.
	/// </summary>
	public GUITexture whatsapp;

	/// <summary>
	/// Results of buttoncalculations. Each call overwrites them, so every pixelInset must be built
	/// right after the buttoncalculations call for that same texture.
	/// </summary>
	private float zval,xval,xdashval,ydashval,buttonwidth,buttonheight,pageres,minscreen;

	/// <summary>
	/// Starting positions in viewport units, where 0..1 spans the screen. Components above 1 or
	/// below 0 place a texture off-screen, ready to slide in.
	/// </summary>
	private Vector3 _inithomepos = new Vector3(2f, 0.8f, 1f);
	private Vector3 _initlboardpos = new Vector3(28f, 0.3f, 1f);
	private Vector3 _initachpos = new Vector3(2f, 0.55f, 1f);
	private Vector3 _initgpos = new Vector3(-1f, 0.6f, 2f);
	private Vector3 _initfbpos = new Vector3(-1f, 0.4f, +1f);
	private Vector3 _initretrypos = new Vector3(0.22f, -1f, 1f);
	private Vector3 _initnextpos = new Vector3(0.42f, -1f, 1f);
	private Vector3 _initmgamespos= new Vector3(0.652f, -1f, 1f);

	private Vector3 _initlvlcomplBoardpos = new Vector3(0.1f, 2f, 0f);
	private Vector3 _initgoldpos = new Vector3(2f, 0.33f, 1f);
	private Vector3 _initsilverpos = new Vector3(2f, 0.33f, 1f);
	private Vector3 _initbronzepos = new Vector3(2f, 0.33f, 1f);



	/// <summary>
	/// Target positions, also in viewport units. The z value sets which GUITexture draws on top.
	/// </summary>
	private Vector3 _backgroundpos = new Vector3(-0.03f, 0f, 0f);
	private Vector3 _titlePos = new Vector3(0.12f, 0.79f, 1);
	private Vector3 _lvlconboxpos = new Vector3(0.01f, 0.079f, 1);
	private Vector3 _homepos = new Vector3(0.88f, 0.75f, 1);
	private Vector3 _retrypos = new Vector3(0.2f, 0.22f, 1);
	private Vector3 _mgamespos = new Vector3(0.652f, 0.22f, 1);
	private Vector3 _nextpos = new Vector3(0.42f, 0.21f, 1);
	private Vector3 _fbpos = new Vector3(0.525f, 0.35f, 1);
	private Vector3 _lvlcomplBoardpos = new Vector3(0.1f, 0.15f, 0);
	private Vector3 _lvltxtpos = new Vector3(0.06f, 0.68f, 1f);
	private Vector3 _lboardpos = new Vector3(0.28f, -0f, 1f);
	private Vector3 _googlepos = new Vector3(0.15f, 0.1f, 2f);
	private Vector3 _achpos = new Vector3(0.15f, -0f, 1f);
	private Vector3 _ratepos = new Vector3(0.2f, 0.5f, 1f);

	/// <summary>
	/// All three medals share one target. Only the medal matching the grade is tweened there, so
	/// the other two stay off-screen at x = 2.
	/// </summary>
	private Vector3 _bronzepos = new Vector3(0.6f, 0.44f, 1f);
	private Vector3 _silverpos = new Vector3(0.6f, 0.44f, 1f);
	private Vector3 _goldpos = new Vector3(0.6f, 0.44f, 1f);

	GUIStyle textStyle = new GUIStyle();
	/// <summary>
	/// Set by showRating, which turns on one flag for each finish time it grades.
	/// </summary>
	bool draw2Stars = false, draw3Stars = false, draw1Stars = false;
	private float _totalSecs ;
	
	int Score;
	public static int levelscore;
	int timebonus ;
	public string medalname;
	public static bool levelcomplete;


	/// <summary>
	/// unlocklevel is the finished level plus one.
	/// </summary>
	public static int unlocklevel, maxunlocked;
	bool scoreDelay = false;
	bool dispscore = false;
	public Font scoreFont;
	bool rateUsclicked;
	bool mgamesclicked;
	
	void xfun(float buttonwidth, float buttonheight)
	{
		xval = buttonwidth / buttonheight;
	}

	void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval = buttonwidth * minscreen / pageres;
	}

	void ydashfun(float minscreen, float xdashval)
	{
		ydashval = minscreen / xdashval;
	}

	void zfun()
	{
		zval = xval * ydashval;
	}

	/// <summary>
	/// The math reduces to ydashval = pageres / width and zval = pageres / height, and minscreen
	/// cancels out. An inset of Screen.width / ydashval by Screen.width / zval therefore keeps the
	/// texture's aspect ratio and scales it by Screen.width / pageres. Example: a 256x128 inset,
	/// pageres 1280 and a 1920-wide screen give ydashval 5 and zval 10, so the inset becomes
	/// 384x192.
	/// </summary>
	void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}
	
	void Start()
	{
		iTween.MoveTo(titlelc, iTween.Hash("y",3.347769, "time", 1, "delay", .5, "islocal", true, "easeType", "spring"));
		iTween.MoveTo(homebtn, iTween.Hash("x",-3.22782,"y",-0.45, "time", 1, "delay", 1.6, "islocal", true, "easeType", "spring"));
		iTween.MoveTo(replaybtn, iTween.Hash("x",-0.08521008,"y",-0.45, "time", 1, "delay", 1.2, "islocal", true, "easeType", "spring"));
		iTween.MoveTo(continuebtn, iTween.Hash("x",3.169151,"y",-0.45, "time", 1, "delay", 1.4, "islocal", true, "easeType", "spring"));
		iTween.MoveTo(moregamesbtn, iTween.Hash("x",-1.68968,"y",-0.45, "time", 1, "delay", 1.6, "islocal", true, "easeType", "spring"));
		iTween.MoveTo(sharebtn, iTween.Hash("x",1.474265,"y",-0.45, "time", 1, "delay", 1.6, "islocal", true, "easeType", "spring"));
		iTween.MoveTo(lboardbtn, iTween.Hash("x",3.519414, "time", 1, "delay", 1.8, "islocal", true, "easeType", "spring"));
		iTween.MoveTo(achivementbtn, iTween.Hash("x",3.519414, "time", 1, "delay", 2, "islocal", true, "easeType", "spring"));

		// showRating must run before the score update and the medal tween below. It sets
		// levelscore, timebonus and the star flags that both of them read.
		levelcomplete = true;
		nextlevel = JControlledCar.currentlevel;
		unlocklevel = nextlevel;
		unlocklevel++;
		showRating();
		// Adds this level's points to the saved running total that OnGUI shows.
		PlayerPrefs.SetInt(gameEnum.Score,PlayerPrefs.GetInt(gameEnum.Score) + levelscore + timebonus);
	
		// Only raises the saved unlock count, so replaying an earlier level never locks later
		// ones.
		if(unlocklevel > PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
		{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, unlocklevel);
		}


		background =  GameObject.Find("BG").GetComponent<GUITexture>();
		buttoncalculations(background.gameObject.guiTexture.pixelInset.width, background.gameObject.guiTexture.pixelInset.height, 1280, 480);
		background.pixelInset = new Rect( 0, 0, Screen.width, Screen.height);

		lvlcompleteboard =  GameObject.Find("levelcompleteboard").GetComponent<GUITexture>();
		lvlcompleteboard.transform.position = _initlvlcomplBoardpos;
 		buttoncalculations(lvlcompleteboard.gameObject.guiTexture.pixelInset.width, lvlcompleteboard.gameObject.guiTexture.pixelInset.height, 1280, 480);

 		// The board is scaled against a 1280 reference width, so its size follows the screen width
 		// while keeping its own proportions.
 		lvlcompleteboard.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		next =  GameObject.Find("nextlevel").GetComponent<GUITexture>();
		next.transform.position = _initnextpos;
		// Uses 980 instead of 1280 as the reference, which draws the next button about 1.3 times
		// larger than the others.
		buttoncalculations(next.gameObject.guiTexture.pixelInset.width, next.gameObject.guiTexture.pixelInset.height, 980, 480);

		next.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);
		
		home =  GameObject.Find("home").GetComponent<GUITexture>();
		home.transform.position = _inithomepos;
 		buttoncalculations(home.gameObject.guiTexture.pixelInset.width, home.gameObject.guiTexture.pixelInset.height, 1280, 480);

 		home.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);
 		
		buttoncalculations(whatsapp.gameObject.guiTexture.pixelInset.width, whatsapp.gameObject.guiTexture.pixelInset.height, 1280, 480);
 		whatsapp.pixelInset = new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
 		
		mgames =  GameObject.Find("mgames").GetComponent<GUITexture>();
		mgames.transform.position = _initmgamespos;
 		buttoncalculations(mgames.gameObject.guiTexture.pixelInset.width, mgames.gameObject.guiTexture.pixelInset.height, 1280, 480);

 		mgames.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		retry =  GameObject.Find("retry").GetComponent<GUITexture>();
		retry.transform.position = _initretrypos;
		buttoncalculations(retry.gameObject.guiTexture.pixelInset.width, retry.gameObject.guiTexture.pixelInset.height, 1280, 480);
 		retry.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

 		fb =  GameObject.Find("fb").GetComponent<GUITexture>();
		fb.transform.position = _initfbpos;
		buttoncalculations(fb.gameObject.guiTexture.pixelInset.width,fb.gameObject.guiTexture.pixelInset.height, 1280, 480);
 		fb.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

 		lvlcombox =  GameObject.Find("innerbox").GetComponent<GUITexture>();
 		buttoncalculations(lvlcombox.gameObject.guiTexture.pixelInset.width, lvlcombox.gameObject.guiTexture.pixelInset.height, 1280, 480);

 		lvlcombox.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

 		lboard =  GameObject.Find("lBorad").GetComponent<GUITexture>();
		lboard.transform.position = _initlboardpos;
		buttoncalculations(lboard.gameObject.guiTexture.pixelInset.width, lboard.gameObject.guiTexture.pixelInset.height, 1280, 480);
 		lboard.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

 		google =  GameObject.Find("google").GetComponent<GUITexture>();
 		google.transform.position = _initgpos;
		buttoncalculations(google.gameObject.guiTexture.pixelInset.width, google.gameObject.guiTexture.pixelInset.height, 1280, 480);
 		google.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

 		achiev =  GameObject.Find("Achievements").GetComponent<GUITexture>();
 		achiev.transform.position = _initachpos;
		buttoncalculations(achiev.gameObject.guiTexture.pixelInset.width, achiev.gameObject.guiTexture.pixelInset.height, 1280, 480);
 		achiev.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

 		bronze =  GameObject.Find("medalbronze").GetComponent<GUITexture>();
 		bronze.transform.position = _initbronzepos;
		buttoncalculations(bronze.gameObject.guiTexture.pixelInset.width, bronze.gameObject.guiTexture.pixelInset.height, 1280, 480);
 		bronze.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

 		silver =  GameObject.Find("medalsilver").GetComponent<GUITexture>();
 		silver.transform.position = _initsilverpos;
		buttoncalculations(silver.gameObject.guiTexture.pixelInset.width, silver.gameObject.guiTexture.pixelInset.height, 1280, 480);
 		silver.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

 		gold =  GameObject.Find("medalgold").GetComponent<GUITexture>();
 		gold.transform.position = _initgoldpos;
		buttoncalculations(gold.gameObject.guiTexture.pixelInset.width, gold.gameObject.guiTexture.pixelInset.height, 1280, 480);
 		gold.pixelInset = new Rect(0, 0, Screen.width / ydashval, Screen.width / zval);

		// Every texture starts moving after a one-second delay. They take half a second to a
		// second to reach the target positions declared above.
		iTween.MoveTo(lvlcombox.gameObject, iTween.Hash("y", _lvlconboxpos.y, "time", 0.5, "delay", 1,  "easetype", "easeOutQuint" ));
		iTween.MoveTo(home.gameObject, iTween.Hash("z", _homepos.z, "x", _homepos.x, "y", _homepos.y, "time", 0.5, "delay", 1,  "easetype", "easeOutQuint" ));
		iTween.MoveTo(whatsapp.gameObject,iTween.Hash("x", 0.87, "time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(retry.gameObject, iTween.Hash("z", _retrypos.z, "x", _retrypos.x, "y", _retrypos.y, "time", 0.75, "delay", 1,  "easetype", "easeOutQuint" ));
		iTween.MoveTo(next.gameObject, iTween.Hash("z", _nextpos.z, "x", _nextpos.x, "y", _nextpos.y, "time", 0.75, "delay", 1,  "easetype", "easeOutQuint" ));
		iTween.MoveTo(mgames.gameObject, iTween.Hash("z", _mgamespos.z, "x", _mgamespos.x, "y", _mgamespos.y, "time", 1, "delay", 1,  "easetype", "easeOutQuint" ));
		iTween.MoveTo(fb.gameObject, iTween.Hash("x", _fbpos.x, "y", _fbpos.y, "time", 0.5, "delay", 1,  "easetype", "easeOutQuint" ));
		iTween.MoveTo(lvlcompleteboard.gameObject, iTween.Hash("z", _lvlcomplBoardpos.z, "x", _lvlcomplBoardpos.x, "y", _lvlcomplBoardpos.y, "time", 0.5, "delay", 1,  "easetype", "easeOutQuint" ));
		iTween.MoveTo(lboard.gameObject, iTween.Hash("z", _lboardpos.z, "x", _lboardpos.x, "y", _lboardpos.y, "time", 0.5, "delay", 1,  "easetype", "easeOutQuint" ));
		iTween.MoveTo(google.gameObject, iTween.Hash("x", _googlepos.x, "y", _googlepos.y, "time", 0.5, "delay", 1,  "easetype", "easeOutQuint" ));
		iTween.MoveTo(achiev.gameObject, iTween.Hash("z", _achpos.z, "x", _achpos.x, "y", _achpos.y, "time", 0.5, "delay", 1,  "easetype", "easeOutQuint" ));

		// Only one medal is moved in. If showRating set no flag, all three stay off-screen.
		if (draw1Stars) 
		{

			iTween.MoveTo(bronze.gameObject, iTween.Hash("x", _bronzepos.x, "y", _bronzepos.y, "time", 0.5, "delay", 1,  "easetype", "easeOutQuint" ));
		}
		else if (draw2Stars) 
		{

			iTween.MoveTo(silver.gameObject, iTween.Hash("x", _silverpos.x, "y", _silverpos.y, "time", 0.5, "delay", 1,  "easetype", "easeOutQuint" ));
		}
		else if (draw3Stars)
		{

			iTween.MoveTo(gold.gameObject, iTween.Hash("x", _goldpos.x, "y", _goldpos.y, "time", 0.5, "delay", 1,  "easetype", "easeOutQuint" ));
		}
	
		StartCoroutine("levelcompleteadd");
	PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);

		
	}
	/// <summary>
	/// Started from Start without being awaited. It only waits 1.8 seconds, so it holds nothing
	/// else in Start back.
	/// </summary>
	IEnumerator levelcompleteadd()
	{
	yield return new WaitForSeconds(1.8f);
		
	}
	/// <summary>
	/// Polled every frame from Update, so a sign-in made elsewhere shows up on the google button
	/// without any event.
	/// </summary>
	void checklogin()
	{
		if(GSConfig.isSignG==true)
		{
			google.guiTexture.texture = GsignedIn;
		
		}
	}
	void OnDisable()
	{
	}
	void Update () 
	{
	
			checklogin();
		
		
		// Taps are read as mouse button 0, and each press is checked against every button
		// rectangle.
		if(Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}
		
		// Tmr is a local that is reset to 2 on each frame, so the test compares 2 against
		// Time.time. From two seconds after the game started, every frame sets scoreDelay.
		float Tmr = 2;
			Tmr -= Time.time;
			if (Tmr <= 0)
			{
			scoreDelay = true;
				Tmr = 2;
			}

	}
	/// <summary>
	/// Grades the absolute finish time taken from JControlledCar.timeseconds. Under 30 s gives Gold
	/// with 500 + 500 points. From 30 to 120 s inclusive gives Silver with 200 + 200. Above 120 s
	/// gives Bronze with 100 + 100. For example, 45 s lands in Silver.
	/// </summary>
	void showRating()
	{
		print("On ShowRating Fun");
		
		_totalSecs = Mathf.Abs(JControlledCar.timeseconds) ;
		print("time"+_totalSecs);

		if(_totalSecs >= 30 && _totalSecs <= 120 )		
		{
			draw2Stars = true;
			levelscore = 200;
			timebonus = 200;
			medalname = "Silver";
			
		    }

			else if(_totalSecs>120)
			{
				draw1Stars = true;
				medalname = "Bronze";
				levelscore = 100;
				timebonus = 100;
			}

			else if(_totalSecs < 30)
			{
				print("GREAT.....SHOW 5 STARS");
				draw3Stars = true;
				medalname = "Gold";
				levelscore = 500;
				timebonus = 500;
			}
		
		
		
		
		}
		/// <summary>
		/// Unlocks the score labels in OnGUI two seconds after the coroutine starts.
		/// </summary>
		IEnumerator delayforscoredisplay()
		{
			yield return new WaitForSeconds(2f);
			dispscore = true;
		
		}
	/// <summary>
	/// Label heights follow the screen. At 1080 pixels high the font is 43 (integer division), and
	/// the rows fall at about 280, 379, 460 and 545 pixels. From the top, that shows the medal, the
	/// time bonus, the level score and the saved total.
	/// </summary>
	void OnGUI () {
	
	textStyle.fontSize = Screen.height/25;
	textStyle.normal.textColor = Color.white;
	textStyle.font = scoreFont;
	
	// OnGUI can run several times a frame, and each call starts another copy of the coroutine. The
	// labels appear once the earliest copy finishes.
	StartCoroutine("delayforscoredisplay");
	if (dispscore == true) {
		GUI.Label(new Rect(Screen.width/2.25f,Screen.height/3.85f,200,100), "" +medalname , textStyle);
		GUI.Label(new Rect(Screen.width/2.25f,Screen.height/2.35f,200,100), "" +levelscore.ToString() , textStyle);
		GUI.Label(new Rect(Screen.width/2.25f,Screen.height/2.85f,200,100), "" +timebonus.ToString() , textStyle);
		// The total is read back from PlayerPrefs, so it already includes the points that Start
		// added.
		GUI.Label(new Rect(Screen.width/2.25f,Screen.height/1.98f,200,100), "" +  PlayerPrefs.GetInt(gameEnum.Score).ToString() , textStyle);
		
		
		}
	
	}


	/// <summary>
	/// Marks the player as signed in and shows the signed-in texture at once, without waiting for
	/// checklogin.
	/// </summary>
	void authenticationSucceededEvent(string param)
{   
    Debug.Log("authenticationSucceededEvent: " + param);
	google.guiTexture.texture = GsignedIn;
		GSConfig.isSignG = true;
}

	/// <summary>
	/// Each rectangle is tested separately in screen pixels, so a tap where two buttons overlap
	/// triggers both actions.
	/// </summary>
	void MovementControl(Vector2 position)
	{
		if( home.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("Menu");
		}

		if(whatsapp.GetScreenRect().Contains(position))
		{
			// Passes a title, a message and three button captions to IOSBridge.AddNotification.
			IOSBridge.AddNotification("Rate Us", "Enjoy Our Game?", "Rate It Now", "Remind Me Later!", "No Thanks!");
		}
		
		if (retry.GetScreenRect().Contains(position))
		{
			// The Loading scene reads the static Loading.levelName to know which level scene to
			// open, here the level just played.
			Loading.levelName = "Level"+ JControlledCar.currentlevel ;
			Application.LoadLevel("Loading");
		}

		
		if(next.GetScreenRect().Contains(position))
		{
			// Moving nextlevel up before building the name sends "Level" plus the finished level
			// plus one. The name is handed over through both Loading.levelName and
			// selectlevel.kklevelname before the truck selection scene loads.
			nextlevel++;
			Loading.levelName  = "Level"+ (nextlevel );

			selectlevel.kklevelname = Loading.levelName;
			Application.LoadLevel("TruckSelection");
			
		}
		if(mgames.GetScreenRect().Contains(position))
		{

			// Only records the tap in mgamesclicked.
			mgamesclicked=true;
			
		}
		
		
		if(lboard.GetScreenRect().Contains(position))
		{
			Debug.Log("kk bribevia  show leaddddboard..");
		}

		if(achiev.GetScreenRect().Contains(position))
		{
			Debug.Log("kk bribevia  show achivementss..");
		}
	
	}
	

}
