/*
 * Builds the settings screen. Start sizes each GUITexture through a width-ratio chain, places it
 * at an off-screen start position and animates it into place with iTween. Update sends taps to the
 * home, facebook and more-games checks. Two assigned objects also spring to a local y of -0.91.
 */
using UnityEngine;

public class settingsnew : MonoBehaviour {
	private GUITexture background;
	private GUITexture home;
	private GUITexture facebook;
	private GUITexture mute;
	private GUITexture title;
	private GUITexture mgames;
	private GUITexture gplus;
	
	private float zval;
	private float xval;
	private float xdashval;
	private float ydashval;
	private float buttonwidth;
	private float buttonheight;
	private float pageres;
	private float minscreen;
	private bool mgamesclicked = false;
	
	private void xfun(float buttonwidth, float buttonheight)
	{
		xval = buttonwidth/buttonheight;
	}
	
	private void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval = buttonwidth * minscreen/pageres;
	}
	
	private void ydashfun(float minscreen, float xdashval)
	{
		ydashval = minscreen/xdashval;
	}
	
	private void zfun()
	{
		zval = xval * ydashval;
	}
	
	/// <summary>
	/// ydashval becomes pageres / width and zval becomes pageres / height, so each texture is drawn
	/// at its authored size times Screen.width / pageres; minscreen does not affect the result.
	/// </summary>
	private void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}
	public GameObject settingshome;
	public GameObject moregamesbtn;
	void Start () {
		iTween.MoveTo(settingshome, iTween.Hash("y", -0.91, "time", 1, "delay", .5, "islocal", true, "easeType", "spring"));
		iTween.MoveTo(moregamesbtn, iTween.Hash("y", -0.91, "time", 1, "delay", .7, "islocal", true, "easeType", "spring"));
		
		
		background = GameObject.Find("BG").guiTexture;
		buttoncalculations(background.gameObject.guiTexture.pixelInset.width, background.gameObject.guiTexture.pixelInset.height, 
		                   1280, 480);
		background.pixelInset = new Rect(0, 0,
		                                 Screen.width/ydashval, Screen.width/zval);

		title = GameObject.Find("title").guiTexture;
		// GUITexture positions are viewport coordinates with 0..1 on screen, so x -1.5 starts the
		// title off the left edge. It then slides to _titlePos over one second while scaling.
		title.transform.position = _inittitlePos;
		buttoncalculations(title.gameObject.guiTexture.pixelInset.width, title.gameObject.guiTexture.pixelInset.height, 
		                   1280, 480);
		title.pixelInset = new Rect(0, 0,
		                            Screen.width/ydashval, Screen.width/zval);
		
			mute = GameObject.Find("mute").guiTexture;
			mute.transform.position = _initmutepos;
			// Mute uses 1180, home 1300 and mgames 780 as the reference instead of 1280. On a
			// 1280-wide screen, mute is drawn about 8% larger and mgames about 64% larger than
			// authored.
			buttoncalculations(mute.gameObject.guiTexture.pixelInset.width, mute.gameObject.guiTexture.pixelInset.height, 
			                   1180, 1000);
			mute.pixelInset = new Rect(0, 0,
			                           Screen.width/ydashval, Screen.width/zval);

			home = GameObject.Find("home").guiTexture;
		home.transform.position = _inithomepos;
		buttoncalculations(home.gameObject.guiTexture.pixelInset.width, home.gameObject.guiTexture.pixelInset.height, 
		                   1300, 480);
		home.pixelInset = new Rect(0, 0,
		                           Screen.width/ydashval, Screen.width/zval);
		
			facebook = GameObject.Find("fb").guiTexture;
		facebook.transform.position = _initfbpos;
		buttoncalculations(facebook.gameObject.guiTexture.pixelInset.width, facebook.gameObject.guiTexture.pixelInset.height, 
		                   1280, 480); 
		facebook.pixelInset = new Rect(0, 0,
		                               Screen.width/ydashval, Screen.width/zval);

			mgames = GameObject.Find("mgames").guiTexture;
		mgames.transform.position = _initmgpos;

		buttoncalculations(mgames.gameObject.guiTexture.pixelInset.width, mgames.gameObject.guiTexture.pixelInset.height, 
		                   780, 1280); 
		mgames.pixelInset = new Rect(0, 0,
		                             Screen.width/ydashval, Screen.width/zval);
		
		gplus = GameObject.Find("gplus").guiTexture;
			gplus.transform.position = _initgpluspos;
		// gplus skips the ratio chain and takes a fixed fraction of screen width using integer
		// division: on a 1920-wide screen that is 147 by 137 pixels.
		gplus.pixelInset = new Rect(0, 0, 
		                            (Screen.width/13), (Screen.width/14));
		
		iTween.ScaleTo(title.gameObject, iTween.Hash("x", 0.1, "y", 0.1, "time", 1, "delay", 0, "easetype","easeOutElastic"));
		iTween.MoveTo(title.gameObject, iTween.Hash("x", _titlePos.x, "y", _titlePos.y, "time", 1, "delay", 0));

		// Button moves start after about one second, once the title has arrived. Durations range
		// from 0.5 to 1.5 s, so the buttons land at staggered times.
		iTween.MoveTo(home.gameObject, iTween.Hash("x", _homepos.x, "y", _homepos.y, "z",_homepos.z,"time", 0.5, "delay", 1,"easetype", "easeOutQuint"));
		iTween.MoveTo(facebook.gameObject, iTween.Hash("x", _fbpos.x, "y", _fbpos.y, "z",_fbpos.z, "time", 0.75, "delay", 1,"easetype","easeOutQuint"));
		iTween.MoveTo(mgames.gameObject, iTween.Hash("x",_mgamespos.x , "y", _mgamespos.y, "z", _mgamespos.z, "time", 1, "delay", 1,"easetype","easeOutQuint"));
		iTween.MoveTo(mute.gameObject, iTween.Hash("x",_mutepos.x, "y", _mutepos.y, "z", _mutepos.z, "time", 1.5, "delay", 0.9,"easetype","easeOutQuint"));
		iTween.MoveTo(gplus.gameObject, iTween.Hash("x",_gpluspos.x , "y", _gpluspos.y, "z", _gpluspos.z,"time", 1, "delay", 1));
	}
	
	/// <summary>
	/// These are the final viewport targets. z only orders overlapping GUITextures and matches each
	/// start position, so only x and y animate.
	/// </summary>
	private Vector3 _titlePos = new Vector3(0.18f, 0.18f, 1.0f);
	private Vector3 _homepos = new Vector3(0.25f, -0.36f, 2.0f);
	private Vector3 _gpluspos = new Vector3(0.06f, 0.3f, 1.0f);
	private Vector3 _mgamespos = new Vector3(0.628f,-0.36f, 2.0f);
	private Vector3 _mutepos = new Vector3(0.4f, 0.03f, 2.0f);
	private Vector3 _fbpos = new Vector3(0.06f, 0.6f, 1.0f);
	
	/// <summary>
	/// Start positions: y -2 lies below the screen, and x -1 or -1.5 lies left of it.
	/// </summary>
	private Vector3 _inithomepos = new Vector3(0.25f, -2.0f, 2.0f);
	private Vector3 _initfbpos = new Vector3(-1.0f, 0.6f, 1.0f);
	private Vector3 _initgpluspos = new Vector3(-1.0f, 0.3f, 1.0f);
	private Vector3 _initmgpos = new Vector3(0.628f,-2f, 2.0f);
	private Vector3 _initmutepos = new Vector3(0.42f, -2.0f, 2.0f);
	private Vector3 _inittitlePos = new Vector3(-1.5f, 0.18f, 1.0f);
	
	void fbShareSuccess() {
		Debug.Log("Shared Successfully");
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0)) {
			MovementControl(Input.mousePosition);
		}
		
	}
	
	void MovementControl(Vector2 position) {
		// Loading "Menu" replaces this scene, but the later checks still run for the same tap
		// within this call.
		if(home.GetScreenRect().Contains(position)) {
			Application.LoadLevel("Menu");
		}
		
		
		if(mgames.GetScreenRect().Contains(position) && mgamesclicked == false) {
		}

		if(facebook.GetScreenRect().Contains(position)) {
			print("Can Share now");
		}
		
	}
}
