/*
 * Runs the main menu. Start counts visits in a static field and sizes each button texture from
 * Screen.width alone, which keeps its shape on any screen. It then tweens the title, character, 3D
 * start object and buttons into place with staggered delays. On each left click, Update casts a
 * ray to find the 3D start object and also hit-tests the 2D button rects. Settings, store and
 * start each switch scenes, and rate-us opens a market link once per menu instance.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO.IsolatedStorage;

public class menu : MonoBehaviour {

	/// <summary>
	/// Static, so it is not reset when the menu scene reloads; each Start adds one, and it counts
	/// the menu openings since the app launched.
	/// </summary>
	static public int showedtimes=0;
	private GameObject menuBg;
	private GameObject newchar;
	private GameObject newtitle;
	private GameObject newstart;
	
	GUITexture title;
	GUITexture playBtn;
	GUITexture settingsBtn;
	GUITexture rateUsBtn;
	GUITexture lBoard;
	GUITexture achivements;
	GUITexture google;
	GUITexture parking;
	GUITexture dlogo;
	GUITexture storebtn;
	GUITexture notSignedIn;
	public Texture2D GsignedIn;
	GUITexture moregames;
	GUITexture vehicletruck;
	GUITexture soldier;
	bool mgamesclicked;
	bool rateUsclicked;


	Vector3 _playPos = new Vector3(0.455f,0.04f,2);
	Vector3 _titlePos = new Vector3(-1.128037f,13.39952f,7.616004f);
	Vector3 _parkPos = new Vector3(0.145875f, 0.7f, 1);
	Vector3 _dlogPos = new Vector3(0.145875f, 0.8f, 1);
	Vector3 _settingsPos = new Vector3(-10.86f, 0.89f, 0);
	Vector3 _mGamesPos=new Vector3(10.86f,0.89f,0);
	Vector3 _achivementsPos = new Vector3(-4.77f, 0.1f, 1);
	Vector3 _lBoardsPos = new Vector3(-4.86f, 0.1f, 1);
	Vector3 _googlePos = new Vector3(10.75f, 0.25f, 1);
	Vector3 _storebtnPos = new Vector3(-14.33f, 0.05f, 1);
	Vector3 _noadPos=new Vector3(-10.1f,0.83f,1);
	Vector3 _truckpos = new Vector3(-0.038f, -0.031f, 1);
	Vector3 _ratepos=new Vector3(10.86f,0.89f,0);
	Vector3 _soldierPos=new Vector3(6.75f,6.45f,4.2f);
	Vector3 _startpos=new Vector3(1,9,7);
	
	 float zval,xval,xdashval,ydashval,buttonwidth,buttonheight,pageres,minscreen;
	float y;
	public Color selectedOverColor;
	public GUIStyle mgames;
	private GameObject tweenObject;
	private bool nowShowBtn;
	RaycastHit hit;
	Ray ray;
	
	void xfun(float buttonwidth, float buttonheight){
		xval = (buttonwidth / buttonheight);
	}
	void xdashfun(float buttonwidth, float pageres, float	minscreen){
		xdashval = (buttonwidth * minscreen) / pageres;
	}
	void ydashfun(float minscreen, float xdashval){
		ydashval = (minscreen / xdashval);
	}
	void zfun(){
		zval = (xval * ydashval);
	}
	void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen){
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres,	minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}
	
	
	
	// Use this for initialization
	
	void Start () {
		showedtimes ++ ;


		newchar=GameObject.Find("newchar");
		newtitle=GameObject.Find("newtitle");
		newstart=GameObject.Find("newStart");

		settingsBtn = GameObject.Find("SettingsBtn").guiTexture;
		// Integer divisions: at 1280 wide this gives 128 by 116 pixels.
		settingsBtn.pixelInset = new Rect(0, 0, Screen.width/10, Screen.width/11);

		rateUsBtn = GameObject.Find("rateUs").guiTexture;
		// Float divisions instead: at 1280 wide this gives 241.5 by about 63.7 pixels.
		rateUsBtn.pixelInset = new Rect(0, 0, Screen.width/2.65f/2f, Screen.width/10.05f/2f);

		storebtn = GameObject.Find("storebtn").guiTexture;
		storebtn.pixelInset = new Rect(0, 0, Screen.width/9, Screen.width/11);
		
		lBoard = GameObject.Find("lBoard").guiTexture;
		lBoard.pixelInset = new Rect(0, 0, Screen.width/14, Screen.width/14);
				
		achivements = GameObject.Find("Achivements").guiTexture;
		achivements.pixelInset = new Rect(0, 0, Screen.width/14, Screen.width/14);
		moregames= GameObject.Find("mgames").guiTexture;
		moregames.pixelInset=new Rect(0,0 , Screen.width/10 , Screen.width/11);
				
		google = GameObject.Find("Google").guiTexture;
		google.pixelInset = new Rect(0, 0, Screen.width/5f, Screen.width/23);
		
	
		
		// Title, character and start object begin at 0, 0.5 and 1 s, so they arrive in sequence
		// before the buttons, which start between 1 and 1.8 s.
		iTween.MoveTo(newtitle.gameObject, iTween.Hash("x",_titlePos.x,"y",_titlePos.y,"z",_titlePos.z,"time", 3, "delay", 0));
		iTween.MoveTo(newchar.gameObject, iTween.Hash("x",_soldierPos.x,"y",_soldierPos.y,"z",_soldierPos.z,"time", 1, "delay", .5));
		iTween.MoveTo(newstart.gameObject, iTween.Hash("x",_startpos.x,"y",_startpos.y,"z",_startpos.z,"time", 1, "delay", 1));

		iTween.MoveTo(settingsBtn.gameObject, iTween.Hash("x", _settingsPos.x, "y", _settingsPos.y,"time",0.5f,"delay",1f,"easetype","EaseInOutElastic"));
		iTween.MoveTo(rateUsBtn.gameObject, iTween.Hash("x", _ratepos.x, "y", _ratepos.y,"time",0.8f,"delay",1f,"easetype","EaseInOutElastic"));
		iTween.MoveTo(lBoard.gameObject, iTween.Hash("x", _lBoardsPos.x, "y", _lBoardsPos.y,"time",1,"delay",1.8f,"easetype","EaseInOutElastic"));
		iTween.MoveTo(achivements.gameObject, iTween.Hash("x", _achivementsPos.x, "y", _achivementsPos.y,"time",1.2f,"delay",1.8f,"easetype","EaseInOutElastic"));
		iTween.MoveTo(google.gameObject, iTween.Hash("x", _googlePos.x, "y", _googlePos.y,"time",0.5f,"delay",1.5f,"easetype","easeOutBack"));
		// Google's fade-in uses the same 0.5 s time and 1.5 s delay as its move, so it becomes
		// visible as it slides in.
		iTween.FadeTo(google.gameObject,iTween.Hash("alpha",1,"time",0.5f,"delay",1.5f,"easetype","easeInOutCirc"));
		iTween.MoveTo(storebtn.gameObject,iTween.Hash("x",_storebtnPos.x,"y",_storebtnPos.y,"time",0.8f,"delay",1f,"easetype","EaseInOutElastic"));
		iTween.MoveTo(moregames.gameObject, iTween.Hash("x", _mGamesPos.x, "y", _mGamesPos.y, "time", 0.8, "delay", 1, "easetype", "EaseInOutElastic"));
		checklogin();
		
	}
	
	
	void OnDisable()
	{
		
	}
	void checklogin()
	{

		
		


	}
	
	void authenticationSucceededEvent(string param)
	{
		Debug.Log("authenticationSucceededEvent: " + param);
		// Swaps the Google button's texture for the signed-in one assigned in the inspector.
		google.guiTexture.texture=GsignedIn;
		checklogin();
		
	}
	public void showChartBoost()
	{
		

		}
	void Update () {

		 // Button rects are tested on every click; the ray only picks the 3D start object.
		 if(Input.GetMouseButtonDown(0)) {
			// The ray goes from the main camera through the click point and only hits colliders
			// within 100 units; the start object is matched by its name.
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			 if(Physics.Raycast(ray,out hit,100)) {

		 	if(hit.transform.name== "newStart")
		 	{
		 		Application.LoadLevel("controlspage");
		 	}
		 
		 }

			// Runs on every click whether or not the ray hit anything, so a click on a 2D button
			// is still handled.
			MovementControl(Input.mousePosition);
        
        }

		 y=settingsBtn.gameObject.transform.position.y;
		 checklogin();
		
		
	}
	
	void MovementControl(Vector2 position)
	{
		if (settingsBtn.GetScreenRect().Contains(position)) {
			Application.LoadLevel("settingsnew");
		}
			if (storebtn.GetScreenRect().Contains(position)) {
			Application.LoadLevel("Store");
		}
		if (google.GetScreenRect().Contains(position)) {
		} 
		
		// The flag blocks repeat openings until the scene reloads and a new instance starts with
		// it false.
		if(rateUsBtn.GetScreenRect().Contains(position)&&!rateUsclicked)
		{
			Application.OpenURL("market://details?id=com.calvivia.bombtransport3d");
			rateUsclicked=true;
		}
		
		if (lBoard.GetScreenRect().Contains(position)) {

		}
		
		if (achivements.GetScreenRect().Contains(position)) {
		}
		
		if (moregames.GetScreenRect().Contains(position)&&!mgamesclicked) 
		{
		}
		

	}

	void OnGUI()
	{
		// Each OnGUI call starts a coroutine; nowShowBtn becomes true 1.5 s after the first call
		// and is never cleared.
		StartCoroutine(showBtn());
		if (nowShowBtn) {
		}
	}

	IEnumerator showBtn()
	{
		yield return new WaitForSeconds(1.5f);
		nowShowBtn = true;
	}

	
}
