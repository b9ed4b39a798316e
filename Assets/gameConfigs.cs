/*
 * Fetches a remote XML ad configuration at startup, falling back to a backup URL and then a
 * bundled resource, and turns it into per-page action lists plus links and timing values. Game
 * code then calls runActions with a page name, which replays that page's actions: timed ads,
 * interstitials, rating prompts and a promo popup image, mostly through static calls into the
 * Android Java activity. The component persists across scenes and exposes itself through the
 * static mee field. Update watches the back key and taps on the popup, and small coroutines report
 * installs and clicks to a stats server.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;






public class gameConfigs : MonoBehaviour {


		/// <summary>
		/// Singleton set in Awake; the static moreGames method reaches instance state through it,
		/// so it must not run before Awake.
		/// </summary>
		public static gameConfigs mee;
		public static string imgLinkTo, needChartBoost;
		public int gameXML_ID ;
		/// <summary>
		/// After parsing, the ad preload delay becomes AdmobTimer-15 and adshowenAt becomes
		/// -AdmobTimer, so the first ad check passes right away.
		/// </summary>
		public int AdmobTimer = 90; //**change this on per Game basis..unless it takes default value 90 Seconds
		public string adMobID = "admobid";  //dont change..set on XML..
		bool needMenuAd;string menuAdImgPath = "";
		public bool needGplusOne;
		public static AndroidJavaClass jo;

		public string backupLink = "yourcompanypath/allcomman.xml"; //**change this on per Game basis..
		public string xmlPaths3 = "s3bucketpath/allcomman.xml";  //**change this on per Game basis..
		/// <summary>
		/// Zero disables the rating prompt entirely in showAbMobAdFinal5.
		/// </summary>
		public int ratingTimeInSec;

		//always change this properties on changing new XML pahs...
		float adshowenAt = -90;// sno need change
		/// <summary>
		/// requestAt is the delay before preloading the next ad once one is shown; popUpTiming is
		/// the base time for the rating prompt. Both, like adshowenAt, are overwritten at the end
		/// of xmlparseNSetData.
		/// </summary>
		int requestAt=75;
		float popUpTiming=1f;

		
		public string gameName = "yourgamename";
		public string localNotifText = "Tap to run now..";
		

		/// <summary>
		/// k and actionn are shared fields reused as loop counter and current action by loadActions
		/// and checkpages.
		/// </summary>
		int k; 
		string actionn = "";
		string popupImgLink = "";

		public static bool ForMobile= true;

		/// <summary>
		/// Action names per page, filled by checkpages from the XML digit codes and read through
		/// runActions; they are static and only ever appended to.
		/// </summary>
		public static List<string> MENUfs = new List<string>();
		public static List<string> INGAMEfs = new List<string>();
		public static List<string> LEVELCOMPLETEfs = new List<string>();
		public static List<string> LEVELFAILfs = new List<string>();
		
		/// <summary>
		/// Page names that callers pass to runActions; matching is plain string equality.
		/// </summary>
		public static string MENU_page = "menupage";
		public static string INGAME_page = "ingamepage";
		public static string LEVELCOMPLETE_page = "levelcompletpage";
		public static string LEVELFAIL_page = "levelfailpage";
		
		public static string ACTION_Rate = "Actionrate";
		public static string ACTION_Promo = "Actionpromo";
		public static bool promoRequire = false;
		public static string myReferrer="";
		public static string ACTION_Admob = "Actionadmob";
		public static string ACTION_Chart = "Actionchartboost";
		public static string moregameLinkNormal = "";
		public static string moregamelinkExit = "";
		public static string menuAdClickLink = "";
		/// <summary>
		/// PlayerPrefs key; the value "true" suppresses both ad kinds, and parsing seeds it with
		/// "false" when absent.
		/// </summary>
		public static string NoAdsDone = "noadsdata";
		/// <summary>
		/// Static, so the menu preloads an ad only on the first menu visit of the process.
		/// </summary>
		static bool firstTimeAdmob = true;
		public static string gamePackageID="";
		
		GameObject menuImg;
		/// <summary>
		/// Set when the config came from the bundled resource, which skips the web view setup after
		/// parsing.
		/// </summary>
		static bool fromLocal = false;
		static string nowebviewLink = "";
		public bool showWebview;

		public string xmlNameInResouse = "allcommon";
		
		TextAsset textAsset;
		

		/// <summary>
		/// Keeps this object alive across scene loads and reads the bundle id that the referrer
		/// suffix and stats URLs use.
		/// </summary>
		void Awake()
		{
				DontDestroyOnLoad(gameObject);	
				print("AWAke function called in gameconfigs");
				mee= this;
				gamePackageID = Application.bundleIdentifier;
		}
		
		
		
		
		
		/// <summary>
		/// Runs the placeholder checks first, then blocks on the primary download; on failure it
		/// hands off to loadBackupUrl and continues.
		/// </summary>
		IEnumerator Start()
		{
			if(ForMobile)
			{
				// The PlayerPrefs marker makes the install report run once per install.
				if(!PlayerPrefs.HasKey("firsttimeinstall"))
					{	PlayerPrefs.SetString("firsttimeinstall","true");
						StartCoroutine("installstore");
					}
			}
			
			if(gameName=="yourgamename")
			{								Debug.LogError("Nullll error gamename not mentioned...");
											jo= new AndroidJavaClass("com.example.passmsg.MainActivity");
											jo.CallStatic("showUnityMsg","Check: Game name Not mentioned..");
			}	
			// Falls back to 1 so the g1 node is read instead of a missing g0.
			if(gameXML_ID==0)
			{
											gameXML_ID=1;
											Debug.LogError("Nullll Error...You forgot to change gameXML_ID..?");
											jo= new AndroidJavaClass("com.example.passmsg.MainActivity");
											jo.CallStatic("showUnityMsg","Check: Xml ID not Mentioned.");
			}
			if(adMobID=="admobid")
			{
											Debug.LogError("Nullll Error...Admob ID..?");
											jo= new AndroidJavaClass("com.example.passmsg.MainActivity");
											jo.CallStatic("showUnityMsg","Check: Admob ID not Mentioned.");
			}

			var www = new WWW(xmlPaths3);
			yield return www;
			if (www.error == null){
				xmlparseNSetData(www.text);
			}
			else{
				Debug.Log("Unity XMl S3 ERROR111: "+ www.error );
				StartCoroutine(loadBackupUrl());
				Analytics.gua.sendEventHit("gamexml","s3error");
			}
			
			// Runs after the primary fetch attempt, whichever way it went.
			jo= new AndroidJavaClass("com.example.passmsg.MainActivity");
			jo.CallStatic("SetIDsToJar",adMobID, gameName);
	
			
			// Loaded after loadBackupUrl has started, but that coroutine suspends on its own
			// download first, so textAsset is normally set before forlocalXML reads it.
			textAsset = (TextAsset)Resources.Load(xmlNameInResouse);
			if(textAsset==null)
			{					jo= new AndroidJavaClass("com.example.passmsg.MainActivity");
								jo.CallStatic("showUnityMsg","Check: Not Found "+xmlNameInResouse+" XML in Resource");						
			}
		}





		/// <summary>
		/// Second remote source; if it also fails, parsing comes from the bundled resource via
		/// forlocalXML.
		/// </summary>
		IEnumerator loadBackupUrl()
		{var www = new WWW(backupLink);
			yield return www;
			if (www.error == null){		Debug.Log("Balutm xml is loading from backup path");
										xmlparseNSetData(www.text);
			}
			else{						Debug.Log("Unity XMl Backup ERROR22: "+ www.error );
										Analytics.gua.sendEventHit("gamexml","backupsiteerror");
										forlocalXML();
			}
		
		}		
		
		
		
		/// <summary>
		/// Ads are throttled by time: with AdmobTimer 90 and adshowenAt -90, a call at 5s shows an
		/// ad, sets adshowenAt to 5 and preloads at 80s, 15s before the next ad is allowed at 95s.
		/// When throttled, the rating prompt may appear instead.
		/// </summary>
		void showAbMobAdFinal5()
		{
				print("balatm showAbMobAd in showAbMobAdFinal");
				if(Time.time>adshowenAt+AdmobTimer && PlayerPrefs.GetString(NoAdsDone)!="true")
				{
					adshowenAt = Time.time;
					print ("balatm unity showing admob1");
					new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("SHOWADMOB");
					Invoke("nextRequest", requestAt);
				}
				else
				{				print("balatm showing rating1");
							// With ratingTimeInSec 60 and popUpTiming 10, the prompt is allowed
							// after 70s; shown at 100s, popUpTiming becomes 220, so the next one
							// waits until 280s.
							if(ratingTimeInSec!=0 && Time.time>popUpTiming+ratingTimeInSec)
							{
							if(PlayerPrefs.GetString("rated")=="false")
								{new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("SHOWRATING");
								print("balatm showing rating2");
								popUpTiming = Time.time + ratingTimeInSec*2;
								}
							else
							{	print("mirono tm already rated..");

							}
							}
							else
							{	print("balatm no rating popup..");
							}
							
				
				}
				
		}

		
		/// <summary>
		/// Invoked requestAt seconds after an ad is shown, to have the next one loaded before the
		/// throttle opens.
		/// </summary>
		void nextRequest()
		{		new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("LOADADMOB");
				print("balatm requesteddd admob...");

		}

		/// <summary>
		/// Back key quits the app unless a web view is configured, in which case it toggles the
		/// more-games view instead.
		/// </summary>
		void forRateCheck()
		{
			if (Input.GetKeyDown(KeyCode.Escape)) { 
				Debug.Log("unity Clicked...onEscp");
				if(!showWebview) Application.Quit(); else{
				if(WebViewTest.ismoreGamesShowing)
										{	Debug.Log("unity Hidinggg clicked hidWebView"); 
											WebViewTest.mee.hidWebView();
										} else {
											Debug.Log("unity EEEEEEEEEEEEEscape clicked"); 
											WebViewTest.mee.myStart2();
										}
				}
			}
		}


		/// <summary>
		/// Schedules one reminder 86400 seconds (24 hours) ahead; called at the end of every parse.
		/// </summary>
		void localnotif()
		{
			PushNotificationsAndroid push = new PushNotificationsAndroid();
		    push.scheduleLocalNotification(localNotifText, 24*60*60);

		}
	   
	   /// <summary>
	   /// A mouse-up also fires for a touch release, so this covers popup taps on devices.
	   /// </summary>
	   void Update() { forRateCheck();
		   				if (Input.GetMouseButtonUp(0))
							{
							MovementControl(Input.mousePosition);
							}

    }






		/// <summary>
		/// Does nothing on non-mobile builds; otherwise runs the page's action list, then
		/// page-specific extras such as the social bar, analytics and popup visibility.
		/// </summary>
		public void runActions(string actionn)
		{
			if(!ForMobile)	{ print("runActions..You Don't Have Mobile..?"+actionn );return;
							}

			print ("balatm Running ADActions"+actionn+" firsttimeAd"+firstTimeAdmob+" myscene="+Application.loadedLevelName);
			if(actionn==MENU_page)
			{
							loadActions(MENUfs);
							jo = new AndroidJavaClass("com.example.passmsg.MainActivity");
							jo.CallStatic("GPLUS","false");
							Analytics.gua.sendEventHit("pagesn","Menu");
						// Preloads one ad on the first menu visit unless ads were bought off.
						if(firstTimeAdmob && PlayerPrefs.GetString(NoAdsDone)!="true" ){
						jo = new AndroidJavaClass("com.example.passmsg.MainActivity");
						jo.CallStatic("LOADADMOB");
						print ("balatm requesteddd admob...");
						firstTimeAdmob=false;
						}
			
			
				if(menuImg) menuImg.SetActive(false);
				print("balatm in Menupage_________________");


				// The referrer comes from the Java side and is forwarded by SendMessage to
				// components on this same GameObject.
				string referrer = new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic<string>("getReferrernow"); //Added on jan 10 2015 referrer

				print("balatm got referrer in Menu page UnityDLL..SendingMessage "+referrer );
				gameObject.SendMessage ("myreferrer",referrer); //again sending to launcher


			}
			else if(actionn==INGAME_page)
			{
										loadActions(INGAMEfs);
										jo = new AndroidJavaClass("com.example.passmsg.MainActivity");
										jo.CallStatic("GPLUS","false");
										
										print("balatm in Inmgame_________________");
										if(menuImg) menuImg.SetActive(false);
										Analytics.gua.sendEventHit("pagesn","INGame");
			}
			else if(actionn==LEVELCOMPLETE_page)
			{
										loadActions(LEVELCOMPLETEfs);
										print("balatm in LEVELCOMPLETE_page_____________________");
										// The social bar is shown only on level-end pages when
										// enabled; menu and in-game pages hide it.
										if(needGplusOne)
										{
											jo = new AndroidJavaClass("com.example.passmsg.MainActivity");
											jo.CallStatic("GPLUS","true");
										}
										
										
										// The promo popup is shown on level complete and level
										// fail and hidden on menu and in-game.
										if(menuImg) menuImg.SetActive(true);
										Analytics.gua.sendEventHit("pagesn","LComplete");
			}
			else if(actionn==LEVELFAIL_page)
			{
										loadActions(LEVELFAILfs);//added on jan10 2015
										print("balatm in LEVELFAIL_page__________________");
										if(needGplusOne)
										{
											jo = new AndroidJavaClass("com.example.passmsg.MainActivity");
											jo.CallStatic("GPLUS","true");
										}
										
										if(menuImg) menuImg.SetActive(true);
										Analytics.gua.sendEventHit("pagesn","LFail");
			}
						
			
		}
		
		


		public void hideGplusBar()
		{jo = new AndroidJavaClass("com.example.passmsg.MainActivity");
			jo.CallStatic("GPLUS","false");
		}



		/// <summary>
		/// Runs actions in list order; the timed-ad action goes through the throttle, the
		/// interstitial action sends showInterstitial to this GameObject unless ads are off, and
		/// any other name is ignored.
		/// </summary>
		void loadActions(List<string> allActions)
		{
			for(k=0;k<allActions.Count; k++)
				{				actionn= allActions[k];
								Debug.Log("unity Run Action****************"+actionn);
								if(actionn==ACTION_Admob){
									showAbMobAdFinal5();
								}else
								if(actionn==ACTION_Chart)
								{
									if(PlayerPrefs.GetString(NoAdsDone)!="true")
											{						gameObject.SendMessage("showInterstitial");
											}
								}
				}
		}
		

		
		/// <summary>
		/// Without a web view it opens nowebviewLink only when that link is longer than two
		/// characters; otherwise it silently does nothing.
		/// </summary>
		public static void moreGames()
		{					if(!mee.showWebview) 		{	if(nowebviewLink.Length>2) // Is there any specific weview link for Android..
																Application.OpenURL(nowebviewLink);
											}
							else{
									WebViewTest.mee.myStart();
								}
		}

		/// <summary>
		/// Each character '1' to '4' adds the action to the menu, in-game, level complete or level
		/// fail list; other characters are ignored. For example "13" adds to menu and level
		/// complete, and "11" adds to menu twice, so the action runs twice there.
		/// </summary>
		void checkpages(string keyys, string actionn)
		{
			for(k=0;k<keyys.Length; k++)
			{
									if(keyys[k]=='1'){//MENU
													print("balutm Action Menu="+actionn);
													MENUfs.Add(actionn);
									}
									else if(keyys[k]=='2'){//INGAM
														  print("balutm Action Ingame="+actionn);
														 INGAMEfs.Add(actionn);
									}
									else if(keyys[k]=='3'){//LEVELCOMPLETE
														 print("balutm Action LevelComplete="+actionn);
														 LEVELCOMPLETEfs.Add(actionn);
									}
									else if(keyys[k]=='4'){//LEVELFAIL
														 print("balutm Action Levelfail="+actionn);
														 LEVELFAILfs.Add(actionn);
									}
			}
		}





		/// <summary>
		/// Builds a persistent GUITexture sized to a square 18% of the screen width and placed at
		/// viewport point (0.78, 0.38); it starts inactive until runActions shows it. Zero scale
		/// lets pixelInset alone set the size.
		/// </summary>
		IEnumerator LoadPopup(string popupImg) { 
				Debug.Log("----- IEnumerator LoadImage----:"+"imgg" );
				var www = new WWW(popupImg);
				yield return www;
				if (www.error == null){
					menuImg = new GameObject();
					DontDestroyOnLoad(menuImg);
					menuImg.AddComponent("GUITexture");
					menuImg.transform.localScale = Vector3.zero;
					menuImg.guiTexture.pixelInset= new Rect(0f,0f,Screen.width*0.18f,Screen.width*0.18f);
					menuImg.transform.position =  new Vector3 (0.78f, 0.38f,11);
					menuImg.guiTexture.texture = www.texture;
					menuImg.SetActive(false);//not needed, disable from LoadingScene...
					
				}
				else{
					print("balatm popup png NOT loaded=");
				}
		}
		
		/// <summary>
		/// xx and yy are viewport coordinates as used for the default position; zz is the z value.
		/// </summary>
		public void setPoupPos(float xx, float yy, int zz)
		{ if(menuImg) menuImg.transform.position =  new Vector3(xx,yy,zz);
		}
	
		
		
		/// <summary>
		/// allsize is a fraction of screen width used for both sides, keeping the image square.
		/// </summary>
		public void setPoupSize(float allsize)
		{ if(menuImg) menuImg.guiTexture.pixelInset= new Rect(0f,0f,Screen.width*allsize,Screen.width*allsize);
		}
		
		public void hidePoup()
		{if(menuImg &&menuImg.activeInHierarchy)menuImg.SetActive(false);
		}

		/// <summary>
		/// Only logs the scene name; both scene branches are empty.
		/// </summary>
		void OnLevelWasLoaded(int level)
		{
				Debug.Log("balutm levelWasLoaded="+Application.loadedLevelName);
				if(Application.loadedLevelName=="LoadingScene" )
				{
				
				}
				else if(Application.loadedLevelName=="cartMenu" )
				{
				}
		}




		// If we have a touch on screen, process it
	   void MovementControl(Vector2 position)
		{
				
				// Acts only while the popup is active; a hit reports the click, using the link
				// text between the first and second '=' as the target, then opens the link,
				// appending a referrer parameter unless the link already has one.
				if(menuImg && menuImg.guiTexture && menuImg.activeInHierarchy)
				{
							
							if(menuImg.guiTexture.GetScreenRect().Contains(position))
							{	Analytics.gua.sendEventHit("pages","popupadclick");
								mee.clickstorePHP(popupImgLink.Split('=')[1],"mgpopup");
								if(popupImgLink.Contains("referrer"))
								{								Application.OpenURL(popupImgLink);
								}
								else
								{								Application.OpenURL(popupImgLink+"&referrer="+gamePackageID+"_mgpopup");//fasterr
											
								}
							}
				}
		}
		
		
		
		
		/// <summary>
		/// Sets fromLocal before parsing so the web view setup is skipped, and parses only if the
		/// resource text is longer than two characters.
		/// </summary>
		void forlocalXML()
		{fromLocal= true;
			if(textAsset!=null && textAsset.text.Length>2)
				xmlparseNSetData(textAsset.text);
		}

		/// <summary>
		/// Expects root gameconfigs with mpad, g&lt;gameXML_ID&gt;, mg1/mg2 and promo nodes;
		/// portrait games read img1/mg1, others img2/mg2. The st attribute splits on '_': part 0
		/// goes to the menu ad image loader, parts 1 and 2 are page digit codes for the
		/// interstitial and timed-ad actions, and part 3 equal to 1 loads the promo popup. For
		/// "x_14_23_1", interstitials run on menu and level fail and timed ads run in-game and on
		/// level complete.
		/// </summary>
		void xmlparseNSetData(string wwwtext)
		{ 				XmlDocument doc = new XmlDocument();
				        doc.LoadXml(wwwtext);
						Debug.Log("xml taken from S3 server");
				        XmlNode menuAD = doc.SelectNodes("gameconfigs/mpad")[0];
						if(menuAD.Attributes.GetNamedItem("need").Value=="true")
						{
							if(ImageLoader.mee.isPortraitGame)
								menuAdImgPath = menuAD.Attributes.GetNamedItem("img1").Value;
							else
								menuAdImgPath = menuAD.Attributes.GetNamedItem("img2").Value;
							needMenuAd = true;
							menuAdClickLink = menuAD.Attributes.GetNamedItem("linkto").Value;
							// linktomgto is optional; when absent the null attribute throws and
							// the catch leaves nowebviewLink unchanged.
							try{			nowebviewLink = menuAD.Attributes.GetNamedItem("linktomgto").Value;
							}catch(System.Exception er) {print("balutm not found linktomgto in XML" +er);}
							print("menu link to "+menuAdClickLink);
						}
						XmlNode allactionGp = doc.SelectNodes("gameconfigs/g"+gameXML_ID)[0];
						string[] responptions = allactionGp.Attributes.GetNamedItem("st").Value.Split('_');
						if(needMenuAd) if(responptions[0]!=null) ImageLoader.mee.loadImageForMenuAd(responptions[0],menuAdImgPath);
						
						if(responptions[1]!=null) checkpages(responptions[1],ACTION_Chart);
						if(responptions[2]!=null) checkpages(responptions[2],ACTION_Admob);
						
						XmlNode moregamesLink;
						
						if(ImageLoader.mee.isPortraitGame)
							moregamesLink = doc.SelectNodes("gameconfigs/mg1")[0];
						else moregamesLink = doc.SelectNodes("gameconfigs/mg2")[0];
						
						moregameLinkNormal = moregamesLink.Attributes.GetNamedItem("linkto").Value;
						moregamelinkExit = moregamesLink.Attributes.GetNamedItem("exitlinkto").Value;
						
						XmlNode allpromoPopUp = doc.SelectNodes("gameconfigs/promo")[0];
						if(allpromoPopUp.Attributes.GetNamedItem("need").Value=="true" &&responptions[3]!=null)
						{				int getval; int.TryParse(responptions[3], out getval);
										if(getval==1)
										{
										StartCoroutine(LoadPopup(allpromoPopUp.Attributes.GetNamedItem("popupimg").Value));
										popupImgLink = allpromoPopUp.Attributes.GetNamedItem("linkto").Value;
										}
						}
						
						if(!fromLocal)
							WebViewTest.mee.InitWebViewWithLinksMirono();
						
						// Resets the throttle so the first timed ad is allowed immediately and the
						// rating clock starts from parse time.
						requestAt = AdmobTimer-15;
						adshowenAt = -AdmobTimer;
						popUpTiming = Time.time;
						print("Pellato(TM) Adsetup_Version_5.5 Jan 2015, this Should Be ONE time only ***********balatm.requestAt:"+requestAt+"adshowenAt:"+adshowenAt);
						
						// Seeds default PlayerPrefs values only when absent, keeping purchases and
						// ratings already stored.
						if(!PlayerPrefs.HasKey(NoAdsDone)) PlayerPrefs.SetString(NoAdsDone,"false");
						
						if(!PlayerPrefs.HasKey("rated")) PlayerPrefs.SetString("rated","false");
						
						// Without a menu ad, the menu scene loads after ImageLoader's configured
						// delay.
						if(!needMenuAd)
						{			Debug.Log("balutm No need menuAd going menu"); 
									Invoke("loadmenusomedelay",ImageLoader.mee.menuLevelLoadTime);
						}
						localnotif();
	}




				void loadmenusomedelay()
				{Application.LoadLevel(ImageLoader.mee.menuLevelName);
				}



		/// <summary>
		/// Fire-and-forget; errors are only logged by clickstore.
		/// </summary>
		public void clickstorePHP(string to, string typee)
		{	StartCoroutine(clickstore(to, typee));
		}	
		
		
		IEnumerator clickstore(string to, string typee) { 
				
				var www = new WWW("http://gamestats.example/gamedownload/click.php?click_from="+gamePackageID+"&click_to="+to+"&click_type="+typee);
				yield return www;
				if (www.error == null){
					print("balatm stored click to server.."+to+" "+typee);
					
				}
				else{
					print("Error at click to server.."+ www.error);
				}
		}		
				
				
				
				
				
				
				
		/// <summary>
		/// Started once per install from Start; the result is only logged.
		/// </summary>
		IEnumerator installstore() { 
				
				var www = new WWW("http://gamestats.example/gamedownload/installcount.php?gamesid="+gamePackageID);
				yield return www;
				if (www.error == null){
					print("balatm stored install to server..");
					
				}
				else{
					print("Error at install to server.."+ www.error);
				}
		}	
			
		
		
		
}
