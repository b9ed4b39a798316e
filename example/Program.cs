// The host's part for the first scene, as Unity would play it: builds the LoadingScene's launcher object with
// its inspector settings, runs frames until the menu is loaded, then opens the Menu scene and runs its page
// actions. An optional argument is the config URL (xmlPaths3).
using System;
using UnityEngine;

Application.bundleIdentifier = "com.example.trains";
GameObject launcher = new GameObject("Launcher");
gameConfigs config = launcher.AddComponent<gameConfigs>();
config.gameName = "Trains";
config.gameXML_ID = 1;
config.adMobID = "ca-app-pub-0000000000000000/0000000000";
if (args.Length > 0) config.xmlPaths3 = args[0];
launcher.AddComponent<ImageLoader>().menuLevelName = "Menu";
launcher.AddComponent<WebViewTest>();
launcher.AddComponent<Launcher>();

GameObject splash = new GameObject("Splash");
splash.transform.parent = launcher.transform;
splash.AddComponent<SplasLoading>().SplasScreen = splash.AddComponent<GUITexture>();

for (int frame = 0; frame < 3000 && Application.loadedLevelName != "Menu"; frame++) Host.Frame(0.02f);
Console.WriteLine("host: loaded level " + Application.loadedLevelName + " at " + Time.time + " s");
Host.Frame(0.02f);
Console.WriteLine("host: splash " + (splash ? "still shown" : "gone"));

new GameObject("Menu").AddComponent<Menu>();
gameConfigs.mee.runActions(gameConfigs.MENU_page);
Host.Run(3);
Console.WriteLine("host: done at " + Time.time + " s");
