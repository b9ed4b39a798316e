/*
 * At start, resizes the GUI texture of each direct child to fit the current screen.
 */
using UnityEngine;

public class Texturescale : MonoBehaviour {
    void Start()
    {
        foreach (Transform t in transform)
        {
            Guitexscale.buttoncalculations(t.guiTexture.pixelInset.width, t.guiTexture.pixelInset.height, 1280, 720);
            // Both sides are Screen.width divided by values that buttoncalculations sets from the
            // texture's size against 1280x720, and the inset is anchored at 0,0.
            t.guiTexture.pixelInset = new Rect(0, 0, (Screen.width / Guitexscale.ydashval), (Screen.width / Guitexscale.zval));
        }
    }
    void Update() {
    }
}
