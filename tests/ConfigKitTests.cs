using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Jobs 1 to 7: the ad and config kit on the LoadingScene's launcher object.
public class ConfigKitTests : Scene
{
	static gameConfigs launcher(string server = "s3bucketpath/allcomman.xml", string backup = "yourcompanypath/allcomman.xml")
	{
		Application.bundleIdentifier = "com.example.trains";
		GameObject go = make("Launcher");
		gameConfigs config = go.AddComponent<gameConfigs>();
		config.gameName = "Trains";
		config.gameXML_ID = 1;
		config.adMobID = "ca-app-pub-1";
		config.xmlPaths3 = server;
		config.backupLink = backup;
		go.AddComponent<ImageLoader>().menuLevelLoadTime = 1;
		go.AddComponent<WebViewTest>();
		go.AddComponent<Launcher>();
		return config;
	}

	[Fact]
	public void ConfigLoadFallsBackToTheBundledFileAndLoadsTheMenu()
	{
		launcher();
		Host.Run(0.5f);
		Assert.Equal(1, logged("Unity XMl S3 ERROR111"));
		Assert.Equal(1, logged("Unity XMl Backup ERROR22"));
		Assert.Equal(new List<string> { gameConfigs.ACTION_Admob }, gameConfigs.MENUfs);
		Assert.Empty(gameConfigs.INGAMEfs);
		Assert.Equal(new List<string> { gameConfigs.ACTION_Chart }, gameConfigs.LEVELCOMPLETEfs);
		Assert.Equal(new List<string> { gameConfigs.ACTION_Admob }, gameConfigs.LEVELFAILfs);
		Assert.Equal("false", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
		Assert.Equal("false", PlayerPrefs.GetString("rated"));
		Assert.Equal(1, logged("Local notification in 86400 s"));
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(1);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(0, logged("Error: System."));
	}
}
