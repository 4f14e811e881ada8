/*
 * Runs the level-complete screen. On start it rates the finished level by elapsed time, adds the
 * points to the saved score and raises the saved unlock count in PlayerPrefs. It then sizes the
 * scene's GUI textures from the screen size and slides them in with iTween from positions outside
 * the screen. Each frame Update refreshes the sign-in icon and passes a left click to
 * MovementControl, which hit-tests the button textures to load the menu, replay the level through
 * the loading scene, or open the rating link.
 */
using UnityEngine;

public class gameWin : MonoBehaviour
{

	private GUITexture background;
	private GUITexture rateUs;
	private GUITexture lboard;
	private GUITexture google;
	private GUITexture achiev;
	private GUITexture home;
	private GUITexture retry;				
	private GUITexture winboard;
	private GUITexture lvlcombox;
	private GUITexture next;
	private GUITexture title;
	private GUITexture mgames;
	private GUITexture fb;
	private GUITexture lvltext;
	private GUITexture star1;
	private GUITexture star2;
	private GUITexture star3;
	private GUITexture notSignedIn;
	/// <summary>
	/// Texture put on the google button once GSConfig reports a sign-in.
	/// </summary>
	public Texture2D GsignedIn;


	private int nextlevel;
	/// <summary>
	/// Intermediate results of buttoncalculations; ydashval and zval end up as the divisors of
	/// Screen.width when sizing the scaled buttons.
	/// </summary>
	private float zval;
	private float xval;
	private float xdashval;
	private float ydashval;
	private float buttonwidth;
	private float buttonheight;
	private float pageres;
	private float minscreen;
		
	private bool draw2Stars;
	private bool draw3Stars;
	private bool draw1Stars;
	private float _totalSecs;
    private int Score;
	/// <summary>
	/// Static, so the value is shared by every instance and outlives the scene; showRating
	/// overwrites it whenever one of its branches matches.
	/// </summary>
	public static int levelscore;
	public static bool levelcomplete;
	public static int unlocklevel;
	public static int maxunlocked;
	private bool scoreDelay;
	public Font scoreFont;
	private bool rateUsclicked;
	private bool mgamesclicked;
	/// <summary>
	/// Final tween targets in viewport coordinates, where 0 to 1 spans the screen; z sets which
	/// overlapping GUI texture draws in front.
	/// </summary>
	private Vector3 _titlePos= new Vector3(0.12f,0.79f,1);
	private Vector3 _lvlconboxpos= new Vector3(0.01f,0.079f,1);
	private Vector3 _homepos= new Vector3(0.15f,0.19f,10);
	private Vector3 _retrypos= new Vector3(0.394f,0.19f,10);
	private Vector3 _mgamespos= new Vector3(0.64f,0.19f,10);
	private Vector3 _nextpos= new Vector3(0.84f,0.19f,1);
	private Vector3 _fbpos= new Vector3(0.35f,0.4f,1);
	private Vector3 _lvlcomtxtpos= new Vector3(0.15f,0.2f,1);
	private Vector3 _lvltxtpos= new Vector3(0.16f,0.5f,1);
	private Vector3 _lboardpos= new Vector3(0.07f,0f,1);
	private Vector3 _googlepos= new Vector3(0.05f,0.12f,2);
	private Vector3 _achpos= new Vector3(0.15f,0f,1);
	private Vector3 _ratepos= new Vector3(0.7f,0.05f,1);
	private Vector3 _star1pos= new Vector3(0.2f,0.5f,1);
	private Vector3 _star2pos= new Vector3(0.2f,0.5f,1);
	private Vector3 _star3pos= new Vector3(0.2f,0.5f,1);
	private Vector3 _winboardpos= new Vector3(0.15f,0.25f,1);
	/// <summary>
	/// Starting positions outside the 0 to 1 viewport (y of -1 or 3, x of -0.2) so the elements
	/// slide in from off-screen.
	/// </summary>
	private Vector3 _initwinpos= new Vector3(0.15f,3f,1);
	private Vector3 _initratepos= new Vector3(0.7f,-1f,1);
	private Vector3 _inithomepos= new Vector3(0.23f,-1f,1);
	private Vector3 _initmgpos= new Vector3(0.66f,-1f,1);
	private Vector3 _initreplaypos= new Vector3(0.47f,-1f,1);
	private Vector3 _initgpos= new Vector3(0.05f,-1f,2);
	private Vector3 _initlboardpos= new Vector3(0.07f,-1f,1);
	private Vector3 _initachpos= new Vector3(0.15f,-1f,1);
	private Vector3 _inititlepos= new Vector3(-.2f,0.55f,1);

