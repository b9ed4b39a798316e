using UnityEngine;
using ChartboostSDK;

/// <summary>
/// Sits beside gameConfigs on the launcher object and receives its messages.
/// </summary>
public class Launcher : MonoBehaviour {

		void showInterstitial()
		{
				Chartboost.showInterstitial(CBLocation.Default);
		}

		void myreferrer(string referrer)
		{
				gameConfigs.myReferrer = referrer;
		}
}
