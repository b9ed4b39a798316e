using UnityEngine;

/// <summary>
/// The more-games web view, which the Android side shows and hides.
/// </summary>
public class WebViewTest : MonoBehaviour {

		public static WebViewTest mee;
		public static bool ismoreGamesShowing;
		string moreGamesLink = "", exitLink = "";

		void Awake()
		{
				mee = this;
		}

		public void InitWebViewWithLinksMirono()
		{
				moreGamesLink = gameConfigs.moregameLinkNormal;
				exitLink = gameConfigs.moregamelinkExit;
		}

		public void myStart()
		{
				showWebView(moreGamesLink);
		}

		public void myStart2()
		{
				showWebView(exitLink);
		}

		// Nothing is shown before the links are set.
		void showWebView(string link)
		{
				if(link.Length==0) { print("balatm web view has no link yet"); return; }
				new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("SHOWWEBVIEW",link);
				ismoreGamesShowing = true;
		}

		public void hidWebView()
		{
				new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("HIDEWEBVIEW");
				ismoreGamesShowing = false;
		}
}
