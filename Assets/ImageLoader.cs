using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the menu ad full screen while the loading scene waits, then loads the menu.
/// </summary>
public class ImageLoader : MonoBehaviour {

		public static ImageLoader mee;
		public bool isPortraitGame;
		public float menuLevelLoadTime = 3f;
		public string menuLevelName = "Menu";
		GameObject menuAd;

		void Awake()
		{
				mee = this;
		}

		// show is part 0 of the "st" value: "1" shows the ad. The menu is loaded either way.
		public void loadImageForMenuAd(string show, string imgPath)
		{
				if(show=="1") StartCoroutine(loadMenuAd(imgPath));
				Invoke("loadmenu", menuLevelLoadTime);
		}

		IEnumerator loadMenuAd(string imgPath)
		{
				var www = new WWW(imgPath);
				yield return www;
				// An ad that arrives after the menu is loaded is not shown.
				if (Application.loadedLevelName == menuLevelName) yield break;
				if (www.error == null){
					menuAd = new GameObject("MenuAd");
					menuAd.AddComponent("GUITexture");
					menuAd.transform.localScale = Vector3.zero;
					menuAd.transform.position = Vector3.zero;
					menuAd.guiTexture.pixelInset = new Rect(0,0,Screen.width,Screen.height);
					menuAd.guiTexture.texture = www.texture;
				}
				else{
					print("balatm menu ad NOT loaded="+www.error);
				}
		}

		void Update()
		{
				if(menuAd && Input.GetMouseButtonUp(0) && menuAd.guiTexture.HitTest(Input.mousePosition))
					Application.OpenURL(gameConfigs.menuAdClickLink);
		}

		void loadmenu()
		{
				Application.LoadLevel(menuLevelName);
		}
}
