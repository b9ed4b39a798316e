using UnityEngine;

/// <summary>
/// Native alerts, shown by the Android side.
/// </summary>
public class NativeAlertExample : MonoBehaviour {

	public static void ShowAlertUpgrade () {
		new AndroidJavaClass("com.example.passmsg.MainActivity").CallStatic("showUnityMsg","All trains can be unlocked in the store.");
	}
}