	GUIStyle textStyle = new GUIStyle();
	
	void xfun(float buttonwidth,float buttonheight)
	{
		xval=buttonwidth/buttonheight;
	}
	
	void xdashfun(float buttonwidth,float pageres,float minscreen)
	{
		xdashval=(buttonwidth*minscreen)/pageres;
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
	/// Net effect: the inset becomes Screen.width/1280 times its design size, keeping its aspect
	/// ratio, and minscreen cancels out. Example, a 256x128 inset on a 1920 wide screen: ydashval =
	/// 480/(256*480/1280) = 5 and zval = 2*5 = 10, giving 1920/5 = 384 by 1920/10 = 192. Both inset
	/// dimensions must be nonzero, since each is a divisor.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
	{
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
	}



	void Start ()
	{
		levelcomplete=true;
		// unlocklevel is the level after the one just finished, e.g. current level 3 gives 4.
		nextlevel=JControlledCar.currentlevel;unlocklevel=nextlevel;unlocklevel++;
		// showRating sets levelscore from the time taken, so it runs before the score is added.
		showRating();
		PlayerPrefs.SetInt (gameEnum.Score,PlayerPrefs.GetInt (gameEnum.Score)+levelscore);
			// The saved unlock count only ever rises: with 4 to unlock, a stored 2 becomes 4 while
			// a stored 6 is left as is.
			if (unlocklevel>PlayerPrefs.GetInt (gameEnum.LevelsUnlocked)) {
			PlayerPrefs.SetInt (gameEnum.LevelsUnlocked,unlocklevel);
			}
		
		background=GameObject.Find("BG").guiTexture;
		// Full-screen inset in pixels, so the backdrop covers any resolution.
		background.pixelInset = new Rect(0f,0f,Screen.width, Screen.height );
		
		rateUs=GameObject.Find("completetext").guiTexture;
		rateUs.transform.position=_initratepos;
		// The inset is read before it is overwritten, so the size set in the scene serves as the
		// design size for a 1280 pixel wide screen.
		buttoncalculations(rateUs.gameObject.guiTexture.pixelInset.width,rateUs.gameObject.guiTexture.pixelInset.height,1280f,480f);
		rateUs.pixelInset= new Rect(0f,0f,Screen.width/ydashval,Screen.width/zval);
		title=GameObject.Find("title").guiTexture;
		// Width and height come from different screen axes, so the title stretches with the
		// screen's aspect ratio, unlike the buttons sized by buttoncalculations.
		title.pixelInset = new Rect(0f,0f,Screen.width/4, Screen.height/10);
		
		next=GameObject.Find("nextlevel").guiTexture;
		next.pixelInset = new Rect(0f,0f,Screen.width/10, Screen.width/12);
		
		
		
		home=GameObject.Find("home").guiTexture;
		home.transform.position=_inithomepos;
		buttoncalculations(home.gameObject.guiTexture.pixelInset.width,home.gameObject.guiTexture.pixelInset.height,1280f,480f);
		home.pixelInset= new Rect(0f,0f,Screen.width/ydashval,Screen.width/zval);		
		
		
		
		mgames = GameObject.Find("mgames").guiTexture;
		mgames.transform.position=_initmgpos;
		buttoncalculations(mgames.gameObject.guiTexture.pixelInset.width,mgames.gameObject.guiTexture.pixelInset.height,1280f,480f);
		mgames.pixelInset= new Rect(0f,0f,Screen.width/ydashval,Screen.width/zval);		
		
		retry=GameObject.Find("retry").guiTexture;
		retry.transform.position=_initreplaypos;
		buttoncalculations(retry.gameObject.guiTexture.pixelInset.width,retry.gameObject.guiTexture.pixelInset.height,1280f,480f);
		retry.pixelInset= new Rect(0f,0f,Screen.width/ydashval,Screen.width/zval);
		
		
		winboard=GameObject.Find("winboard").guiTexture;
		winboard.transform.position=_initwinpos;
		buttoncalculations(winboard.gameObject.guiTexture.pixelInset.width,winboard.gameObject.guiTexture.pixelInset.height,1280f,480f);
		winboard.pixelInset= new Rect(0f,0f,Screen.width/ydashval,Screen.width/zval);
		
		
		
		
		fb=GameObject.Find("fb").guiTexture;
		fb.pixelInset = new Rect(0f,0f,Screen.width/3, Screen.width/13);
		lvlcombox=GameObject.Find("innerbox").guiTexture;
		lvlcombox.pixelInset = new Rect(0f,0f,Screen.width/1.35f, Screen.height/1.1f);
		

		lvltext=GameObject.Find("leveltext").guiTexture;
		lvltext.pixelInset = new Rect(0f,0f,Screen.width/1.5f, Screen.width/6);
		
		lboard=GameObject.Find("lBorad").guiTexture;
		lboard.transform.position=_initlboardpos;
		lboard.pixelInset = new Rect(0f,0f,Screen.width/12, Screen.width/14);
		
		achiev=GameObject.Find("Achievements").guiTexture;
		achiev.transform.position=_initachpos;
		achiev.pixelInset = new Rect(0f,0f,Screen.width/12, Screen.width/14);
		
		google=GameObject.Find("google").guiTexture;
		google.transform.position=_initgpos;
	
		
		star1=GameObject.Find("1star").guiTexture;
		star1.pixelInset = new Rect(0f,0f,Screen.width/2.5f, Screen.height/5);
		
		star2=GameObject.Find("2star").guiTexture;
		star2.pixelInset = new Rect(0f,0f,Screen.width/2.5f, Screen.height/5);
		
		star3=GameObject.Find("3star").guiTexture;
		star3.pixelInset = new Rect(0f,0f,Screen.width/2.5f, Screen.height/5);
		
		// The board and title start at once; every other element waits 1 second so it arrives
		// after the board has slid in.
		iTween.FadeTo(background.gameObject, iTween.Hash("alpha",1,"time",0.5f,"delay",0,"easetype", "easeincubic"));
		iTween.MoveTo(winboard.gameObject, iTween.Hash("x",_winboardpos.x,"y", _winboardpos.y, "z", _winboardpos.z, "time", 0.5f,"delay", 0f));
		iTween.FadeTo(title.gameObject, iTween.Hash("alpha",1,"time",1,"delay",0.2f,"easetype", "easeincubic"));
		iTween.ScaleTo(title.gameObject, iTween.Hash("x", 0.1f, "y", 0.1f, "time", 1f,"delay", 0f,"easetype", "easeOutElastic"));	
		
		iTween.MoveTo(title.gameObject, iTween.Hash("y",_titlePos.y, "time", 1f,"delay", 0f,"easetype", "easeOutElastic"));
		iTween.MoveTo(lvlcombox.gameObject, iTween.Hash("y",_lvlconboxpos.y, "time", 0.5f,"delay", 1f,"easetype", "easeOutQuint"));
		// home, retry and mgames share the delay but take 0.5, 0.75 and 1 second, so they land one
		// after another.
		iTween.MoveTo(home.gameObject, iTween.Hash("x",_homepos.x, "y", _homepos.y, "z", _homepos.z, "time", 0.5f,"delay", 1f,"easetype", "easeOutQuint"));
		iTween.MoveTo(retry.gameObject, iTween.Hash("x",_retrypos.x, "y",_retrypos.y, "z", _retrypos.z, "time", 0.75f,"delay", 1f,"easetype", "easeOutQuint"));
		iTween.MoveTo(mgames.gameObject, iTween.Hash("x",_mgamespos.x, "y",_mgamespos.y, "z", _mgamespos.z, "time", 1f,"delay", 1f,"easetype", "easeOutQuint"));

		iTween.MoveTo(next.gameObject, iTween.Hash("y",_nextpos.y,  "time", 1.5f,"delay", 1f,"easetype", "easeOutQuint"));
		iTween.MoveTo(fb.gameObject, iTween.Hash("x",_fbpos.x, "y",_fbpos.y,"z",_fbpos.z, "time", 0.5f,"delay", 1f,"easetype", "easeOutQuint"));
		iTween.MoveTo(lvltext.gameObject, iTween.Hash("x",_lvltxtpos.x, "y", _lvltxtpos.y,"z",_lvltxtpos.z, "time", 0.5f,"delay", 1f,"easetype", "easeOutQuint"));
		iTween.MoveTo(lboard.gameObject, iTween.Hash("x",_lboardpos.x, "y", _lboardpos.y,"z",_lboardpos.z, "time", 0.5f,"delay", 1f,"easetype", "easeOutQuint"));
		iTween.MoveTo(google.gameObject, iTween.Hash("x",_googlepos.x, "y", _googlepos.y,"z",_googlepos.z,"time", 0.5f,"delay", 1f,"easetype", "easeOutQuint"));
		iTween.MoveTo(achiev.gameObject, iTween.Hash("x",_achpos.x, "y", _achpos.y,"z",_achpos.z, "time", 0.5f,"delay", 1f,"easetype", "easeOutQuint"));
		iTween.MoveTo(rateUs.gameObject, iTween.Hash("x",_ratepos.x,"y", _ratepos.y,"z",_ratepos.z,  "time", 0.5f,"delay",1f,"easetype", "easeOutQuint"));

		
		// Only the star set that showRating chose is animated.
		if(draw1Stars)
			iTween.MoveTo(star1.gameObject, iTween.Hash("y",_star1pos.y,  "time", 0.5f,"delay", 1f,"easetype", "easeOutQuint"));
		else if(draw2Stars)
			iTween.MoveTo(star2.gameObject, iTween.Hash("y",_star2pos.y,  "time", 0.5f,"delay", 1f,"easetype", "easeOutQuint"));
		else if(draw3Stars)
			iTween.MoveTo(star3.gameObject, iTween.Hash("y",_star3pos.y,  "time", 0.5f,"delay", 1f,"easetype", "easeOutQuint"));

		}
	/// <summary>
	/// Runs every frame from Update, so the google icon switches to GsignedIn as soon as
	/// GSConfig.isSignG turns true, whoever set it.
	/// </summary>
	private void checklogin()
	{
		if (!GSConfig.isSignG) {
				}
		if(GSConfig.isSignG )
		{
			
			google.guiTexture.texture=GsignedIn;
			
		}
		
	}


	void OnDisable()
	{
		
	}
	void Update()
	{
		
		// The sign-in check runs before input, so a click in this frame sees the current icon.
		checklogin();
		 if(Input.GetMouseButtonDown(0))
        {
			// Only the frame the left button goes down counts; holding it does not repeat the
			// action.
			MovementControl(Input.mousePosition);
        }
				
		float countdown = 2f; 
		
		countdown -= Time.time; 
		if (countdown <= 0.0f)
		{ 
			scoreDelay=true;
			countdown=2f;
		}
		
	}

	/// <summary>
	/// Sets one star flag and levelscore from the absolute elapsed time; 30 and 120 seconds give 2
	/// stars.
	/// </summary>
	void showRating()
	{
		print("On ShowRating Fun");
		// The absolute value means a negative timer reading is rated by its size.
		_totalSecs=System.Math.Abs(JControlledCar.timeseconds);
		print("time"+_totalSecs);
		// Example: 45 seconds falls in this range and gives 200 points; 29 seconds gives 500 and
		// 121 gives 100. A NaN time matches no branch, leaving every flag false and levelscore at
		// its previous value.
		if(_totalSecs>=30 && _totalSecs<=120)
		{
			draw2Stars=true;
			levelscore=200;
		}
		else if(_totalSecs>120)
		{
			draw1Stars=true;
			levelscore=100;
		}
		else if(_totalSecs<30 )
		{
			print("GREAT.....SHOW 5 STARS");
			draw3Stars=true;
			levelscore=500;		
		}
	}

	
	void OnGUI()
	{
		// The style is set again on every GUI event, so changes to scoreFont in the inspector take
		// effect at once.
		textStyle.fontSize = 20;
		textStyle.normal.textColor = Color.white;
		textStyle.font=scoreFont;
	}

	/// <summary>
	/// Marks the player as signed in on GSConfig as well as swapping the icon, so later checklogin
	/// calls keep the signed-in texture.
	/// </summary>
	void authenticationSucceededEvent ( string param  ) {
		Debug.Log("authenticationSucceededEvent: " + param );	
		google.guiTexture.texture=GsignedIn;
		GSConfig.isSignG=true;
		checklogin();
	}

	/// <summary>
	/// Each button is tested on its own rather than as an else chain, so a click inside overlapping
	/// rects triggers every matching action. GetScreenRect and mousePosition both use pixels from
	/// the bottom-left, so they compare directly.
	/// </summary>
	void MovementControl(Vector2 position)
	{
		if(home.GetScreenRect().Contains(position))
			Application.LoadLevel("Menu");
		if(retry.GetScreenRect().Contains(position))
		{
			// The scene name is built from the level number, e.g. level 3 gives "Level3", and
			// handed to the loading scene to open.
			Loading.levelName="Level"+JControlledCar.currentlevel;
			Application.LoadLevel("Loading");}
		if(mgames.GetScreenRect().Contains(position))
		{
			mgamesclicked=true;
		}
		// rateUsclicked lets the link open once per visit to this screen; it resets only when a
		// new instance starts.
		if(rateUs.GetScreenRect().Contains(position) && !rateUsclicked){
			Application.OpenURL ("market://details?id=com.example.bombtransport3d");
			rateUsclicked=true;
		}

		if(google.GetScreenRect().Contains(position))
		{
		}
		
		if(lboard.GetScreenRect().Contains(position))
		{
		}
		if(achiev.GetScreenRect().Contains(position))
		{
		}
		if(fb.GetScreenRect().Contains(position))
		{
		}
	}
}
