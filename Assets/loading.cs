/*
 * Runs the loading screen. Start stretches the background over the screen, scales the GUI textures
 * of the Loadinggroup children, and slides the train with iTween. Update polls the streaming
 * progress of levelname. When the progress reaches 1, Update starts one delayed load.
 */
using UnityEngine;
using System.Collections;

public class loading : MonoBehaviour {
	
    #region Dimensions
    public static string levelname;
    public static int levelnumber;
    public static GUITexture LoadingText;
    public Transform Loadinggroup;
    private GUITexture bg;
    #endregion

    private void Awake() {
    }

    void Start()
    {
        LoadingText = GameObject.Find("Loadingtexat").guiTexture;
        // These are viewport coordinates: 72% across and 5% up, with a z of 50.
        LoadingText.transform.position = new Vector3(0.72f, 0.05f, 50.0f);
        GameObject.Find("Loadingbg").guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

        foreach (Transform t in Loadinggroup)
        {
            Guitexscale.buttoncalculations(t.guiTexture.pixelInset.width, t.guiTexture.pixelInset.height, 1280, 720);
            t.guiTexture.pixelInset = new Rect(0, 0, (Screen.width / Guitexscale.ydashval), (Screen.width / Guitexscale.zval));
        }

        iTween.MoveTo(GameObject.Find("Loadingtrain"), iTween.Hash("x", 0.6, "time", 15, "delay", 0.5, "easeType", "easeOutExpo"));
    }

    /// <summary>
    /// Set before the coroutine starts, so later frames at full progress don't start a second load.
    /// </summary>
    private bool isloading;

    void Update()
    {
        float load = Application.GetStreamProgressForLevel("" + levelname);
        // Once the level has streamed in, one coroutine waits the progress value (1) in seconds
        // and loads it.
        if (load >= 1 && !isloading)
        {
            isloading = true;
            StartCoroutine(waittoload(load));
        }
    }

    IEnumerator waittoload(float sec)
    {
        yield return new WaitForSeconds(sec);
        // The scene is picked by Menu.Levelnumber, not by levelname. For example, Levelnumber 3
        // loads "Level3".
        Application.LoadLevel("Level" + Menu.Levelnumber);
    }
}
