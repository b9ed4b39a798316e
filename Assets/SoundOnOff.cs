/*
 * Stores a sound on/off setting in PlayerPrefs under the key Sound, applies it to
 * AudioListener.volume and shows the matching texture on this object's GUITexture, and a click on
 * that texture flips it.
 */
using UnityEngine;

public class SoundOnOff : MonoBehaviour 
{

    public Texture onTexture;
    public Texture OffTexture;

    void Start()
    {
        FirstTimeSoundOn();
       CheckSound();
    }

    void Update()
    {
        if (guiTexture.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
        {
            SwitchSound();
        }
    }

    void FirstTimeSoundOn()
    {
        // GetInt returns 0 when the key is absent, so On is written as the default only on the
        // first run.
        if(PlayerPrefs.GetInt("OneTimeSoundCheck") == 0)
        {
			Debug.Log("SoundOn");	
            PlayerPrefs.SetString("Sound","On");
            PlayerPrefs.SetInt("OneTimeSoundCheck",1);

            AudioListener.volume = 1;
        }
    }
    
    void CheckSound()
    {
        // Any stored value other than On, including a missing key, counts as off.
        if (PlayerPrefs.GetString("Sound") != "On")
        {
            AudioListener.volume = 0;
			guiTexture.texture = OffTexture;
        } 
        else
        {
            AudioListener.volume = 1;
			guiTexture.texture = onTexture;
        }  
    }

    void SwitchSound()
    {
        if (PlayerPrefs.GetString("Sound") != "On")
        {
            guiTexture.texture = onTexture;
			Debug.Log("On");	
            PlayerPrefs.SetString("Sound", "On");
            AudioListener.volume = 1;
        }

        else
        {
            AudioListener.volume = 0;
            guiTexture.texture = OffTexture;
            PlayerPrefs.SetString("Sound", "Off");
			Debug.Log("Off");
        }
    }
}
