/*
 * Toggles global audio when this GUI texture is clicked. Any nonzero volume goes to 0 and shows
 * the Mute texture. A volume of zero returns to 1 and shows Unmute.
 */
using UnityEngine;

public class mute1 : MonoBehaviour {
    public Texture2D Mute;
    public Texture2D Unmute;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition))
        {
            if (AudioListener.volume != 0) 
            {
                AudioListener.volume = 0;
                guiTexture.texture = Mute;
            }
            else
            {
                AudioListener.volume = 1.0f;
                guiTexture.texture = Unmute;
            }
        }

	}
}
