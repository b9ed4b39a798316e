/*
 * Tests the menu-side scenes: splash and loading screens, the train selector and upgrade page, the
 * in-app store, sound toggles, the menu camera and decorations, and the play timer. The tests set
 * Menu statics such as Trainnumber, isupgrade, inlevel and islevelcomplete to steer the
 * components. PlayerPrefs holds unlocks, money, sound and the no-ads flag between scenes.
 * Purchases are driven by calling GoogleIABManager's callbacks directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The menu, store and loading scenes.
public class MenuTests : Scene
{
	/// <summary>
	/// Name of the texture on a GUI object, or null when it has none.
	/// </summary>
	static string texture(string name) { GUITexture t = GameObject.Find(name).guiTexture; return t.texture ? t.texture.name : null; }

	[Fact]
	public void SplashFillsTheScreenUntilTheMenuIsLoaded()
	{
		// The splash is a child of a launcher kept across loads. It covers the 1280 by 720 screen,
		// survives LoadingScene, and is destroyed once Menu loads, while its parent lives on.
		GameObject launcher = make("Launcher");
		Object.DontDestroyOnLoad(launcher);
		GameObject splash = make("Splash", parent: launcher.transform);
		splash.AddComponent<SplasLoading>().SplasScreen = splash.AddComponent<GUITexture>();
		Host.Frame(0.02f);
		Assert.Equal(new Rect(0, 0, 1280, 720), splash.guiTexture.pixelInset);
		Application.LoadLevel("LoadingScene");
		Host.Run(0.1f);
		Assert.True(splash);
		Application.LoadLevel("Menu");
		Host.Run(0.1f);
		Assert.False(splash);
		Assert.True(launcher);
	}

	/// <summary>
	/// Loads Menu, then adds the Menu component, five GUI objects and six train children. One frame
	/// lets Trainenginechange find them and show the current train.
	/// </summary>
	static Trainenginechange menuTrains()
	{
		Application.LoadLevel("Menu");
		Host.Frame(0.02f);
		make("Menu").AddComponent<Menu>();
		foreach (string n in new[] { "Select", "Status", "Upgradebuy", "Upgradedetails", "Trainname" }) gui(n);
		GameObject trains = make("Trains");
		for (int i = 1; i <= 6; i++) make("Train" + i, parent: trains.transform);
		Trainenginechange change = trains.AddComponent<Trainenginechange>();
		Host.Frame(0.02f);
		return change;
	}

	[Fact]
	public void TrainShownWithItsLockAndTextures()
	{
		Trainenginechange change = menuTrains();
		// On the first frame only Train1 is active. Select shows Unlock and Status shows
		// Available; there is no buy texture, and the details and name show Train1.
		Assert.Equal(new[] { "Train1" }, Enumerable.Range(1, 6).Select(i => GameObject.Find("Train" + i)).Where(g => g).Select(g => g.name));
		Assert.Equal(new[] { "Unlock", "Available", null, "Train1", "Train1" }, new[] { "Select", "Status", "Upgradebuy", "Upgradedetails", "Trainname" }.Select(texture));
		// Train 3 is locked: Select shows Lock, Status has no texture, and the zero-based buy
		// textures give Buynow2.
		Menu.Trainnumber = 3;
		change.changeengine();
		Assert.True(GameObject.Find("Train3"));
		Assert.False(GameObject.Find("Train1"));
		Assert.Equal(new[] { "Lock", null, "Buynow2", "Train3" }, new[] { "Select", "Status", "Upgradebuy", "Trainname" }.Select(texture));
	}

	[Fact]
	public void EachTrainReadsItsOwnUnlockKeyAndBuyTexture()
	{
		Trainenginechange change = menuTrains();
		// After DeleteAll every train is locked. Only the exact string true in its TrainN key
		// unlocks it; yes does not.
		PlayerPrefs.DeleteAll();
		string[] buy = { "Buynow", "Buynow1", "Buynow2", "Buynow3", "Buynow4", "Buynow5" };
		for (int i = 1; i <= 6; i++)
		{
			Menu.Trainnumber = i;
			change.changeengine();
			Assert.Equal(buy[i - 1], texture("Upgradebuy"));
			Assert.Equal("Lock", texture("Select"));
			PlayerPrefs.SetString("Train" + i, "yes");
			change.changeengine();
			Assert.Equal("Lock", texture("Select"));
			PlayerPrefs.SetString("Train" + i, "true");
			change.changeengine();
			Assert.Equal("Unlock", texture("Select"));
			Assert.Equal("Train" + i, texture("Upgradedetails"));
		}
	}

	static readonly string[] upgradeObjects = { "Cash", "Upgradetitle", "Upgradehome", "Upgrademoregames", "Footerup", "Footerdown", "Upgradedetails", "Upgradebuy", "Select", "Status", "Next", "Previous", "Trainname", "Money", "unlock_trains" };

	/// <summary>
	/// Every upgrade object starts at 0.5, -1.5, below the screen, before Upgradepage starts.
	/// </summary>
	static Upgradepage upgradePage()
	{
		make("Menu").AddComponent<Menu>();
		foreach (string n in upgradeObjects) gui(n, 0.5f, -1.5f);
		return make("Upgrade").AddComponent<Upgradepage>();
	}

	[Fact]
	public void UpgradePageMovesInAndOut()
	{
		Upgradepage page = upgradePage();
		GameObject title = GameObject.Find("Upgradetitle"), select = GameObject.Find("Select");
		// Upgradeup sets isupgrade, but the title is still off screen at 1.2 s. By 2.8 s it is in
		// place at y 0.92, with details at x 0.71 and Select opaque. Upgradedown sends the title
		// up to 1.5 and Select back to -1.5, transparent, within 1 s.
		page.Upgradeup();
		Assert.True(Menu.isupgrade);
		Host.Run(1.2f);
		Assert.Equal(-1.5f, title.transform.position.y);
		Host.Run(1.6f);
		Assert.Equal(0.92f, title.transform.position.y);
		Assert.Equal(0.71f, GameObject.Find("Upgradedetails").transform.position.x);
		Assert.Equal(1f, select.guiTexture.color.a);
		page.Upgradedown();
		Assert.False(Menu.isupgrade);
		Host.Run(1);
		Assert.Equal(1.5f, title.transform.position.y);
		Assert.Equal(-1.5f, select.transform.position.y);
		Assert.Equal(0f, select.guiTexture.color.a);
	}

	[Fact]
	public void UpgradePromptOnEveryFifthOpeningWhileAllTrainsAreLocked()
	{
		// While Train5unlocked reads false, the fifth opening shows the store message and leaves
		// upgradeshowed at 0, and the sixth counts 1. Once Train3unlocked is set, the next opening
		// leaves it at 0, and a new Menu keeps that stored unlock.
		Upgradepage page = upgradePage();
		Assert.Equal("false", PlayerPrefs.GetString(gameEnum.Train5unlocked));
		for (int i = 0; i < 4; i++) page.Upgradeup();
		Assert.Equal(0, logged("showUnityMsg"));
		page.Upgradeup();
		Assert.Equal(1, logged("MainActivity.showUnityMsg(All trains can be unlocked in the store.)"));
		Assert.Equal(0, Menu.upgradeshowed);
		page.Upgradeup();
		Assert.Equal(1, Menu.upgradeshowed);
		PlayerPrefs.SetString(gameEnum.Train3unlocked, "true");
		page.Upgradeup();
		Assert.Equal(0, Menu.upgradeshowed);
		make("Menu").AddComponent<Menu>();
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Train3unlocked));
	}

	/// <summary>
	/// Product id prefix shared by every store item.
	/// </summary>
	const string Sku = "com.daldalor.trainssimulatorsubway.";

	/// <summary>
	/// Six store buttons; the click at 390, 80 is aimed at Coins30, placed at 0.3, 0.1.
	/// </summary>
	static JStore store()
	{
		JStore store = make("Store").AddComponent<JStore>();
		store.btn1 = gui("Noads", 0.1f, 0.1f);
		store.btn2 = gui("Coins30", 0.3f, 0.1f);
		store.btn3 = gui("Coins60", 0.5f, 0.1f);
		store.btn4 = gui("Coins90", 0.7f, 0.1f);
		store.btn5 = gui("Coins150", 0.1f, 0.5f);
		store.btn6 = gui("Coins300", 0.3f, 0.5f);
		Host.Frame(0.02f);
		return store;
	}

	[Fact]
	public void StorePurchasesAnswerUnpaidAndGrantNothing()
	{
		JStore shop = store();
		// Two quick clicks start one purchase. A frame later the inventory has been queried twice,
		// and a further click starts a second purchase. None of the buy calls grants money,
		// no-ads, trains or levels, and the no-ads button stays visible.
		click(390, 80);
		click(390, 80);
		Assert.Equal(1, logged("GoogleIAB.purchaseProduct(" + Sku + "30kcoins)"));
		Host.Frame(0.02f);
		Assert.Equal(2, logged("GoogleIAB.queryInventory"));
		click(390, 80);
		Assert.Equal(2, logged("GoogleIAB.purchaseProduct(" + Sku + "30kcoins)"));
		shop.BuyNoads();
		shop.BuyTrains();
		shop.BuyLevels();
		Host.Run(0.1f);
		Assert.Equal(1, logged("GoogleIAB.purchaseProduct(" + Sku + "unlockalltrains)"));
		Assert.Equal(0, PlayerPrefs.GetInt(gameEnum.Money));
		Assert.Equal("", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
		Assert.Equal("", PlayerPrefs.GetString(gameEnum.Train2unlocked));
		Assert.Equal(0, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.True(shop.btn1.gameObject.activeSelf);
	}

	[Fact]
	public void StoreGrantsWhatARaisedSuccessOrTheInventoryHolds()
	{
		// The store is rebuilt after a trip to Level1 and back. Success callbacks then add 30000
		// plus 300000 coins, giving 330000, set 10 unlocked levels and no-ads, and hide the no-ads
		// button.
		store();
		Application.LoadLevel("Level1");
		Host.Frame(0.02f);
		Application.LoadLevel("Menu");
		Host.Frame(0.02f);
		JStore shop = store();
		GoogleIABManager.purchaseSucceeded(Sku + "30kcoins");
		GoogleIABManager.purchaseSucceeded(Sku + "300kcoins");
		Assert.Equal(330000, PlayerPrefs.GetInt(gameEnum.Money));
		GoogleIABManager.purchaseSucceeded(Sku + "unlockalllevels");
		Assert.Equal(10, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		GoogleIABManager.purchaseSucceeded(Sku + "noads");
		Assert.Equal("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
		Assert.False(shop.btn1.gameObject.activeSelf);

		PlayerPrefs.DeleteAll();
		restart();
		shop = store();
		// An inventory holding the all-trains and no-ads items unlocks trains 2 to 5 but not 6,
		// and hides the button.
		GoogleIABManager.queryInventorySucceeded(Sku + "unlockalltrains", Sku + "noads");
		Assert.Equal(new[] { "true", "true", "true", "true", "" }, new[] { 2, 3, 4, 5, 6 }.Select(i => PlayerPrefs.GetString("Train" + i)));
		Assert.False(shop.btn1.gameObject.activeSelf);

		// A later store reads the stored no-ads flag and starts with its button hidden.
		restart();
		shop = store();
		Assert.False(shop.btn1.gameObject.activeSelf);
	}

	[Fact]
	public void SoundSwitchIsStoredAndMuteToggles()
	{
		// With nothing stored, sound defaults to On. A click mutes the listener, swaps to the off
		// texture and stores Off, and a new switch after restart restores that state.
		Texture2D on = new Texture2D("on", null), off = new Texture2D("off", null);
		SoundOnOff sound = gui("Sound").gameObject.AddComponent<SoundOnOff>();
		sound.onTexture = on;
		sound.OffTexture = off;
		Host.Frame(0.02f);
		Assert.Equal("On", PlayerPrefs.GetString("Sound"));
		Assert.Same(on, sound.guiTexture.texture);
		click(50, 50);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Same(off, sound.guiTexture.texture);
		Assert.Equal("Off", PlayerPrefs.GetString("Sound"));

		restart();
		sound = gui("Sound").gameObject.AddComponent<SoundOnOff>();
		sound.OffTexture = off;
		Host.Frame(0.02f);
		Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.Same(off, sound.guiTexture.texture);

		// Clicking the mute button sets volume 1 and the unmute texture; a click outside it
		// changes nothing.
		mute1 mute = gui("Mute", 0.5f, 0.5f).gameObject.AddComponent<mute1>();
		mute.Unmute = on;
		click(700, 400);
		Assert.Equal(1f, AudioListener.volume);
		Assert.Same(on, mute.guiTexture.texture);
		click(1200, 700);
		Assert.Equal(1f, AudioListener.volume);
	}

	static float distance(GameObject cam, string to) { return (cam.transform.position - GameObject.Find(to).transform.position).magnitude; }

	/// <summary>
	/// The player, intro, body and views sit at distinct points, so the nearest one shows where the
	/// camera is.
	/// </summary>
	static GameObject menuCamera()
	{
		make("Player", 0, 0, 10, tag: "Playerbody");
		make("Intro", -100);
		make("Body_Main01");
		make("camview2", 100);
		make("camview3", 0, 100);
		make("camview4", 0, 0, 100);
		make("camview5", 50, 50, 50);
		make("camviewtop", 0, 200);
		GameObject cam = make("Camera");
		cam.AddComponent<Menucam>();
		return cam;
	}

	[Fact]
	public void MenuCameraFliesThroughItsViews()
	{
		// Timeline: the camera reaches the intro by 12.9 s and one of views 2 to 4 by 18.4 s. It
		// moves to view 5 while the upgrade page is open, and to the top view once a level is in
		// view.
		GameObject cam = menuCamera();
		Host.Run(12.9f);
		Assert.True(distance(cam, "Intro") < 1);
		Host.Run(5.5f);
		Assert.True(new[] { "camview2", "camview3", "camview4" }.Min(v => distance(cam, v)) < 1);
		Menu.isupgrade = true;
		Host.Run(6);
		Assert.True(distance(cam, "camview5") < 1);
		Menu.isupgrade = false;
		Menu.inlevel = true;
		Host.Run(15);
		Assert.True(distance(cam, "camviewtop") < 1);
	}

	[Fact]
	public void AfterALevelTheFirstViewComesAtSixSeconds()
	{
		// After a completed level the camera stays at the origin for 5.9 s, then reaches one of
		// views 2 to 4 by 11.9 s.
		Menu.islevelcomplete = true;
		GameObject cam = menuCamera();
		Host.Run(5.9f);
		Assert.Equal(0f, cam.transform.position.magnitude);
		Host.Run(6);
		Assert.True(new[] { "camview2", "camview3", "camview4" }.Min(v => distance(cam, v)) < 1);
	}

	[Fact]
	public void MenuTrainWheelsSpinUpToTheirCap()
	{
		// On the first frame the train does not spin and the tyre's angular cap is 50. Layer 0
		// ignores layer 8, but layer 8 still collides with itself, and the screen never sleeps. By
		// 0.1 s the train spins at 50 about +x.
		GameObject train = make("Train");
		train.AddComponent<Rigidbody>();
		train.AddComponent<Menumove>();
		GameObject tyre = make("Tyre");
		tyre.AddComponent<Rigidbody>();
		tyre.AddComponent<Tyrecheck>();
		Host.Frame(0.02f);
		Assert.Equal(0f, train.rigidbody.angularVelocity.magnitude);
		Assert.Equal(50f, tyre.rigidbody.maxAngularVelocity);
		Assert.True(Physics.GetIgnoreLayerCollision(0, 8));
		Assert.False(Physics.GetIgnoreLayerCollision(8, 8));
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Host.Run(0.1f);
		Assert.Equal(50f, train.rigidbody.angularVelocity.magnitude, 3);
		Assert.True(train.rigidbody.angularVelocity.x > 0);
	}

	[Fact]
	public void GroundTextureFollowsTheLevelPage()
	{
		// In the menu the ground uses MenuTex tiled 50 times; once inlevel is set it switches to
		// Levelspage with a y tiling of 5.
		GameObject ground = make("Ground");
		ground.AddComponent<Renderer>();
		ground.AddComponent<changeground>();
		Host.Frame(0.02f);
		Assert.Equal("MenuTex", ground.renderer.material.mainTexture.name);
		Assert.Equal(50f, ground.renderer.material.mainTextureScale.x);
		Menu.inlevel = true;
		Host.Frame(0.02f);
		Assert.Equal("Levelspage", ground.renderer.material.mainTexture.name);
		Assert.Equal(5f, ground.renderer.material.mainTextureScale.y);
	}

	/// <summary>
	/// Drags the level row from one x to another over 0.2 s and releases it. It returns where the
	/// row settled after checking that it no longer moves.
	/// </summary>
	static float drag(float from, float to)
	{
		GameObject row = make("Row");
		GameObject levels = make("Levels");
		levels.AddComponent<Levelsdrag>().Parent = row.transform;
		Host.SetInput(new Vector3(from, 0, 0), true, false);
		levels.SendMessage("OnMouseDown");
		Host.SetInput(new Vector3(to, 0, 0), false, false);
		Host.Run(0.2f);
		levels.SendMessage("OnMouseUp");
		Host.Frame(0.02f);
		float x = row.transform.position.x;
		Host.Run(0.2f);
		Assert.Equal(x, row.transform.position.x);
		return x;
	}

	[Fact]
	public void LevelsRowFollowsARightwardDragOnly()
	{
		// A 200 pixel rightward drag moves the row 0.2; a 5 pixel drag and a leftward drag leave
		// it at 0.
		Assert.Equal(0.2f, drag(100, 300), 2);
		Assert.Equal(0f, drag(100, 105));
		Assert.Equal(0f, drag(300, 100));
	}

	[Fact]
	public void UpgradeModelIsPlacedAtTheObject()
	{
		// Traininstantiation clones the chosen train's model at its own position.
		Menu.Trainnumber = 4;
		make("Stand", 1, 2, 3).AddComponent<Traininstantiation>();
		Assert.Equal(new Vector3(1, 2, 3).ToString(), GameObject.Find("Train4(Clone)").transform.position.ToString());
	}

	[Fact]
	public void LoadingScreenSlidesTheTrainInThenLoadsTheLevel()
	{
		// Built at 1920 by 1080, so the background fills that size, and the 200 by 100 item scales
		// by 1920 / 1280 = 1.5 to 300 by 150. The train slides in during the first 0.9 s, and
		// Level2 loads by 1.2 s.
		Screen.width = 1920;
		Screen.height = 1080;
		Menu.Levelnumber = 2;
		GUITexture bg = gui("Loadingbg"), item = gui("Item", 0, 0, 200, 100);
		gui("Loadingtexat");
		GameObject train = make("Loadingtrain"), group = make("Loadinggroup");
		item.transform.parent = group.transform;
		make("Loading").AddComponent<loading>().Loadinggroup = group.transform;
		Host.Run(0.9f);
		Screen.width = 1280;
		Screen.height = 720;
		Assert.Equal(new Rect(0, 0, 1920, 1080), bg.pixelInset);
		Assert.Equal(new Rect(0, 0, 300, 150), item.pixelInset);
		Assert.InRange(train.transform.position.x, 0.05f, 0.59f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.3f);
		Assert.Equal("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void GuiScalingFollowsTheReferenceLayout()
	{
		// At twice the 1280 reference width, the button's inset doubles to 400 by 200.
		Screen.width = 2560;
		GameObject panel = make("Panel");
		GUITexture button = gui("Button", 0, 0, 200, 100);
		button.transform.parent = panel.transform;
		panel.AddComponent<Texturescale>();
		Host.Frame(0.02f);
		Screen.width = 1280;
		Assert.Equal(new Rect(0, 0, 400, 200), button.pixelInset);
	}

	[Fact]
	public void PlayTimerCountsSecondsAndResets()
	{
		// The readings fit whole seconds counted on from 60 and kept across the level load: 63 at
		// 3.5 s, and 65 at 5.1 s in all. After ResetTimer it reads 0, and 2 after 2.5 s.
		make("Timer").AddComponent<TestTimer>();
		Host.Run(3.5f);
		Assert.Equal(63, TestTimer.time1);
		Application.LoadLevel("Level1");
		Host.Frame(0.02f);
		make("Timer").AddComponent<TestTimer>();
		Host.Run(1.6f);
		Assert.Equal(65, TestTimer.time1);
		TestTimer.instance.ResetTimer();
		Assert.Equal(0, TestTimer.time1);
		Host.Run(2.5f);
		Assert.Equal(2, TestTimer.time1);
	}
}
