/*
 * Lays out the pause menu's GUITexture elements in Start, sizing each from its authored pixelInset
 * against a 1280-pixel reference width, and handles taps in Update. Retry reloads the current
 * scene, close hides this menu and shows the play-area buttons, home loads "Menu", and the
 * more-games button only sets a flag. The retry, close and home paths restore timeScale 1, set
 * AudioListener.volume from mute.mute1 and clear JControlledCar.ispaused.
 */
using UnityEngine;

public class pausescreen : MonoBehaviour {
		private GUITexture menuBg;
		private GUITexture audioBtn;
		private GUITexture resetBtn;
		private GUITexture homeBtn;
		private GUITexture mGamesBtn;
		private GUITexture closeBtn;
		private GUITexture pausetitle;
		private GUITexture maintitle;
	
		private float zval;
		private float xval;
		private float xdashval;
		private float ydashval;
		private float buttonwidth;
		private float buttonheight;
		private float pageres;
		private float minscreen;
		public string levelName;
	private GameObject playareabtns;
	private bool mgamesclicked = false;

	public Color selectedOverColor;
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
	/// The chain yields ydashval = pageres / width and zval = pageres / height, so minscreen
	/// cancels out. Screen.width / ydashval and Screen.width / zval therefore scale the texture by
	/// Screen.width / pageres: a 200x100 inset on a 1920-wide screen with pageres 1280 becomes
	/// 300x150.
	/// </summary>
	private void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}
		
		void Start () {
		playareabtns = GameObject.Find("NewPlayareabtns");
			// The scene name is captured once, so retry reloads whichever scene this menu is in.
			levelName = Application.loadedLevelName;

		resetBtn = GameObject.Find("retry").guiTexture;
		buttoncalculations(resetBtn.gameObject.guiTexture.pixelInset.width, resetBtn.gameObject.guiTexture.pixelInset.height, 1280, 480); 
		// The x and y positions are also Screen.width divided by constants, so they follow screen
		// width, not height.
		resetBtn.pixelInset = new Rect((Screen.width/2.42f), (Screen.width/3.2f), 
		                               (Screen.width/ydashval), (Screen.width/zval));


			mGamesBtn = GameObject.Find("mgames").guiTexture;
		buttoncalculations(mGamesBtn.gameObject.guiTexture.pixelInset.width, mGamesBtn.gameObject.guiTexture.pixelInset.height, 1280, 480); 
			mGamesBtn.pixelInset = new Rect((Screen.width/1.68f), (Screen.width/5.1f), 
			              (Screen.width/ydashval), (Screen.width/zval));


			homeBtn = GameObject.Find("home").guiTexture;
			buttoncalculations(homeBtn.gameObject.guiTexture.pixelInset.width, homeBtn.gameObject.guiTexture.pixelInset.height, 1280, 480); 
			homeBtn.pixelInset = new Rect((Screen.width/4.52f), (Screen.width/5.1f), 
			              (Screen.width/ydashval), (Screen.width/zval));
		
		
			closeBtn = GameObject.Find("close").guiTexture;

		buttoncalculations(closeBtn.gameObject.guiTexture.pixelInset.width, closeBtn.gameObject.guiTexture.pixelInset.height, 1280, 480); 
			closeBtn.pixelInset = new Rect((Screen.width/1.34f), (Screen.width/2.25f), 
			                               (Screen.width/ydashval), (Screen.width/zval));
		
			pausetitle = GameObject.Find("pause_title").guiTexture;
		buttoncalculations(pausetitle.gameObject.guiTexture.pixelInset.width, pausetitle.gameObject.guiTexture.pixelInset.height, 1280, 480); 
		pausetitle.pixelInset = new Rect((Screen.width/2.6f), (Screen.width/2.21f), 
		                                 (Screen.width/ydashval), (Screen.width/zval));


			maintitle = GameObject.Find("main_title").guiTexture;
		buttoncalculations(maintitle.gameObject.guiTexture.pixelInset.width, maintitle.gameObject.guiTexture.pixelInset.height, 1280, 480); 
		maintitle.pixelInset = new Rect((Screen.width/3.7f), (Screen.width/4.0f), 
		                                (Screen.width/ydashval), (Screen.width/zval));
		
	
	}

		void Update () {
			if(Input.GetMouseButtonDown(0)) {
				MovementControl(Input.mousePosition);
			}
	
		}
	
 		void MovementControl(Vector2 position) {
			// Each button is tested independently, so a tap inside overlapping rectangles runs
			// every matching branch in this order.
			if(resetBtn.GetScreenRect().Contains(position)) {
			Application.LoadLevel(levelName);
			Time.timeScale = 1.0f;
			// Volume returns to 1 unless the shared mute flag is set, in which case it is forced
			// to 0.
			if(mute.mute1 == false) {
				AudioListener.volume = 1;
			}
			else
			{
				AudioListener.volume = 0;
			}
			JControlledCar.ispaused = false;
		}
		if(closeBtn.GetScreenRect().Contains(position)) {
			JControlledCar.gamepause = false;
			Time.timeScale = 1.0f;
			// Deactivating this GameObject stops its Update, so no further taps reach this menu
			// until it is shown again.
			gameObject.SetActive(false);
			playareabtns.gameObject.SetActive(true);
			print("play btns===================");
			if(mute.mute1 == false) {
				AudioListener.volume = 1;
			}
			else
			{
				AudioListener.volume = 0;
			}
			JControlledCar.ispaused = false;
		}

		if(mGamesBtn.GetScreenRect().Contains(position)) {
			JControlledCar.gamepause = false;
			//Advertising banner clicked
			mgamesclicked = true;
		}
			if(homeBtn.GetScreenRect().Contains(position)) {
				Time.timeScale = 1.0f;
				Application.LoadLevel("Menu");
			if(mute.mute1 == false) {
				AudioListener.volume = 1;
			}
			else
			{
				AudioListener.volume = 0;
			}
			JControlledCar.ispaused = false;
			}
			
		}
}
