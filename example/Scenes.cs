// The example host's scene table: for each scene the game loads, the objects its scripts look up,
// built as the editor's scene file would hold them, with the scripts attached. Behaviours start in
// the order their objects are listed here.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	static readonly Dictionary<string, Action> table = new Dictionary<string, Action>();
	static readonly List<GameObject> made = new List<GameObject>();
	static int spot;

	static Scenes ()
	{
		table["Menu"] = () => {
			camera(typeof(menu));
			guis("SettingsBtn rateUs storebtn lBoard Achivements mgames Google");
			solids("newchar newtitle newStart");
			solid("chopper", add("elephant", null, typeof(elephantmove)).transform, new Vector3(0, 0, 0));
		};
		table["settingsnew"] = () => {
			camera(typeof(settingsnew));
			guis("BG title home fb mgames gplus");
			gui("mute", null, typeof(mute));
			add("settingshome", null);
			add("moregamesbtn", null);
		};
		table["Store"] = () => {
			camera(typeof(Store));
			guis("BG completetext title home facebook innerbox lvltext leveltext lBorad google Achievements Noads trucks levels lock1 lock2 lock3");
			for (int i = 1; i <= 3; i++)
				solid("buy" + i, null, new Vector3(-4 + 4 * i, 0, 10), typeof(OnbtnClick));
			// Product ids of the example's own, naming no product or maker.
			add("IntegerInApps", null, typeof(IntegerInApps)).GetComponent<IntegerInApps>().allSkus = new string[] { "noads", "unlockalltrucks", "unlockalltrucksandlevels" };
		};
		table["levels"] = () => camera(typeof(levels));
		table["Loading"] = () => camera(typeof(Loading));
		table["levelcomplete"] = () => {
			camera(typeof(Levelcomplete));
			guis("BG levelcompleteboard nextlevel home whatsapp mgames retry fb innerbox lBorad google Achievements medalbronze medalsilver medalgold");
			adds("replaybtn continuebtn moregamesbtn titlelc homebtn lboardbtn achivementbtn sharebtn");
		};
		table["levelfail"] = () => {
			camera(typeof(levelfail));
			guis("BG completetext home replay mgames innerbox crashboard leveltext");
			adds("retrybtn levelfailhomebtn moregamesbtn lftitle");
		};
		table["Gamewin"] = () => {
			camera(typeof(gameWin));
			guis("BG completetext title nextlevel home mgames retry winboard fb innerbox leveltext lBorad Achievements 1star 2star 3star google");
		};
		table["smooth"] = () => {
			camera(typeof(smooth));
			solids("player");
		};
		table["controlspage"] = table["TruckSelection"] = () => { };
		for (int n = 1; n <= 10; n++) {
			int level = n;
			table["LEVEL" + n] = table["Level" + n] = () => levelScene(level);
		}

		Engine.Register("startBtn", blank<Texture2D>("startBtn"));
		Engine.Register("ALLSTAR4_2", blank<Font>("ALLSTAR4_2"));
		truckPrefab();
		Engine.loadScene = Load;
	}

	// A level: the pause menu first, so that it finds the play buttons before the drive controls
	// hide them, and the camera last, as it spawns the truck. Level n has 1 + n % 3 loads.
	static void levelScene (int level)
	{
		GameObject menu = gui("pausescreen", null, typeof(pausescreen));
		foreach (string name in "retry mgames home close pause_title main_title".Split(' '))
			gui(name, menu.transform).transform.localPosition = new Vector3(0, 0, 0);
		Transform buttons = add("NewPlayareabtns", null).transform;
		gui("GDrivee", buttons);
		gui("Gbrake", buttons);
		gui("steeringwheel", buttons, typeof(steerworking));
		gui("gearlever", buttons, typeof(changetexture));
		add("controls", null, typeof(multitouch));
		guis("pause helpPop timerpatch driver");
		adds("blastsound standby Light");
		add("Playerpos", null).transform.position = new Vector3(0, 0, 5);
		add("Blast Prefab", null);
		solid("Destination", null, new Vector3(0, 0, -200));
		solid("landminef", null, new Vector3(10, 0, -60));
		solid("obstacle", null, new Vector3(-10, 0, -100));
		for (int i = 1; i <= 1 + level % 3; i++)
			solid("Cube" + i, null, new Vector3(-12 + 6 * i, 1, 25), typeof(Drag2));
		camera(typeof(newsmoothfollow));
	}

	// The truck3 prefab that newsmoothfollow spawns: body, driver seat and four wheels.
	static void truckPrefab ()
	{
		GameObject truck = new GameObject("truck3");
		Engine.Register("truck3", truck);
		add("truck", truck.transform).transform.localPosition = new Vector3(0, 1, 0);
		add("Driverposition", truck.transform).transform.localPosition = new Vector3(0.5f, 2.5f, 1);
		foreach (string wheel in "FL FR BL BR".Split(' '))
			add("wheel" + wheel, truck.transform, typeof(WheelCollider)).transform.localPosition = new Vector3(wheel[1] == 'L' ? -1.2f : 1.2f, 0.5f, wheel[0] == 'F' ? 2 : -2);
		truck.AddComponent<Rigidbody>();
		fill(truck.AddComponent<JControlledCar>());
	}

	// Builds the named scene in place of the current one, as Unity's LoadLevel does.
	public static void Load (string name)
	{
		Action build;
		if (!table.TryGetValue(name, out build)) {
			Engine.Print("no scene " + name + " in the table");
			return;
		}
		Engine.NewScene(name);
		made.Clear();
		spot = 0;
		build();
		foreach (GameObject o in made)
			foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour>())
				fill(b);
	}

	// A scene object by name: an active one, else one the scene was built with.
	public static GameObject Named (string name)
	{
		return GameObject.Find(name) ?? made.Find(o => o.name == name && o);
	}

	public static IEnumerable<GameObject> Objects { get { return made; } }

	static GameObject add (string name, Transform parent, params Type[] components)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		made.Add(o);
		foreach (Type c in components)
			o.AddComponent(c);
		return o;
	}

	static void adds (string names)
	{
		foreach (string name in names.Split(' '))
			add(name, null);
	}

	static void camera (Type script)
	{
		add("Main Camera", null, typeof(Camera), script).transform.position = new Vector3(0, 8, -20);
	}

	// A GUITexture with a 128x64 inset on its own spot of a grid, then its scripts.
	static GameObject gui (string name, Transform parent, params Type[] scripts)
	{
		GameObject o = add(name, parent);
		o.transform.localPosition = new Vector3(0.03f + 0.16f * (spot % 6), 0.12f + 0.22f * (spot / 6), 0);
		spot++;
		GUITexture texture = o.AddComponent<GUITexture>();
		texture.pixelInset = new Rect(0, 0, 128, 64);
		texture.texture = blank<Texture2D>(name);
		foreach (Type s in scripts)
			o.AddComponent(s);
		return o;
	}

	static void guis (string names)
	{
		foreach (string name in names.Split(' '))
			gui(name, null);
	}

	// A 3D object with a collider.
	static GameObject solid (string name, Transform parent, Vector3 position, params Type[] scripts)
	{
		GameObject o = add(name, parent, typeof(Collider));
		o.transform.localPosition = position;
		foreach (Type s in scripts)
			o.AddComponent(s);
		return o;
	}

	static void solids (string names)
	{
		foreach (string name in names.Split(' '))
			solid(name, null, new Vector3(0, 0, 10));
	}

	// Inspector fields left empty get the scene object of the field's name, or a blank texture or font.
	static void fill (Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			if (f.GetValue(c) != null)
				continue;
			GameObject o = made.Find(m => m.name == f.Name);
			if (f.FieldType == typeof(Texture2D))
				f.SetValue(c, blank<Texture2D>(f.Name));
			else if (f.FieldType == typeof(Font))
				f.SetValue(c, blank<Font>(f.Name));
			else if (o == null)
				continue;
			else if (f.FieldType == typeof(GameObject))
				f.SetValue(c, o);
			else if (f.FieldType == typeof(Transform))
				f.SetValue(c, o.transform);
			else if (f.FieldType == typeof(GUITexture))
				f.SetValue(c, o.guiTexture);
		}
	}

	static T blank<T> (string name) where T : UnityEngine.Object, new()
	{
		T t = new T();
		t.name = name;
		return t;
	}
}
