/*
 * Drives the launcher's config and ad kit through a simulated host. Each test builds a launcher
 * object carrying the kit, an image loader, a web view and the launcher component, and lets the
 * host run. It then checks the host's log, the kit's static page action lists and PlayerPrefs.
 * Because those lists are static, tests that launch twice call restart between runs. After
 * loading, runActions on a page is how a test fires that page's actions.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The ad and config kit on the LoadingScene's launcher object.
public class ConfigKitTests : Scene
{
	/// <summary>
	/// Prefix of every native call the tests look for: each Java call reaches the log as this
	/// prefix plus the method name and its arguments.
	/// </summary>
	const string Java = "com.example.passmsg.MainActivity.";

	/// <summary>
	/// Builds a fully set-up kit. server and backup are the two remote config paths tried before
	/// the bundled file, and the defaults fail, as the first test's error lines show. The 0.1 s run
	/// lets the load settle before the caller asserts, and the returned kit is what tests call
	/// runActions on.
	/// </summary>
	static gameConfigs launcher(string server = "s3bucketpath/allcomman.xml", string backup = "yourcompanypath/allcomman.xml", bool webview = false)
	{
		Application.bundleIdentifier = "com.example.trains";
		GameObject go = make("Launcher");
		gameConfigs config = go.AddComponent<gameConfigs>();
		config.gameName = "Trains";
		config.gameXML_ID = 1;
		config.adMobID = "ca-app-pub-1";
		config.xmlPaths3 = server;
		config.backupLink = backup;
		config.ratingTimeInSec = 60;
		config.showWebview = webview;
		go.AddComponent<ImageLoader>().menuLevelLoadTime = 1;
		go.AddComponent<WebViewTest>();
		go.AddComponent<Launcher>();
		Host.Run(0.1f);
		return config;
	}

	[Fact]
	public void ConfigLoadFallsBackToTheBundledFileAndLoadsTheMenu()
	{
		// Both default paths fail, so each failure is logged exactly once and the lists asserted
		// below come from the bundled file.
		launcher();
		Assert.Equal(1, logged("Unity XMl S3 ERROR111"));
		Assert.Equal(1, logged("Unity XMl Backup ERROR22"));
		Assert.Equal(new List<string> { gameConfigs.ACTION_Admob }, gameConfigs.MENUfs);
		Assert.Empty(gameConfigs.INGAMEfs);
		Assert.Equal(new List<string> { gameConfigs.ACTION_Chart }, gameConfigs.LEVELCOMPLETEfs);
		Assert.Equal(new List<string> { gameConfigs.ACTION_Admob }, gameConfigs.LEVELFAILfs);
		Assert.Equal("false", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
		Assert.Equal("false", PlayerPrefs.GetString("rated"));
		// 86400 s is one day, the delay of the notification the kit schedules at start.
		Assert.Equal(1, logged("Local notification in 86400 s"));
		// No level has loaded after the first 0.1 s; the extra second carries the host past the
		// image loader's menuLevelLoadTime of 1.
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(1);
		Assert.Equal("Menu", Application.loadedLevelName);
		// No exception text reaches the log on this whole path.
		Assert.Equal(0, logged("Error: System."));
	}

	[Fact]
	public void ServerThenBackupComeBeforeTheBundledFile()
	{
		// A config served from the server path: neither the server error nor the backup message
		// appears, and the menu list and the more-games link come from it.
		launcher(config("0_1_2_0"));
		Assert.Equal(0, logged("ERROR111"));
		Assert.Equal(0, logged("from backup path"));
		Assert.Equal(new List<string> { gameConfigs.ACTION_Chart }, gameConfigs.MENUfs);
		Assert.Equal("http://more.example/l", gameConfigs.moregameLinkNormal);

		// Only the backup path carries a config, so the server failure is logged, then the backup
		// load, and no backup error follows.
		restart();
		launcher(backup: config("0_2_2_0"));
		Assert.Equal(1, logged("ERROR111"));
		Assert.Equal(1, logged("Balutm xml is loading from backup path"));
		Assert.Equal(0, logged("ERROR22"));
		Assert.Equal(new List<string> { gameConfigs.ACTION_Chart, gameConfigs.ACTION_Admob }, gameConfigs.INGAMEfs);
	}

	[Fact]
	public void WrongSettingsWarnAndIdZeroReadsNodeG1()
	{
		// A kit with no game name, XML id or AdMob id and no Launcher component. Each missing
		// setting raises one native message, and with the id left at zero the config still fills
		// the menu list.
		GameObject go = make("Launcher");
		go.AddComponent<gameConfigs>().xmlPaths3 = config("0_3_14_0");
		go.AddComponent<ImageLoader>();
		go.AddComponent<WebViewTest>();
		Host.Run(0.1f);
		Assert.Equal(1, logged(Java + "showUnityMsg(Check: Game name Not mentioned..)"));
		Assert.Equal(1, logged(Java + "showUnityMsg(Check: Xml ID not Mentioned.)"));
		Assert.Equal(1, logged(Java + "showUnityMsg(Check: Admob ID not Mentioned.)"));
		Assert.Equal(new List<string> { gameConfigs.ACTION_Admob }, gameConfigs.MENUfs);
	}

	[Fact]
	public void PageDigitsFillThePageLists()
	{
		// A page may hold the same action twice, as the in-game list shows.
		launcher(config("0_4x31_22_0"));
		Assert.Equal(new List<string> { gameConfigs.ACTION_Chart }, gameConfigs.MENUfs);
		Assert.Equal(new List<string> { gameConfigs.ACTION_Admob, gameConfigs.ACTION_Admob }, gameConfigs.INGAMEfs);
		Assert.Equal(new List<string> { gameConfigs.ACTION_Chart }, gameConfigs.LEVELCOMPLETEfs);
		Assert.Equal(new List<string> { gameConfigs.ACTION_Chart }, gameConfigs.LEVELFAILfs);
	}

	[Fact]
	public void MenuAdIsShownAndClickedThenTheMenuLoads()
	{
		string img = file("landscape image");
		// The ad entry has a portrait and a landscape image; on this 1280 by 720 screen the
		// landscape one is shown full screen.
		launcher(config("1_3_14_0", "need=\"true\" img1=\"" + file("portrait image") + "\" img2=\"" + img + "\" linkto=\"http://ad.example/x\""));
		GUITexture ad = GameObject.Find("MenuAd").guiTexture;
		Assert.Equal("landscape image", System.Text.Encoding.UTF8.GetString(((Texture2D)ad.texture).bytes));
		Assert.Equal(new Rect(0, 0, 1280, 720), ad.GetScreenRect());
		// A click at the screen centre opens the ad link. The menu then loads after the one-second
		// wait, and the ad object is gone.
		click(640, 360, false);
		Assert.Equal(1, logged("Application.OpenURL(http://ad.example/x)"));
		Host.Run(1);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.False(GameObject.Find("MenuAd"));
	}

	[Fact]
	public void MenuLoadsWithoutTheAdWhenPartZeroIsNotOne()
	{
		// Same ad markup, but the first part of the config string is not 1, so no ad object is
		// made and the menu loads as usual.
		launcher(config("2_3_1_0", mpad: "need=\"true\" img1=\"\" img2=\"" + file("image") + "\" linkto=\"http://ad.example/x\""));
		Assert.False(GameObject.Find("MenuAd"));
		Host.Run(1);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void PageActionsRunEachPagesList()
	{
		// needGplusOne makes the menu page log GPLUS(false) and the level-complete page
		// GPLUS(true). Running the menu page also clears the referrer set just before.
		gameConfigs kit = launcher(config("0_3_14_0"));
		kit.needGplusOne = true;
		gameConfigs.myReferrer = "before";
		kit.runActions(gameConfigs.MENU_page);
		Assert.Equal(1, logged(Java + "SHOWADMOB()"));
		Assert.Equal(1, logged(Java + "LOADADMOB()"));
		Assert.Equal(1, logged(Java + "GPLUS(false)"));
		Assert.Equal(1, logged("Analytics hit: pagesn/Menu"));
		Assert.Equal("", gameConfigs.myReferrer);
		kit.runActions(gameConfigs.LEVELCOMPLETE_page);
		Assert.Equal(1, logged("Chartboost.showInterstitial(Default)"));
		Assert.Equal(1, logged(Java + "GPLUS(true)"));
		kit.runActions(gameConfigs.INGAME_page);
		Assert.Equal(1, logged("Analytics hit: pagesn/INGame"));
		// Every page action found a receiver.
		Assert.Equal(0, logged("has no receiver"));
	}

	[Fact]
	public void AdMobWaitsForItsGapAndPreloadsBeforeIt()
	{
		// Timeline from launch at 0.1 s: the menu page shows AdMob, so the level-fail page right
		// after is refused. By 74.1 s only the first preload has run, and the second comes by 76.1
		// s. A show at 76.1 s is still refused, while one at 91.1 s goes through.
		gameConfigs kit = launcher(config("0_3_14_0"));
		kit.runActions(gameConfigs.MENU_page);
		kit.runActions(gameConfigs.LEVELFAIL_page);
		Assert.Equal(1, logged(Java + "SHOWADMOB()"));
		Host.Run(74);
		Assert.Equal(1, logged(Java + "LOADADMOB()"));
		Host.Run(2);
		Assert.Equal(2, logged(Java + "LOADADMOB()"));
		kit.runActions(gameConfigs.LEVELFAIL_page);
		Assert.Equal(1, logged(Java + "SHOWADMOB()"));
		Host.Run(15);
		kit.runActions(gameConfigs.LEVELFAIL_page);
		Assert.Equal(2, logged(Java + "SHOWADMOB()"));
	}

	[Fact]
	public void NoAdsStopsEveryAd()
	{
		// A NoAdsDone flag stored before launch survives the kit's start, and with it the menu
		// page makes no AdMob or Chartboost call.
		PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
		gameConfigs kit = launcher(config("0_1_1_0"));
		Assert.Equal("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
		kit.runActions(gameConfigs.MENU_page);
		Assert.Equal(0, logged(Java + "SHOWADMOB()"));
		Assert.Equal(0, logged(Java + "LOADADMOB()"));
		Assert.Equal(0, logged("Chartboost"));
	}

	[Fact]
	public void RatingPromptComesWhenNoAdIsShownAfterItsTime()
	{
		// AdmobTimer is pushed to 1000 so that no ad is shown and only the rating prompt is in
		// play. Running totals from launch: none at 30.1 s and one by 61.1 s, just past
		// ratingTimeInSec of 60. The count stays one at 239.1 s, reaches two at 242.1 s, and stops
		// once rated is stored as true.
		gameConfigs kit = launcher(config("0_3_4_0"));
		kit.runActions(gameConfigs.LEVELFAIL_page);
		kit.AdmobTimer = 1000;
		Assert.Equal(0, promptsAfter(30));
		Assert.Equal(1, promptsAfter(31));
		Assert.Equal(1, promptsAfter(178));
		Assert.Equal(2, promptsAfter(3));
		PlayerPrefs.SetString("rated", "true");
		Assert.Equal(2, promptsAfter(300));

		// The level-fail page after that many more seconds: the rating prompts shown so far.
		int promptsAfter(float seconds)
		{
			// Advances the host, fires the level-fail page and returns the running total of
			// prompts, so each check is cumulative.
			Host.Run(seconds, 0.5f);
			kit.runActions(gameConfigs.LEVELFAIL_page);
			return logged(Java + "SHOWRATING()");
		}
	}

	[Fact]
	public void PromoPopupShowsOnResultPagesAndReportsItsClick()
	{
		// The popup object is made only on the first result page. By default it sits at x 998.4
		// with width 230.4, which is 0.78 and 0.18 of the 1280 width.
		gameConfigs kit = launcher(config("0_3_1_1", promo: "need=\"true\" popupimg=\"" + file("popup") + "\" linkto=\"http://promo.example/app?id=com.other\""));
		Assert.False(GameObject.Find("New Game Object"));
		kit.runActions(gameConfigs.LEVELCOMPLETE_page);
		GameObject popup = GameObject.Find("New Game Object");
		Assert.Equal(998.4f, popup.guiTexture.GetScreenRect().x, 3);
		Assert.Equal(230.4f, popup.guiTexture.GetScreenRect().width, 3);
		// After placing it at the centre with size 0.1, the rect is 640, 360 and 128 square, which
		// is 0.1 of 1280.
		kit.setPoupPos(0.5f, 0.5f, 1);
		kit.setPoupSize(0.1f);
		Assert.Equal(new Rect(640, 360, 128, 128), popup.guiTexture.GetScreenRect());
		// A click inside the popup reports the click and logs the failed report. It still opens
		// the link with a referrer built from this bundle id.
		click(700, 400, false);
		Host.Frame(0.02f);
		Assert.Equal(1, logged("WWW http://gamestats.example/gamedownload/click.php?click_from=com.example.trains&click_to=com.other&click_type=mgpopup"));
		Assert.Equal(1, logged("Error at click to server.."));
		Assert.Equal(1, logged("Application.OpenURL(http://promo.example/app?id=com.other&referrer=com.example.trains_mgpopup)"));
		// The menu page hides the popup, the level-fail page shows it again and hidePoup hides it.
		// A click on the hidden popup sends no further report.
		kit.runActions(gameConfigs.MENU_page);
		Assert.False(popup.activeSelf);
		kit.runActions(gameConfigs.LEVELFAIL_page);
		Assert.True(popup.activeSelf);
		kit.hidePoup();
		Assert.False(popup.activeSelf);
		click(700, 400, false);
		Assert.Equal(1, logged("click.php"));
	}

	[Fact]
	public void MoreGamesAndTheBackKey()
	{
		// Without the web view, more games opens the mpad link directly, and Escape then quits.
		launcher(config(mpad: "need=\"true\" img1=\"\" img2=\"\" linkto=\"\" linktomgto=\"http://more.example/nowebview\""));
		gameConfigs.moreGames();
		Assert.Equal(1, logged("Application.OpenURL(http://more.example/nowebview)"));
		Host.PressKey(KeyCode.Escape);
		Host.Frame(0.02f);
		Assert.Equal(1, logged("Application.Quit()"));

		// With showWebview on, more games opens the in-app web view on the config's link. The
		// first Escape closes it, and the next one shows the exit page and quits.
		gameConfigs.mee.showWebview = true;
		gameConfigs.moreGames();
		Assert.Equal(1, logged(Java + "SHOWWEBVIEW(http://more.example/l)"));
		Host.PressKey(KeyCode.Escape);
		Host.Frame(0.02f);
		Assert.Equal(1, logged(Java + "HIDEWEBVIEW()"));
		Host.PressKey(KeyCode.Escape);
		Host.Frame(0.02f);
		Assert.Equal(1, logged(Java + "SHOWWEBVIEW(http://more.example/lexit)"));
		Assert.Equal(1, logged("Application.Quit()"));
	}

	[Fact]
	public void InstallIsReportedOncePerInstall()
	{
		// The install report is sent once and its failure logged. restart clears the log, and the
		// second launch sends no report.
		launcher();
		Assert.Equal(1, logged("WWW http://gamestats.example/gamedownload/installcount.php?gamesid=com.example.trains"));
		Assert.Equal(1, logged("Error at install to server.."));
		restart();
		launcher();
		Assert.Equal(0, logged("installcount.php"));
	}
}
