using UnityEngine;

//the gameEnum class contains all the keys we wish to publicly access in our game. This way we get code completion for our PlayerPrefs keys

public class gameEnum : MonoBehaviour {

	public static string Score = "Score";
	
	public static string LevelsUnlocked = "LevelsUnlocked";

	public static string Train1unlocked="Train1";
	public static string Train2unlocked="Train2";
	public static string Train3unlocked="Train3";
	public static string Train4unlocked="Train4";
    public static string Train5unlocked = "Train5";
    public static string Train6unlocked = "Train6";

	
	/// <summary>
	/// These strings are PlayerPrefs keys, so changing any value orphans data already saved under
	/// the old key.
	/// </summary>
	public static string NoAds="NoAds";
	/// <summary>
	/// The key is literally "false", a name and not a stored flag value.
	/// </summary>
	public static string gplusclicked="false";
	/// <summary>
	/// Coins are saved under "coinscollected", not "Money".
	/// </summary>
	public static string Money="coinscollected";

	// Use this for initialization
	void Start () {
	
	}
}
