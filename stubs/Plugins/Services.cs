// Stand-ins for outside services that are not rebuilt here: Chartboost's interstitials, the analytics hits and
// Android's local notifications. Each logs what it was asked.
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public override string ToString() { return name; }
	}

	public static class Chartboost
	{
		public static void showInterstitial(CBLocation location) { Debug.Log("Chartboost.showInterstitial(" + location + ")"); }
	}
}

public class Analytics
{
	public static Analytics gua = new Analytics();
	public void sendEventHit(string category, string action) { Debug.Log("Analytics hit: " + category + "/" + action); }
}

public class PushNotificationsAndroid
{
	public void scheduleLocalNotification(string text, int seconds) { Debug.Log("Local notification in " + seconds + " s: " + text); }
}
