/*
 * Runs the in-app store screen. On start it initializes Google Play billing, subscribes to its
 * purchase and inventory events and queries the three product SKUs; it also sizes the screen's
 * GUITextures and animates them into place. A tap on a product button starts a purchase only while
 * that product's lock texture is active and no purchase is pending. The purchase and inventory
 * callbacks write ownership flags into PlayerPrefs, and checkLocks reads them back to hide the
 * lock of each owned product. The onTimeclick flag is shared between the tap handler and the
 * callbacks, and OnDisable removes the four event subscriptions that Start adds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Store : MonoBehaviour
{
	private void Start()
	{
		this.checkLocks();
		string text = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";
		// Billing is initialized before any purchase or inventory call is made in this class.
		GoogleIAB.init(text);
		// The handlers are attached before queryInventory runs, so its result can reach this
		// instance.
		GoogleIABManager.purchaseSucceededEvent += this.purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += this.purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += this.queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += this.queryInventoryFailedEvent;
		// A false value means no purchase flow is pending, so the product buttons accept taps.
		this.onTimeclick = false;
		string[] skus = new string[]
		{
			"com.norvatec.wartrucksimulator.noads",
			"com.norvatec.wartrucksimulator.unlockalltrucks",
			"com.norvatec.wartrucksimulator.unlockalltrucksandlevels"
		};
		// The answer comes back asynchronously through queryInventorySucceededEvent or
		// queryInventoryFailedEvent.
		GoogleIAB.queryInventory(skus);
		this.background = GameObject.Find("BG").guiTexture;
		// Each inset is sized in screen pixels from the current screen size. Most divisors are
		// int, so they truncate: on a 1280-pixel-wide screen, home below gets 1280/12 = 106 by
		// 1280/14 = 91.
		this.background.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
		this.brsh = GameObject.Find("completetext").guiTexture;
		this.brsh.pixelInset = new Rect(0f, 0f, Screen.width / 1.75f, Screen.height / 2);
		this.title = GameObject.Find("title").guiTexture;
		this.title.pixelInset = new Rect(0f, 0f, Screen.width / 4, Screen.height / 10);
		this.home = GameObject.Find("home").guiTexture;
		this.home.pixelInset = new Rect(0f, 0f, Screen.width / 12, Screen.width / 14);
		this.fb = GameObject.Find("facebook").guiTexture;
		this.fb.pixelInset = new Rect(0f, 0f, Screen.width / 5, Screen.height / 8);
		this.lvlcombox = GameObject.Find("innerbox").guiTexture;
		this.lvlcombox.pixelInset = new Rect(0f, 0f, Screen.width / 1.35f, Screen.height / 1.1f);
		this.lvlcomtext = GameObject.Find("lvltext").guiTexture;
		this.lvlcomtext.pixelInset = new Rect(0f, 0f, Screen.width / 6, Screen.width / 15);
		this.lvltext = GameObject.Find("leveltext").guiTexture;
		this.lvltext.pixelInset = new Rect(0f, 0f, Screen.width / 2.9f, Screen.height / 5.5f);
		this.lboard = GameObject.Find("lBorad").guiTexture;
		this.lboard.pixelInset = new Rect(0f, 0f, Screen.width / 13, Screen.width / 7.5f);
		this.google = GameObject.Find("google").guiTexture;
		this.google.pixelInset = new Rect(0f, 0f, Screen.width / 5, Screen.width / 12);
		this.achiev = GameObject.Find("Achievements").guiTexture;
		this.achiev.pixelInset = new Rect(0f, 0f, Screen.width / 13, Screen.width / 7.5f);
		this.noads = GameObject.Find("Noads").guiTexture;
		this.noads.pixelInset = new Rect(0f, 0f, Screen.width / 4, Screen.width / 3);
		this.trucks = GameObject.Find("trucks").guiTexture;
		this.trucks.pixelInset = new Rect(0f, 0f, Screen.width / 4, Screen.width / 3);
		this.levels = GameObject.Find("levels").guiTexture;
		this.levels.pixelInset = new Rect(0f, 0f, Screen.width / 4f, Screen.width / 3);
		this.lockTex1 = GameObject.Find("lock1").guiTexture;
		this.lockTex1.pixelInset = new Rect(0f, 0f, Screen.width / 8, Screen.width / 20);
		this.lockTex2 = GameObject.Find("lock2").guiTexture;
		this.lockTex2.pixelInset = new Rect(0f, 0f, Screen.width / 8, Screen.width / 20);
		this.lockTex3 = GameObject.Find("lock3").guiTexture;
		this.lockTex3.pixelInset = new Rect(0f, 0f, Screen.width / 8, Screen.width / 20);
		// The background fades in over 0.5 s with no delay, while the title fades, scales and
		// drops in over 1 s.
		iTween.FadeTo(this.background.gameObject, iTween.Hash(new object[]
		{
			"alpha",
			1,
			"time",
			0.5,
			"delay",
			0,
			"easetype",
			"easeincubic"
		}));
		iTween.FadeTo(this.title.gameObject, iTween.Hash(new object[]
		{
			"alpha",
			1,
			"time",
			1,
			"delay",
			0.2,
			"easetype",
			"easeincubic"
		}));
		iTween.ScaleTo(this.title.gameObject, iTween.Hash(new object[]
		{
			"x",
			0.1,
			"y",
			0.1,
			"time",
			1,
			"delay",
			0,
			"easetype",
			"easeOutElastic"
		}));
		// Only the y component of each target vector is passed, so iTween moves the element
		// vertically and leaves x where it is.
		iTween.MoveTo(this.title.gameObject, iTween.Hash(new object[]
		{
			"y",
			this._titlePos.y,
			"time",
			1,
			"delay",
			0,
			"easetype",
			"easeOutElastic"
		}));
		// This group waits 1 s for the title intro and then slides in over 0.5 s.
		iTween.MoveTo(this.lvlcombox.gameObject, iTween.Hash(new object[]
		{
			"y",
			this._lvlconboxpos.y,
			"time",
			0.5,
			"delay",
			1,
			"easetype",
			"easeOutQuint"
		}));
		iTween.MoveTo(this.home.gameObject, iTween.Hash(new object[]
		{
			"y",
			this._homepos.y,
			"time",
			0.5,
			"delay",
			1,
			"easetype",
			"easeOutQuint"
		}));
		iTween.MoveTo(this.fb.gameObject, iTween.Hash(new object[]
		{
			"y",
			this._fbpos.y,
			"time",
			0.5,
			"delay",
			1,
			"easetype",
			"easeOutQuint"
		}));
		iTween.MoveTo(this.lvlcomtext.gameObject, iTween.Hash(new object[]
		{
			"y",
			this._lvlcomtxtpos.y,
			"time",
			0.5,
			"delay",
			1,
			"easetype",
			"easeOutQuint"
		}));
		iTween.MoveTo(this.lvltext.gameObject, iTween.Hash(new object[]
		{
			"y",
			this._lvltxtpos.y,
			"time",
			0.5,
			"delay",
			1,
			"easetype",
			"easeOutQuint"
		}));
		iTween.MoveTo(this.lboard.gameObject, iTween.Hash(new object[]
		{
			"y",
			this._lboardpos.y,
			"time",
			0.5,
			"delay",
			1,
			"easetype",
			"easeOutQuint"
		}));
		iTween.MoveTo(this.google.gameObject, iTween.Hash(new object[]
		{
			"y",
			this._googlepos.y,
			"time",
			0.5,
			"delay",
			1,
			"easetype",
			"easeOutQuint"
		}));
		iTween.MoveTo(this.achiev.gameObject, iTween.Hash(new object[]
		{
			"y",
			this._achpos.y,
			"time",
			0.5,
			"delay",
			1,
			"easetype",
			"easeOutQuint"
		}));
		iTween.MoveTo(this.brsh.gameObject, iTween.Hash(new object[]
		{
			"y",
			this._brshpos.y,
			"time",
			0.5,
			"delay",
			1,
			"easetype",
			"easeOutQuint"
		}));
		// The product buttons and their locks take 0.75 s, so they settle after the 0.5 s group
		// that starts at the same time.
		iTween.MoveTo(this.noads.gameObject, iTween.Hash(new object[]
		{
			"y",
			this._noadspos.y,
			"time",
			0.75,
			"delay",
			1,
			"easetype",
			"easeOutQuint"
		}));
		iTween.MoveTo(this.trucks.gameObject, iTween.Hash(new object[]
		{
			"y",
			this._truckspos.y,
			"time",
			0.75,
			"delay",
			1,
			"easetype",
			"easeOutQuint"
		}));
		iTween.MoveTo(this.levels.gameObject, iTween.Hash(new object[]
		{
			"y",
			this._levelspos.y,
			"time",
			0.75,
			"delay",
			1,
			"easetype",
			"easeOutQuint"
		}));
		iTween.MoveTo(this.lockTex1.gameObject, iTween.Hash(new object[]
		{
			"y",
			this._lock1pos.y,
			"time",
			0.75,
			"delay",
			1,
			"easetype",
			"easeOutQuint"
		}));
		iTween.MoveTo(this.lockTex2.gameObject, iTween.Hash(new object[]
		{
			"y",
			this._lock2pos.y,
			"time",
			0.75,
			"delay",
			1,
			"easetype",
			"easeOutQuint"
		}));
		iTween.MoveTo(this.lockTex3.gameObject, iTween.Hash(new object[]
		{
			"y",
			this._lock3pos.y,
			"time",
			0.75,
			"delay",
			1,
			"easetype",
			"easeOutQuint"
		}));
	}

	private void Update()
	{
		// Only the frame in which the primary button goes down is handled. The Vector3 mouse
		// position converts to a Vector2 in screen pixels, and z is dropped.
		if (Input.GetMouseButtonDown(0))
		{
			this.MovementControl(Input.mousePosition);
		}
	}

	private void OnDisable()
	{
		// These static events hold delegates to this instance, so removing them stops callbacks
		// from reaching a disabled or destroyed component.
		GoogleIABManager.queryInventorySucceededEvent -= this.queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= this.queryInventoryFailedEvent;
		GoogleIABManager.purchaseSucceededEvent -= this.purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= this.purchaseFailedEvent;
	}

	/// <summary>
	/// Hit-tests the press against each button's screen rectangle. The three purchase checks are
	/// separate ifs, but the first one that fires sets onTimeclick, so the later ones skip it and
	/// one tap starts at most one purchase.
	/// </summary>
	private void MovementControl(Vector2 position)
	{
		if (this.home.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("controlspage");
		}
		// An active lock texture marks a product that is not yet owned, so owned products cannot
		// be bought again from here.
		if (this.noads.GetScreenRect().Contains(position) && !this.onTimeclick && this.lockTex1.gameObject.activeInHierarchy)
		{
			GoogleIAB.purchaseProduct("com.norvatec.wartrucksimulator.noads", "payload that gets stored and returned");
			this.onTimeclick = true;
		}
		if (this.trucks.GetScreenRect().Contains(position) && !this.onTimeclick && this.lockTex2.gameObject.activeInHierarchy)
		{
			GoogleIAB.purchaseProduct("com.norvatec.wartrucksimulator.unlockalltrucks", "payload that gets stored and returned");
			this.onTimeclick = true;
		}
		if (this.levels.GetScreenRect().Contains(position) && !this.onTimeclick && this.lockTex3.gameObject.activeInHierarchy)
		{
			GoogleIAB.purchaseProduct("com.norvatec.wartrucksimulator.unlockalltrucksandlevels", "payload that gets stored and returned");
			this.onTimeclick = true;
		}
	}

	/// <summary>
	/// Derives which locks to hide from PlayerPrefs alone, so it can be re-run after any change to
	/// the flags. PlayerPrefs returns an empty string or 0 for a missing key, so a key that was
	/// never written counts as locked. The lock field tests keep a null texture from being
	/// dereferenced.
	/// </summary>
	private void checkLocks()
	{
		if (PlayerPrefs.GetString("NoAds") == "true" && this.lockTex1)
		{
			this.lockTex1.gameObject.SetActive(false);
		}
		// The trucks lock hides only when all four truck flags read "true". Three out of four
		// keeps it shown.
		if (PlayerPrefs.GetString(gameEnum.Truck2UnLocked) == "true" && PlayerPrefs.GetString(gameEnum.Truck3UnLocked) == "true" && PlayerPrefs.GetString(gameEnum.Truck4UnLocked) == "true" && PlayerPrefs.GetString(gameEnum.Truck5UnLocked) == "true" && this.lockTex2)
		{
			this.lockTex2.gameObject.SetActive(false);
		}
		// The levels lock needs at least 15 unlocked levels and all four truck flags. A stored 14
		// keeps it shown, while 15, the value the purchase handlers write, hides it.
		if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 15 && this.lockTex3 && this.lockTex3.gameObject.activeInHierarchy && PlayerPrefs.GetString(gameEnum.Truck2UnLocked) == "true" && PlayerPrefs.GetString(gameEnum.Truck3UnLocked) == "true" && PlayerPrefs.GetString(gameEnum.Truck4UnLocked) == "true" && PlayerPrefs.GetString(gameEnum.Truck5UnLocked) == "true")
		{
			this.lockTex3.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Clears the pending flag first, so a new purchase can start whatever product arrives. The
	/// product id decides which PlayerPrefs flags are written and which lock hides at once.
	/// </summary>
	private void purchaseSucceededEvent(GooglePurchase purchase)
	{
		this.onTimeclick = false;
		if (purchase.productId == "com.norvatec.wartrucksimulator.noads")
		{
			PlayerPrefs.SetString("NoAds", "true");
			this.lockTex1.gameObject.SetActive(false);
		}
		if (purchase.productId == "com.norvatec.wartrucksimulator.unlockalltrucks")
		{
			PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck3UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck4UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck5UnLocked, "true");
			this.lockTex2.gameObject.SetActive(false);
		}
		if (purchase.productId == "com.norvatec.wartrucksimulator.unlockalltrucksandlevels")
		{
			// The combined product writes the level count and all four truck flags, which are the
			// same values checkLocks tests for the levels lock.
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 15);
			PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck3UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck4UnLocked, "true");
			PlayerPrefs.SetString(gameEnum.Truck5UnLocked, "true");
			this.lockTex3.gameObject.SetActive(false);
		}
		// Re-evaluates every lock from the updated PlayerPrefs, so locks whose conditions are now
		// met also hide.
		this.checkLocks();
	}

	/// <summary>
	/// Clears the pending flag so the buttons work again. The error and response code are not used.
	/// </summary>
	private void purchaseFailedEvent(string error, int response)
	{
		this.onTimeclick = false;
		string[] skus = new string[]
		{
			"com.norvatec.wartrucksimulator.noads",
			"com.norvatec.wartrucksimulator.unlockalltrucks",
			"com.norvatec.wartrucksimulator.unlockalltrucksandlevels"
		};
		// Re-queries inventory, so any of these products the store reports as owned is written
		// back through queryInventorySucceededEvent.
		GoogleIAB.queryInventory(skus);
	}

	private void queryInventoryFailedEvent(string error)
	{
	}

	/// <summary>
	/// Restores ownership from the store's purchase list. Flags are only ever set to "true" or 15
	/// here, never cleared, so a product missing from the list leaves the stored values unchanged.
	/// </summary>
	private void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
		Prime31.Utils.logObject(purchases);
		Prime31.Utils.logObject(skus);
		// Each product id is matched on its own, so a list that holds both truck products simply
		// writes the same truck flags twice.
		foreach (GooglePurchase googlePurchase in purchases)
		{
			if (googlePurchase.productId == "com.norvatec.wartrucksimulator.noads")
			{
				PlayerPrefs.SetString("NoAds", "true");
			}
			if (googlePurchase.productId == "com.norvatec.wartrucksimulator.unlockalltrucks")
			{
				PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "true");
				PlayerPrefs.SetString(gameEnum.Truck3UnLocked, "true");
				PlayerPrefs.SetString(gameEnum.Truck4UnLocked, "true");
				PlayerPrefs.SetString(gameEnum.Truck5UnLocked, "true");
			}
			if (googlePurchase.productId == "com.norvatec.wartrucksimulator.unlockalltrucksandlevels")
			{
				PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 15);
				PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "true");
				PlayerPrefs.SetString(gameEnum.Truck3UnLocked, "true");
				PlayerPrefs.SetString(gameEnum.Truck4UnLocked, "true");
				PlayerPrefs.SetString(gameEnum.Truck5UnLocked, "true");
			}
		}
		// The locks are updated only after every purchase in the list has been written.
		this.checkLocks();
	}

	private GUITexture background;

	private GUITexture brsh;

	private GUITexture lboard;

	private GUITexture google;

	private GUITexture achiev;

	private GUITexture home;

	private GUITexture lvlcomtext;

	private GUITexture lvlcombox;

	private GUITexture next;

	private GUITexture title;

	private GUITexture fb;

	private GUITexture lvltext;

	private GUITexture noads;

	private GUITexture trucks;

	private GUITexture levels;

	/// <summary>
	/// Active means not yet owned. The tap handler reads this state, and checkLocks and
	/// purchaseSucceededEvent deactivate the textures.
	/// </summary>
	private GUITexture lockTex1;

	private GUITexture lockTex2;

	private GUITexture lockTex3;

	private int nextlevel;

	/// <summary>
	/// True from a purchase request until purchaseSucceededEvent or purchaseFailedEvent runs. While
	/// it is set, every product button ignores taps.
	/// </summary>
	private bool onTimeclick;

	private bool mgamesclicked;

	/// <summary>
	/// Target positions for the intro tweens. Start uses only their y values.
	/// </summary>
	private Vector3 _titlePos = new Vector3(0.12f, 0.79f, 1f);

	private Vector3 _lvlconboxpos = new Vector3(0.01f, 0.079f, 1f);

	private Vector3 _homepos = new Vector3(0.3f, 0.8f, 1f);

	private Vector3 _nextpos = new Vector3(0.44f, 0.075f, 1f);

	private Vector3 _fbpos = new Vector3(0.15f, 0.06f, 1f);

	private Vector3 _lvlcomtxtpos = new Vector3(0.15f, 0.8f, 1f);

	private Vector3 _lvltxtpos = new Vector3(0.06f, 0.75f, 1f);

	private Vector3 _lboardpos = new Vector3(0.01f, 0f, 1f);

	private Vector3 _googlepos = new Vector3(0.632f, 0.09f, 1f);

	private Vector3 _achpos = new Vector3(0.1f, 0f, 1f);

	private Vector3 _brshpos = new Vector3(0.2f, 0.2f, 1f);

	private Vector3 _noadspos = new Vector3(0.23f, 0.2f, 1f);

	private Vector3 _truckspos = new Vector3(0.23f, 0.2f, 1f);

	private Vector3 _levelspos = new Vector3(0.23f, 0.2f, 1f);

	private Vector3 _lock1pos = new Vector3(0.23f, 0.2f, 1f);

	private Vector3 _lock2pos = new Vector3(0.23f, 0.2f, 1f);

	private Vector3 _lock3pos = new Vector3(0.23f, 0.2f, 1f);
}
