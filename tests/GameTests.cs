/*
 * Runs the game's scripts under xUnit in scenes made by Program's builders, driving taps and
 * frames and checking MotoState, label text, which objects are active, saved files and console
 * output. Before every test, the constructor does three things: it puts each mutable static field
 * in the assembly back to its starting value, engine stubs included; it clears the scene by
 * loading a level; and it points saves at a new temporary directory. Output captures what a step
 * prints. Tests run one at a time because they all share these statics and the console.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using ChartboostSDK;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each job through the real scripts, in scenes built as the example builds them.
/// </summary>
public class GameTests {
	// The scripts and the engine share static state: each test starts from the values that it had at first.
	static readonly FieldInfo[] statics = typeof (MotoState).Assembly.GetTypes ().Where (t => !t.ContainsGenericParameters).SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where (f => !f.IsLiteral && !f.IsInitOnly).ToArray ();
	/// <summary>
	/// Captured when the class is first used, before any test has run. statics skips constants and
	/// readonly fields, so these two arrays are never reset themselves. It also skips open generic
	/// types, whose fields can't be read.
	/// </summary>
	static readonly object[] initial = statics.Select (f => Copy (f.GetValue (null))).ToArray ();

	static object Copy (object value) {
		// Arrays such as MotoState.buyMoto are cloned, so a test that writes into one leaves the
		// saved copy alone. Other values, like the scene list, are shared as they are.
		return value is System.Array array ? array.Clone () : value;
	}

	public GameTests () {
		for (int i = 0; i < statics.Length; i++)
			statics [i].SetValue (null, Copy (initial [i]));
		// Restoring the statics hands back the same scene list, so this load is what sends
		// OnDestroy to the last test's objects and empties the list.
		Application.LoadLevel ("Test");
		// A fresh directory for each test lets the save test count only its own four files.
		Application.persistentDataPath = Directory.CreateTempSubdirectory ().FullName;
	}

	static string Output (System.Action action) {
		TextWriter console = System.Console.Out;
		StringWriter output = new StringWriter ();
		System.Console.SetOut (output);
		try {
			// Restoring the console in finally keeps it working when the action throws, for
			// example on a failing assertion.
			action ();
		} finally {
			System.Console.SetOut (console);
		}
		return output.ToString ();
	}

	[Fact]
	public void QuitDialogOpensTheDrawnBannersPageWhenTapped () {
		QuitView quit = Program.QuitDialog ();
		Screen.width = 720;
		Screen.height = 1280;
		Program.StartScene ();
		string[] apps = { "appone", "apptwo", "appthree", "appfour" };
		Input.releasedButton = 0;
		// Layout (35, 250), just inside the banner's corner.
		Input.mousePosition = new Vector3 (52.5f, 880, 0);
		int seen = 0;
		// Runs up to 1000 frames, stopping once seen is 15, meaning each of banners 0 to 3 has
		// been drawn and opened.
		for (int i = 0; i < 1000 && seen != 15; i++) {
			quit.RandomState ();
			string frame = Output (() => Program.Frames (1));
			// The digit of the drawn banner selects the app whose package that frame must open.
			int banner = int.Parse (Regex.Match (frame, @"Draw banner(\d)").Groups [1].Value);
			Assert.Contains ("com.example." + apps [banner], frame);
			seen |= 1 << banner;
		}
		Assert.Equal (15, seen);
		// Layout (25, 250), just beside it.
		Input.mousePosition = new Vector3 (37.5f, 880, 0);
		// 37.5 * 480 / 720 = 25, against 52.5 * 480 / 720 = 35 above.
		Assert.DoesNotContain ("Open", Output (() => Program.Frames (1)));
	}

	[Fact]
	public void NextAndBackCycleTheBikesAndSlideTheNewOneIn () {
		// From bike 6, next wraps round to bike 1, and back wraps from 1 to 6.
		MotoState.state_moto = 6;
		MotoState.gold = 1234567;
		ShopControl shop = Program.BikeShop ();
		GameObject[] motos = { shop.moto1, shop.moto2, shop.moto3, shop.moto4, shop.moto5, shop.moto6 };
		Program.StartScene ();
		Program.Tap (shop, "bt_nextxe");
		Assert.Equal ("moto1", Program.Active (motos));
		// The new bike starts 5 off to the side it comes from and slides toward 0 over the 30
		// frames.
		Assert.Equal (-5, shop.moto1.transform.position.x);
		Assert.Equal ("Bought", Program.Text ("Giavang"));
		Program.Frames (30);
		Assert.InRange (shop.moto1.transform.position.x, 0, 0.2f);
		Program.Tap (shop, "bt_backxe");
		Assert.Equal ("moto6", Program.Active (motos));
		Assert.Equal (5, shop.moto6.transform.position.x);
		// Bike 6's prices come from index 5 of costMoneyMoto and costCoinMoto.
		Assert.Equal ("5000", Program.Text ("Giatien"));
		Assert.Equal ("50000", Program.Text ("Giavang"));
		Program.Frames (30);
		Assert.InRange (shop.moto6.transform.position.x, -0.2f, 0);
		Assert.Equal ("1,234,567", Program.Text ("Sovang"));
		Assert.Equal ("0", Program.Text ("Sotien"));
	}

	[Fact]
	public void BuyingTakesThePriceOrOpensTheTopUpScreen () {
		ShopControl shop = Program.BikeShop ();
		MotoState.dola = 1500;
		MotoState.gold = 25000;
		MotoState.state_moto = 2;
		// Bike 2 for 1000 of the 1500 dollars leaves 500; bike 3 for 20000 of the 25000 gold
		// leaves 5000.
		Program.Tap (shop, "Muatien");
		MotoState.state_moto = 3;
		Program.Tap (shop, "Muavang");
		Assert.Equal (500, MotoState.dola);
		Assert.Equal (5000, MotoState.gold);
		Assert.Equal (new[]{ true, true, true, false, false, false }, MotoState.buyMoto);
		// Instantiate names the purchase's firework copy with a (Clone) suffix.
		Assert.True (GameObject.Find ("hieuung_phaohoa(Clone)"));
		Assert.Equal ("Bought", Program.Text ("Giatien"));
		MotoState.state_moto = 4;
		// Bike 4 costs 3000 dollars or 30000 gold, more than either balance, so neither tap buys
		// and the top-up screen opens.
		Program.Tap (shop, "Muatien");
		Program.Tap (shop, "Muavang");
		Assert.True (GameObject.Find ("Bt_naptien").GetComponent<BuyIAB> ().khungNaptien.activeSelf);
		Assert.False (ShopShowItem.hien);
		Assert.Equal (500, MotoState.dola);
		Assert.Equal (5000, MotoState.gold);
		Assert.False (MotoState.buyMoto [3]);
	}

	[Fact]
	public void FreeCoinsPayOncePerTapThroughChartboostOrUnityAds () {
		ShopControl shop = Program.BikeShop ();
		Program.StartScene ();
		Program.Tap (shop, "FreeCoin");
		// Firing the completion again after the tap still leaves 20 dollars and 200 gold: one
		// reward for the one tap.
		Chartboost.didCompleteRewardedVideo (CBLocation.ItemStore, 0);
		Assert.Equal (20, MotoState.dola);
		Assert.Equal (200, MotoState.gold);
		// After a failed Chartboost load, the next tap goes to Unity Ads, whose stub finishes at
		// once and pays another 20.
		Chartboost.didFailToLoadRewardedVideo (CBLocation.ItemStore, CBImpressionError.NoAdFound);
		Assert.Contains ("Unity Ads", Output (() => Program.Tap (shop, "FreeCoin")));
		Assert.Equal (40, MotoState.dola);
		// A shop left and loaded again keeps only the live shop's handlers.
		Application.LoadLevel ("Test");
		Program.BikeShop ();
		Program.StartScene ();
		Assert.Single (Chartboost.didCompleteRewardedVideo.GetInvocationList ());
		Assert.Single (Chartboost.didFailToLoadRewardedVideo.GetInvocationList ());
	}

	[Fact]
	public void LeavingTheShopNeedsABoughtBikeAndSavesTheProgress () {
		MotoState.state_moto = 2;
		ShopControl shop = Program.BikeShop ();
		// Bike 2 isn't bought, so leaving is refused and the level loaded in the constructor
		// stays.
		Assert.Contains ("Toast: You must buy this car", Output (() => Program.Tap (shop, "Bt_go")));
		Assert.Equal ("Test", Application.loadedLevelName);
		MotoState.state_moto = 1;
		Program.Tap (shop, "Bt_go");
		Assert.Equal ("Shop", Application.loadedLevelName);
		// The four files are the tags dola, gold, buyMoto and state_moto. ES2 names each file by
		// the part of the identifier before '?'.
		Assert.Equal (4, Directory.GetFiles (Application.persistentDataPath).Length);
		Program.Tap (Program.BikeShop (), "Bt_back");
		Assert.Equal ("Menu", Application.loadedLevelName);
		Program.Tap (Program.BikeShop (), "Bt_achievement");
		Assert.Equal ("Achievement", Application.loadedLevelName);
		Assert.Equal (2, MotoState.check_achievement_view);
	}

	[Fact]
	public void WeaponShopShowsAndSpinsOnlyTheSelectedTabsPreviews () {
		ShopShowItem items = Program.WeaponShop ();
		dfTabstrip tabs = items.GetComponent<dfTabstrip> ();
		GameObject[] previews = { items.axe, items.gay, items.kiem, items.bua, items.sung1, items.sung2, items.sung3, items.sung4, items.set };
		Program.StartScene ();
		Program.Frames (1);
		Assert.Equal ("axe, gay, kiem, bua, set", Program.Active (previews));
		// One frame turns each shown preview 1.2 degrees; hidden ones, such as sung4 here, don't
		// turn.
		Assert.Equal (1.2f, items.bua.transform.rotation.eulerAngles.z, 3);
		Assert.Equal (0, items.sung4.transform.rotation.eulerAngles.z);
		tabs.SelectedIndex = 1;
		Program.Frames (1);
		Assert.Equal ("sung1, sung2, sung3, sung4, set", Program.Active (previews));
		Assert.Equal (1.2f, items.sung4.transform.rotation.eulerAngles.z, 3);
		tabs.SelectedIndex = 2;
		Program.Frames (1);
		Assert.Equal ("", Program.Active (previews));
		tabs.SelectedIndex = 0;
		// With hien false, as the top-up screen leaves it, tab 0 shows nothing either.
		ShopShowItem.hien = false;
		Program.Frames (1);
		Assert.Equal ("", Program.Active (previews));
	}

	[Fact]
	public void MusicAndClicksFollowTheSoundSetting () {
		ShopControl shop = Program.BikeShop ();
		Program.StartScene ();
		Program.Frames (1);
		// With check_sound on, Camera2's music is playing after one frame and a tap plays the
		// click once.
		Assert.True (GameObject.Find ("Camera2").GetComponent<AudioSource> ().isPlaying);
		Assert.Contains ("plays click once", Output (() => Program.Tap (shop, "bt_nextxe")));
		Application.LoadLevel ("Test");
		MotoState.check_sound = false;
		shop = Program.BikeShop ();
		Program.StartScene ();
		Program.Frames (1);
		Assert.False (GameObject.Find ("Camera2").GetComponent<AudioSource> ().isPlaying);
		// With check_sound off, the music stays off and a tap prints no sound at all.
		Assert.DoesNotContain ("plays", Output (() => Program.Tap (shop, "bt_nextxe")));
	}

	[Fact]
	public void ShieldSpendsOneShieldForFiveSecondsOnlyDuringPlay () {
		MotoState.soluongkhien = 2;
		Program.Game ();
		GameObject button = GameObject.Find ("ImageShield");
		Sudungkhien shield = button.GetComponent<Sudungkhien> ();
		BikeControler bike = GameObject.Find ("Motorcycle").GetComponent<BikeControler> ();
		Program.StartScene ();
		Time.timeScale = 0;
		// A tap while time is stopped does nothing, and neither does one outside GAME_PLAY, so
		// both shields remain.
		Program.Tap (shield, "ImageShield");
		Time.timeScale = 1;
		GameOverScrip.state = GameOverScrip.GAME_PLAY + 1;
		Program.Tap (shield, "ImageShield");
		Assert.Equal (2, MotoState.soluongkhien);
		GameOverScrip.state = GameOverScrip.GAME_PLAY;
		Program.Tap (shield, "ImageShield");
		// The first tap spends a shield; the second, made while protected, spends none.
		Program.Tap (shield, "ImageShield");
		Assert.Equal (1, MotoState.soluongkhien);
		Assert.Equal ("1", Program.Text ("NumbShield"));
		// 245 frames are 4.9 s, still protected; 10 more reach 5.1 s and protection ends. The
		// margin on each side of 250 frames allows for float rounding of 0.02.
		Program.Frames (245);
		Assert.True (bike.sudungkhien);
		Program.Frames (10);
		Assert.False (bike.sudungkhien);
		// Spending the last shield hides the button on the next frame.
		Program.Tap (shield, "ImageShield");
		Program.Frames (1);
		Assert.False (button.activeSelf);
	}

	[Fact]
	public void NoticesShowEachMilestoneOnceAndSlideInAndOut () {
		Program.Game ();
		dfSprite notice = GameObject.Find ("KhungThongbao").GetComponent<dfSprite> ();
		Program.StartScene ();
		MotoState.distance = 1000;
		Program.Frames (1);
		// The first frame past 1000 m shows the notice, sets stateDistance to 1 and writes a file
		// named achistateDistance.
		Assert.Equal ("Run 1000 m", Program.Text ("Thongbao"));
		Assert.Equal (1, Thongbao.stateDistance);
		Assert.True (File.Exists (Path.Combine (Application.persistentDataPath, "achistateDistance")));
		Program.Frames (40);
		// The notice slides from -180 to 0 within 40 frames, stays there through 120, and is back
		// at -180 by 180.
		Assert.Equal (0, notice.RelativePosition.x);
		Program.Frames (80);
		Assert.Equal (0, notice.RelativePosition.x);
		Program.Frames (60);
		Assert.Equal (-180, notice.RelativePosition.x);
		MotoState.kill = 5000;
		Program.Frames (1);
		Assert.Equal (1, Thongbao.stateKill);
		Program.Frames (10);
		// stateKill is 1 after one frame and 6 after eleven, so the milestones of a large kill
		// count are passed over several frames rather than all at once.
		Assert.Equal (6, Thongbao.stateKill);
		Assert.Equal ("Kill 1000 motors", Program.Text ("Thongbao"));
	}

	[Fact]
	public void WeaponDisplayShowsOnlyTheEquippedWeapons () {
		Program.Game ();
		Vukhi v = GameObject.Find ("Motorcycle").GetComponent<Vukhi> ();
		GameObject[] weapons = { v.gay, v.ruu, v.bua, v.kiem, v.sung1, v.sung2, v.sung3, v.sung4 };
		string[] melee = { "gay", "ruu", "bua", "kiem" };
		for (int state = 1; state <= 5; state++) {
			MotoState.state_coldWeapon = state;
			MotoState.state_hotWeapon = state;
			Program.Frames (1);
			// 5 is outside 1 to 4, so state 4's weapons stay shown.
			int shown = System.Math.Min (state, 4);
			Assert.Equal (melee [shown - 1] + ", sung" + shown, Program.Active (weapons));
		}
	}

	[Fact]
	public void BothFormatStringsAddThousandsSeparators () {
		GameObject o = new GameObject ("o");
		ShopControl shop = o.AddComponent<ShopControl> ();
		ShopShowItem items = o.AddComponent<ShopShowItem> ();
		// 12 gets no separator; larger numbers get one every three digits from the right.
		foreach (var (number, text) in new[]{ (12, "12"), (1000, "1,000"), (123456, "123,456"), (1234567, "1,234,567") }) {
			Assert.Equal (text, shop.formatString (number));
			Assert.Equal (text, items.formatString (number));
		}
	}

	[Fact]
	public void OverlapTesterIncludesTheRectsEdgesOnly () {
		// The constructor restores the 480x800 screen, so x maps unchanged and y becomes 800 minus
		// the pixel y. The rect spans 30 to 450 across and 244 to 496 down.
		Rect banner = new Rect (30, 244, 420, 252);
		// (30, 556) gives y 800 - 556 = 244, the top-left corner; (450, 304) gives y 496, the
		// bottom-right corner.
		Assert.True (OverlapTester.pointInRectangle (banner, new Vector3 (30, 556, 0), 800));
		Assert.True (OverlapTester.pointInRectangle (banner, new Vector3 (450, 304, 0), 800));
		// One pixel further out on each side, 29 or 451 across and y 243 or 497, falls outside.
		Assert.False (OverlapTester.pointInRectangle (banner, new Vector3 (29, 556, 0), 800));
		Assert.False (OverlapTester.pointInRectangle (banner, new Vector3 (451, 304, 0), 800));
		Assert.False (OverlapTester.pointInRectangle (banner, new Vector3 (30, 557, 0), 800));
		Assert.False (OverlapTester.pointInRectangle (banner, new Vector3 (450, 303, 0), 800));
	}
}
