using UnityEngine;

/// <summary>
/// Sits in the Menu scene and holds the state that the menu and the levels share.
/// </summary>
public class Menu : MonoBehaviour {

	public static int Trainnumber = 1;
	public static int Levelnumber = 1;
	public static bool islevelcomplete;
	public static bool isupgrade;
	public static bool inlevel;
	public static int upgradeshowed;

	void Awake () {
		// Train 1 starts unlocked and trains 2 to 5 locked; a stored value is kept.
		if(!PlayerPrefs.HasKey(gameEnum.Train1unlocked)) PlayerPrefs.SetString(gameEnum.Train1unlocked,"true");
		foreach(string key in new string[]{gameEnum.Train2unlocked, gameEnum.Train3unlocked, gameEnum.Train4unlocked, gameEnum.Train5unlocked})
		{
			if(!PlayerPrefs.HasKey(key)) PlayerPrefs.SetString(key,"false");
		}
	}
}
