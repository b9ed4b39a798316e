/*
 * Pulses the alpha of this renderer's material every frame by moving FadeTime between about 1 and
 * 4.9 at ten units per second.
 */
using UnityEngine;

public class _boost : MonoBehaviour {
	
	public float FadeTime = 2f;
    private float FadeMax;
	private bool fadein;// if true fade in ,if false fade out
	private bool fadeout;
	
	public float Timerepeat;

	 void Start()
	{
		FadeMax = FadeTime;
		fadein =true;
	} 
	 
	void Update () 
	{
		fadeIn();
	}
	

    void fadeIn()
    {
        Color color = renderer.material.color;
        // With the default FadeTime of 2 and a Timerepeat of 2, the ratio runs from 0.5 to 2.45,
        // so InverseLerp clamps alpha between 0.25 and 1.
        float fadeAmount = Mathf.InverseLerp(0.0f,Timerepeat,FadeTime/FadeMax);

        color.a = fadeAmount;
        renderer.material.color = color;
        
		if(fadein)
		{
		 FadeTime -= Time.deltaTime * 10f;
		 if(FadeTime<=1f)
		   {fadein =false;}
		  }else
		   {
		    FadeTime +=Time.deltaTime * 10f;
		    if(FadeTime>=4.9f)
		     {fadein = true;}  
		    }
    }
	
}
