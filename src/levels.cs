using UnityEngine;
using System.IO.IsolatedStorage;

/// <summary>
/// Level picker. Level 1 always loads; each other level is gated on levelsunlocked.
/// </summary>
public class levels:MonoBehaviour {
	
	
	/// <summary>
	/// The unlocked count that the result screens save, read when the picker starts.
	/// </summary>
	int levelsunlocked;
	// Use this for initialization

	void Start () {
		levelsunlocked = PlayerPrefs.GetInt(gameEnum.LevelsUnlocked);
		
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{
		// A 3x3 grid with columns at 1/6, 1/3 and 1/2 of the width and rows at 1/8, 1/3.5 and
		// 1/2.25 of the height. Level 10 sits alone below it. Integer division truncates, for
		// example 1280/6 = 213.
		Rect button1 = new Rect(Screen.width / 6,	Screen.height /	8, Screen.width/8, Screen.height/8);
		Rect button2 = new Rect((Screen.width / 3),	Screen.height / 8, Screen.width/8, Screen.height/8);
		Rect button3 = new Rect((Screen.width / 2) ,Screen.height / 8, Screen.width/8, Screen.height/8);
		Rect button4 = new Rect((Screen.width / 6), Screen.height / 3.5f, Screen.width/8, Screen.height/8);
		Rect button5 = new Rect(Screen.width / 3, Screen.height / 3.5f, Screen.width/8, Screen.height/8);
		Rect button6 = new Rect(Screen.width / 2, Screen.height / 3.5f, Screen.width/8, Screen.height/8);
		Rect button7 = new Rect(Screen.width / 6, Screen.height / 2.25f, Screen.width/8, Screen.height/8);
		Rect button8 = new Rect(Screen.width / 3, Screen.height / 2.25f, Screen.width/8, Screen.height/8);
		Rect button9 = new Rect(Screen.width / 2, Screen.height / 2.25f, Screen.width/8, Screen.height/8);
		Rect button10 = new Rect(Screen.width / 3, Screen.height / 1.6f, Screen.width/8, Screen.height/8);
		
		
		// OnGUI runs several times per frame, but GUI.Button returns true only on the event that
		// completes the click.
		if (GUI.Button(button1, "LEVEL 1"))
		{
			Application.LoadLevel("LEVEL1");
		}
		
		if (GUI.Button(button2, "LEVEL 2"))
		{
			// For integers this is the same as levelsunlocked >= 2. A value of 4 opens levels
			// 1 to 4.
			if(levelsunlocked >1||levelsunlocked ==2)
			Application.LoadLevel("LEVEL2");
		}
		if (GUI.Button(button3, "LEVEL 3"))
		{
			if(levelsunlocked >2||levelsunlocked ==3)
			Application.LoadLevel("LEVEL3");

		}
		if (GUI.Button(button4, "LEVEL 4"))
		{
			if(levelsunlocked >3||levelsunlocked ==4)
			Application.LoadLevel("LEVEL4");
			
		}
		if (GUI.Button(button5, "LEVEL 5"))
		{
			if(levelsunlocked >4||levelsunlocked ==5)
			Application.LoadLevel("LEVEL5");
		}
		if (GUI.Button(button6, "LEVEL 6"))
		{
			if(levelsunlocked >5||levelsunlocked ==6)
			Application.LoadLevel("LEVEL6");
		}
		if (GUI.Button(button7, "LEVEL 7"))
		{
			if(levelsunlocked >6||levelsunlocked ==7)
			Application.LoadLevel("LEVEL7");
			
		}
		if (GUI.Button(button8, "LEVEL 8"))
		{
			if(levelsunlocked >7||levelsunlocked ==8)
			Application.LoadLevel("LEVEL8");
		}
		if (GUI.Button(button9, "LEVEL 9"))
		{
			if(levelsunlocked >8||levelsunlocked ==9)
			Application.LoadLevel("LEVEL9");
		}
		if (GUI.Button(button10, "LEVEL 10"))
		{
			if(levelsunlocked >9||levelsunlocked ==10)
			Application.LoadLevel("LEVEL10");
		}
	}
	
	
}
