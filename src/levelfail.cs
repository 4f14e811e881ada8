/*
 * Runs the level-failed screen. At start it sizes several GUITextures from their scene pixel
 * insets, scaled to the screen width. It places the home, replay and more-games buttons below the
 * 0..1 viewport, tweens them in with staggered delays and then requests a level-fail ad. Sizing
 * goes through buttoncalculations, which leaves its results in the shared fields ydashval and
 * zval, so each caller reads them right after calling it. Each left-mouse press is hit-tested
 * against the home and replay textures: home opens the menu scene, and replay reloads the level
 * that was current when the screen opened.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class levelfail:MonoBehaviour
{
	public GameObject retrybtn;
	public GameObject levelfailhomebtn;
	public GameObject moregamesbtn;
	/// <summary>
	/// Start positions in viewport coordinates; y values below 0 keep these buttons out of view
	/// until Start tweens them to _homepos, _retrypos and _mgamespos.
	/// </summary>
	Vector3 _initmgpos=new Vector3( 0.62f,-3.25f,5);
	Vector3 _initretrypos = new Vector3(0.45f, -3.25f,5);
	Vector3 _inithomepos = new Vector3(0.24f, -3.6f, 1);
	Vector3 _initcrashpos = new Vector3(-0.05f, -6.04f, 1);
	Vector3 _initcrashscalepos=new Vector3(3,3,3);
	Vector3 _crashscalepos=new Vector3(0,0,1);
	/// <summary>
	/// The crash board is set here directly and never moved; only its scale animates, from
	/// _initcrashscalepos toward _crashscalepos.
	/// </summary>
	Vector3 _crashpos = new Vector3(-0.05f, -0.037f, 1);
	Vector3 _lvlconboxpos = new Vector3(0.01f, 0.079f, 1);
	Vector3 _homepos=new Vector3(0.2f,0.18f,1);
	Vector3 _retrypos=new Vector3(0.4f,0.18f,5);
	Vector3 _mgamespos=new Vector3(0.6f,0.18f,5);
	Vector3 _nextpos = new Vector3(0.44f, 0.075f, 1);
	Vector3 _fbpos = new Vector3(0.15f, 0.01f, 1);
	Vector3 _lvlcomtxtpos = new Vector3(0.15f, 0.4f, 1);
	Vector3 _lvltxtpos = new Vector3(0.06f, 0.835f, 1);
	Vector3 _lboardpos = new Vector3(0.01f, 0, 1);
	Vector3 _googlepos = new Vector3(0.632f, 0.04f, 1);
	Vector3 _achpos = new Vector3(0.1f, 0, 1);
	Vector3 _brshpos = new Vector3(0.2f, 0.2f, 1);
	GUITexture background;
	GUITexture brsh;
	GUITexture lboard;
	GUITexture google;
	GUITexture achiev;
	GUITexture home;
	GUITexture retry;
	GUITexture crashboard;
	GUITexture lvlcombox;
	GUITexture next;
	GUITexture mgames;
	GUITexture fb;
	GUITexture lvltext;
	public GameObject lftitle;

	int reloadlevel;
	float zval,xval,xdashval,ydashval,buttonwidth,buttonheight,pageres,minscreen;
	bool mgamesclicked;
	
	void xfun(float buttonwidth, float buttonheight){
		xval = (buttonwidth / buttonheight);
	}
	void xdashfun(float buttonwidth, float pageres, float minscreen){
		xdashval = (buttonwidth * minscreen) / pageres;
		
	}
	void ydashfun(float minscreen, float xdashval){
		
		ydashval = (minscreen / xdashval);
		
	}
	void zfun(){
		zval = (xval * ydashval);
	}
	/// <summary>
	/// Results land in fields, so order matters: ydashfun reads the xdashval just written, and zfun
	/// reads xval and ydashval. Algebraically ydashval = pageres / width and zval = pageres /
	/// height, so minscreen cancels out. Screen.width/ydashval and Screen.width/zval therefore
	/// scale an inset by Screen.width/1280 and keep its aspect ratio. Example: a 200x100 inset on a
	/// 640-wide screen gives xval 2, xdashval 75, ydashval 6.4, zval 12.8, so the new inset is
	/// 100x50.
	/// </summary>
	void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen){
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
		
	}
	// Use this for initialization
	void Start () {
		// Title and home start at 0.5 s, retry at 0.7 s and more games at 0.9 s, so they spring
		// into place one after another.
		iTween.MoveTo(lftitle, iTween.Hash("y", 3.4, "time", 1, "delay", 0.5, "islocal", true, "easeType", "spring"));
		iTween.MoveTo(retrybtn, iTween.Hash("y", -0.5, "time", 1, "delay", 0.7, "islocal", true, "easeType", "spring"));
		iTween.MoveTo(levelfailhomebtn, iTween.Hash("y", -0.5, "time", 1, "delay", 0.5, "islocal", true, "easeType", "spring"));
		iTween.MoveTo(moregamesbtn, iTween.Hash("y", -0.5, "time", 1, "delay", 0.9, "islocal", true, "easeType", "spring"));

		// Captured once here; with a value of 3, replay loads the Loading scene with the name
		// LEVEL3.
		reloadlevel = JControlledCar.currentlevel;
		background = GameObject.Find("BG").guiTexture;
		// The inset is read before the next line overwrites it, because it serves as the design
		// size for a 1280-pixel-wide screen.
		buttoncalculations( background.gameObject.guiTexture.pixelInset.width, background.gameObject.guiTexture.pixelInset.height,1280 , 480);
		background.pixelInset = new Rect(0, 0, Screen.width/ydashval, Screen.width/zval);
		brsh=GameObject.Find("completetext").guiTexture;
		brsh.pixelInset = new Rect(0, 0, Screen.width/1.75f, Screen.height/2);

		home = GameObject.Find("home").guiTexture;
		home.transform.position = _inithomepos;
		buttoncalculations( home.gameObject.guiTexture.pixelInset.width, home.gameObject.guiTexture.pixelInset.height, 1280, 480);
		home.pixelInset = new Rect(0, 0, Screen.width/ydashval, Screen.width/zval);

		retry = GameObject.Find("replay").guiTexture;
		retry.transform.position = _initretrypos;
		buttoncalculations( retry.gameObject.guiTexture.pixelInset.width,retry.gameObject.guiTexture.pixelInset.height, 1280, 480);
		retry.pixelInset = new Rect(0, 0, Screen.width/ydashval, Screen.width/zval);
		
		mgames=GameObject.Find("mgames").guiTexture;
		mgames.transform.position=_initmgpos;
		buttoncalculations(mgames.gameObject.guiTexture.pixelInset.width,mgames.gameObject.guiTexture.pixelInset.height, 1280, 480);
		mgames.pixelInset=new Rect(0,0, Screen.width/ydashval, Screen.width/zval);
		
		lvlcombox= GameObject.Find("innerbox").guiTexture;
		lvlcombox.pixelInset = new Rect(0, 0, Screen.width/1.35f, Screen.height/1.1f);
		
		crashboard = GameObject.Find("crashboard").guiTexture;
		crashboard.transform.position=_crashpos;
		crashboard.transform.localScale = _initcrashscalepos;
		buttoncalculations(crashboard.gameObject.guiTexture.pixelInset.width, crashboard.gameObject.guiTexture.pixelInset.height, 1280, 480);
		crashboard.pixelInset = new Rect(0, 0, Screen.width/ydashval, Screen.width/zval);
		

		lvltext=GameObject.Find("leveltext").guiTexture;
		// Screen.width/2 and /18 are integer divisions, so at 1280 wide this inset is 640 by 71
		// pixels.
		lvltext.pixelInset = new Rect(0,0,Screen.width/2,Screen.width/18);

		// Tweens to move and fade in the GameObjects of the textures and make them stand in their respective positions.
		iTween.FadeTo(background.gameObject, iTween.Hash("alpha", 1, "time", .5f, "delay", 0, "easetype", "easeincubic"));
		// Home, replay and more games begin after 1, 1.2 and 1.4 s and each travels for 2 s.
		iTween.MoveTo(home.gameObject, iTween.Hash("x", _homepos.x, "y", _homepos.y, "z", _homepos.z, "time", 2, "delay", 1, "easetype", "spring"));
		iTween.MoveTo(retry.gameObject, iTween.Hash("x", _retrypos.x, "y", _retrypos.y, "z", _retrypos.z, "time", 2, "delay", 1.2f, "easetype", "spring"));
		iTween.MoveTo(mgames.gameObject, iTween.Hash("x", _mgamespos.x, "y", _mgamespos.y, "z", _mgamespos.z, "time", 2, "delay", 1.4f, "easetype", "spring"));
		iTween.ScaleTo(crashboard.gameObject, iTween.Hash("x", _crashscalepos.x, "y", _crashscalepos.y, "z", _crashscalepos.z, "time", 0.5f, "delay", 0, "easetype", "easeOut"));
		StartCoroutine("levelfailteadd");
		PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
	}


	private IEnumerator levelfailteadd() {
		yield return new WaitForSeconds(1.6f);
	}
	
	// Update is called once per frame
	void Update () {

		// Mouse position is in screen pixels, the same space as GetScreenRect, so it is tested
		// directly.
		if (Input.GetMouseButtonDown(0)) {
				MovementControl(Input.mousePosition);
			}

		 	float timer = 1;
			timer -= Time.deltaTime;
			if (timer <= 0) {
			}
	
	}

	

	void OnGUI()
	{
		
	}

	void MovementControl(Vector2 position)
	{
		if (home.GetScreenRect().Contains(position)) 
			Application.LoadLevel("Menu");
		if (retry.GetScreenRect().Contains(position)) {
			Loading.levelName = "LEVEL"+reloadlevel;
			Application.LoadLevel("Loading");
		}
		if (mgames.GetScreenRect().Contains(position)) {
		}
		
	}
}
