// The start: plays the engine's part and no more. It builds each screen's objects under the names that the
// scripts look up, adds the real scripts, sets their public fields as a scene would, runs frames, hands
// taps on and prints what the game then shows. The tests build their scenes through the same methods.
using System.Linq;
using UnityEngine;

public static class Program {
	static void Main () {
		Debug.Log ("== Bike shop");
		// As the saved game left them.
		MotoState.dola = 1234;
		MotoState.gold = 5678;
		// BikeShop only builds objects; StartScene sends Awake and Start, and one frame runs the
		// first Update before any tap.
		ShopControl shop = BikeShop ();
		StartScene ();
		Frames (1);
		Tap (shop, "bt_nextxe");
		// 30 frames at 0.02 s give the new bike 0.6 s to slide in.
		Frames (30);
		Debug.Log ("Bike " + MotoState.state_moto + " at x " + shop.moto2.transform.position.x + ", costs " + Text ("Giatien") + " dollars or " + Text ("Giavang") + " gold; the player has " + Text ("Sotien") + " dollars and " + Text ("Sovang") + " gold");
		// Bike 2 costs 10000 gold against the player's 5678, so this opens the top-up screen
		// instead.
		Tap (shop, "Muavang");
		Debug.Log ("Top-up screen shown: " + GameObject.Find ("Bt_naptien").GetComponent<BuyIAB> ().khungNaptien.activeSelf);
		// Both ad stubs report a finished video at once, so the reward is credited during the tap.
		Tap (shop, "FreeCoin");
		// The dollars now cover bike 2's price of 1000, so this buy goes through.
		Tap (shop, "Muatien");
		Frames (1);
		Debug.Log ("Bike 2: " + Text ("Giatien") + "; the player has " + Text ("Sotien") + " dollars and " + Text ("Sovang") + " gold");
		Tap (shop, "bt_nextxe");
		// Bike 3 is not bought, so going only shows the toast.
		Tap (shop, "Bt_go");
		Tap (shop, "bt_backxe");
		// Back on bike 2, now bought, going saves the progress and loads Shop, which clears the
		// scene.
		Tap (shop, "Bt_go");

		Debug.Log ("== Weapon shop");
		ShopShowItem items = WeaponShop ();
		StartScene ();
		for (int tab = 0; tab < 3; tab++) {
			items.GetComponent<dfTabstrip> ().SelectedIndex = tab;
			// 25 frames at 1.2 degrees each turn the axe 30 degrees on tab 0; it keeps that angle
			// while other tabs hide it.
			Frames (25);
			Debug.Log ("Tab " + tab + " shows: " + Active (items.axe, items.gay, items.kiem, items.bua, items.sung1, items.sung2, items.sung3, items.sung4, items.set) + "; the axe has turned " + items.axe.transform.rotation.eulerAngles.z + " degrees");
		}

		Debug.Log ("== Game");
		// Loading clears the shops' objects, so their scripts get no more frames and Find can't
		// return their labels.
		Application.LoadLevel ("Game");
		MotoState.soluongkhien = 1;
		// By the weapon test's mapping, melee weapon 3 and gun 2 show bua and sung2.
		MotoState.state_coldWeapon = 3;
		MotoState.state_hotWeapon = 2;
		Game ();
		StartScene ();
		Frames (1);
		Vukhi weapons = GameObject.Find ("Motorcycle").GetComponent<Vukhi> ();
		Debug.Log ("Weapons shown: " + Active (weapons.gay, weapons.ruu, weapons.bua, weapons.kiem, weapons.sung1, weapons.sung2, weapons.sung3, weapons.sung4));
		GameObject button = GameObject.Find ("ImageShield");
		BikeControler bike = GameObject.Find ("Motorcycle").GetComponent<BikeControler> ();
		dfSprite notice = GameObject.Find ("KhungThongbao").GetComponent<dfSprite> ();
		Tap (button.GetComponent<Sudungkhien> (), "ImageShield");
		Debug.Log ("Shields left " + Text ("NumbShield") + "; protected for " + bike.thoigianbaove + " s");
		MotoState.distance = 1000;
		// 100 frames are 2 s: the notice rests at x 0 and the shield, which lasts five seconds, is
		// still on.
		Frames (100);
		Debug.Log ("After 2 s: notice \"" + Text ("Thongbao") + "\" at x " + notice.RelativePosition.x + "; protected: " + bike.sudungkhien);
		// 200 more frames make 6 s: protection has ended and the notice has slid back to -180.
		Frames (200);
		Debug.Log ("After 6 s: notice at x " + notice.RelativePosition.x + "; protected: " + bike.sudungkhien + "; shield button shown: " + button.activeSelf);

		Debug.Log ("== Quit dialog on a 720x1280 screen");
		Application.LoadLevel ("Menu");
		QuitDialog ();
		Screen.width = 720;
		Screen.height = 1280;
		StartScene ();
		Frames (1);
		Debug.Log ("Tap released on the banner's middle");
		// x maps to 360 * 480 / 720 = 240, the middle of the 480-wide layout.
		Input.mousePosition = new Vector3 (360, 688, 0);
		// Only Update is sent after the release, so the release reaches a single Update before the
		// program ends.
		Input.releasedButton = 0;
		Send ("Update");
	}

	public static ShopControl BikeShop () {
		// InfoMotor, on the shop's parent, writes the prices into the Giatien and Giavang labels
		// made below.
		GameObject info = new GameObject ("InfoMoto");
		info.AddComponent<InfoMotor> ();
		GameObject shopObject = new GameObject ("ShopControl");
		shopObject.transform.parent = info.transform;
		ShopControl shop = shopObject.AddComponent<ShopControl> ();
		// Buying clones the firework object, so the clone is found as hieuung_phaohoa(Clone).
		Set (shop, "moto1", "moto2", "moto3", "moto4", "moto5", "moto6", "hieuung_phaohoa");
		Labels ("Sovang", "Sotien", "Giatien", "Giavang");
		GameObject camera = new GameObject ("Camera2");
		camera.AddComponent<AudioSource> ();
		camera.AddComponent<SoundClick> ().sound_click = new AudioClip { name = "click" };
		BuyIAB naptien = new GameObject ("Bt_naptien").AddComponent<BuyIAB> ();
		Set (naptien, "khungNaptien");
		naptien.khungNaptien.SetActive (false);
		// GoogleAnalytics.instance is set only when StartScene sends Awake.
		new GameObject ("GoogleAnalytics").AddComponent<GoogleAnalytics> ();
		return shop;
	}

	public static ShopShowItem WeaponShop () {
		GameObject tabs = new GameObject ("Tabstrip");
		tabs.AddComponent<dfTabstrip> ();
		ShopShowItem items = tabs.AddComponent<ShopShowItem> ();
		Set (items, "axe", "gay", "kiem", "bua", "sung1", "sung2", "sung3", "sung4", "set");
		Labels ("Sovang", "Sotien");
		return items;
	}

	/// <summary>
	/// The run: the bike with its weapons, the shield button and the notice.
	/// </summary>
	public static void Game () {
		GameObject bike = new GameObject ("Motorcycle");
		bike.AddComponent<BikeControler> ();
		Set (bike.AddComponent<Vukhi> (), "gay", "bua", "ruu", "kiem", "sung1", "sung2", "sung3", "sung4");
		new GameObject ("ImageShield").AddComponent<Sudungkhien> ();
		GameObject notice = new GameObject ("KhungThongbao");
		notice.AddComponent<dfSprite> ().RelativePosition = new Vector2 (-180, 0);
		notice.AddComponent<Thongbao> ();
		Labels ("NumbShield", "Thongbao");
	}

	public static QuitView QuitDialog () {
		QuitView quit = new GameObject ("QuitView").AddComponent<QuitView> ();
		quit.khungPause = new Texture2D { name = "khungPause" };
		// Banners are named banner0 to banner3, so drawn output names the shown banner by its
		// digit.
		quit.banner = Enumerable.Range (0, 4).Select (i => new Texture2D { name = "banner" + i }).ToArray ();
		quit.myFont = new Font { name = "font" };
		return quit;
	}

	/// <summary>
	/// Gives each named field of the script a new object of that name, as the scene's links would.
	/// </summary>
	static void Set (MonoBehaviour script, params string[] fields) {
		// Each name must be a public instance field that can hold a GameObject, or SetValue
		// throws.
		foreach (string field in fields)
			script.GetType ().GetField (field).SetValue (script, new GameObject (field));
	}

	/// <summary>
	/// Scripts find these by object name, so each name must match the one they look up.
	/// </summary>
	static void Labels (params string[] names) {
		foreach (string name in names)
			new GameObject (name).AddComponent<dfLabel> ();
	}

	public static void Send (string message) {
		// Reaches a snapshot of the active objects in creation order; objects made during the
		// pass, or hidden, get nothing.
		foreach (GameObject o in Object.FindObjectsOfType<GameObject> ())
			o.SendMessage (message);
	}

	public static void StartScene () {
		// Every Awake runs before any Start.
		Send ("Awake");
		Send ("Start");
	}

	public static void Frames (int count) {
		// Time.deltaTime stays 0.02 unless the host changes it, so 50 frames make a second.
		for (int i = 0; i < count; i++) {
			Send ("FixedUpdate");
			Send ("Update");
			Send ("OnGUI");
		}
	}

	/// <summary>
	/// Hands a tap on the named control to the script, as the GUI library's event dispatch would.
	/// </summary>
	public static void Tap (MonoBehaviour script, string control) {
		((dynamic)script).OnClick (new dfControl { name = control }, new dfMouseEventArgs ());
	}

	/// <summary>
	/// Returns the names of the active objects in argument order, or an empty string when none is
	/// active.
	/// </summary>
	public static string Active (params GameObject[] objects) {
		return string.Join (", ", objects.Where (o => o.activeSelf).Select (o => o.name));
	}

	public static string Text (string label) {
		return GameObject.Find (label).GetComponent<dfLabel> ().Text;
	}
}
