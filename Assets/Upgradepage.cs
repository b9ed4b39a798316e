/*
 * Slides a set of upgrade-screen objects onto and off the screen with iTween and publishes the
 * active instance through a static field. Awake caches every object by scene name, so Upgradeup
 * and Upgradedown depend on those objects existing by then. Upgradeup also sets Menu.isupgrade
 * and, while trains 2 to 5 are all stored as locked, counts how often the screen opens so that
 * every fifth opening shows an alert. Upgradedown clears the flag and moves the same objects
 * off-screen.
 */
using UnityEngine;

public class Upgradepage : MonoBehaviour {


/// <summary>
/// Set in Awake; with more than one instance, the one that woke last is the one exposed.
/// </summary>
public static Upgradepage mee;
/// <summary>
/// Cached scene objects; any name that GameObject.Find does not match, or that is inactive at
/// Awake, stays null, and the matching tween calls then get a null target.
/// </summary>
GameObject  Upgradetitle, Upgradehome, Upgrademoregames, Footerup,Footerdown,Upgradedetails,Upgradebuy,
Select, Status, Next, Previous, Trainname, Money, upgradetrains, Cash;

void Awake () {

	mee = this;

	Cash = GameObject.Find("Cash");

	Upgradetitle = GameObject.Find("Upgradetitle");
	Upgradehome = GameObject.Find("Upgradehome");
	Upgrademoregames = GameObject.Find("Upgrademoregames");
	Footerup = GameObject.Find("Footerup");
	Footerdown = GameObject.Find("Footerdown");
	Upgradedetails = GameObject.Find("Upgradedetails");
	Upgradebuy = GameObject.Find("Upgradebuy");

	Select = GameObject.Find("Select");
	Status = GameObject.Find("Status");
	Next = GameObject.Find("Next");
	Previous = GameObject.Find("Previous");
	Trainname = GameObject.Find("Trainname");

	Money = GameObject.Find("Money");

	// Found under the scene name "unlock_trains", not under the field's own name.
	upgradetrains = GameObject.Find("unlock_trains");
}

void Start () {
	
}

/// <summary>
/// Shows the upgrade screen by scheduling staggered tweens. Each call starts new tweens, with no
/// check that the screen is already up.
/// </summary>
public void Upgradeup(){
	Menu.isupgrade = true;
	// All four keys must hold exactly "false". Any other stored value takes the else branch and
	// resets the counter.
	if(PlayerPrefs.GetString(gameEnum.Train2unlocked) == "false" &&
			PlayerPrefs.GetString(gameEnum.Train3unlocked) == "false" &&
			PlayerPrefs.GetString(gameEnum.Train4unlocked) == "false" &&
			PlayerPrefs.GetString(gameEnum.Train5unlocked) == "false") {
						Menu.upgradeshowed ++;
			// Example: with the counter at 4, this call makes it 5, so it resets to 0 and the
			// alert shows. The next four openings only count up to 4.
			if (Menu.upgradeshowed >= 5) {

			Menu.upgradeshowed = 0;
				NativeAlertExample.ShowAlertUpgrade();
			}
		}
		else{
			Menu.upgradeshowed =0 ;
		}

	// Delays run from 0.75 to 2 seconds, so the footer and details arrive first, then the title,
	// buttons and footer top, and Money and Cash last.
	iTween.MoveTo (Upgradetitle, iTween.Hash("y" , 0.92 , "time" , .5 , "delay" ,1.25 , "easetype", "easeOutExpo"));
	iTween.MoveTo (Upgradehome, iTween.Hash("y" , 0.025 , "time" , .5 , "delay" ,1.5 , "easetype", "easeOutExpo"));
	iTween.MoveTo (Upgrademoregames, iTween.Hash("y" , 0.025 , "time" , .5 , "delay" ,1.5 , "easetype", "easeOutExpo"));
	iTween.MoveTo (upgradetrains, iTween.Hash("y" , 0.01 , "time" , .5 , "delay" ,1.5 , "easetype", "easeOutExpo"));
	iTween.MoveTo (Footerup, iTween.Hash("y" , 0.88 , "time" , .5 , "delay" ,1.5 , "easetype", "easeOutExpo"));
	iTween.MoveTo (Footerdown, iTween.Hash("y" , 0	 , "time" , .5 , "delay" ,.75 , "easetype", "easeOutExpo"));
	iTween.MoveTo (Upgradedetails, iTween.Hash("x" , 0.71 , "time" , .5 , "delay" ,.75 , "easetype", "easeOutExpo"));
	iTween.MoveTo (Upgradebuy, iTween.Hash("y" , 0.23 , "time" , .5 , "delay" ,.75 , "easetype", "easeOutExpo"));

	// These take 0.01 seconds, so after the 0.5 second delay they jump into place. The fades below
	// then make them visible from 0.75 seconds on.
	iTween.MoveTo (Select, iTween.Hash("y" , 0.32 , "time" , .01f , "delay" ,.5 , "easetype", "easeOutExpo"));
	iTween.MoveTo (Status, iTween.Hash("y" , 0.23 , "time" , .01f , "delay" ,.5 , "easetype", "easeOutExpo"));
	iTween.MoveTo (Next, iTween.Hash("y" , 0.23 , "time" , .01f , "delay" ,.5 , "easetype", "easeOutExpo"));
	iTween.MoveTo (Previous, iTween.Hash("y" , 0.23 , "time" , .01f , "delay" ,.5 , "easetype", "easeOutExpo"));
	iTween.MoveTo (Trainname, iTween.Hash("y" , 0.23 , "time" , .01f , "delay" ,.5 , "easetype", "easeOutExpo"));

	iTween.FadeTo(Select,iTween.Hash("alpha" , 1 , "time" , .5  , "delay" , 1.25 , "easetype" , "easeOutExpo"));
	iTween.FadeTo(Status,iTween.Hash("alpha" , 1 , "time" , .5  , "delay" ,  1.5 , "easetype" , "easeOutExpo"));
	iTween.FadeTo(Next,iTween.Hash("alpha" , 1 , "time" , .5  , "delay" ,  1.25, "easetype" , "easeOutExpo"));
	iTween.FadeTo(Previous,iTween.Hash("alpha" , 1 , "time" , .5  , "delay" ,  1.5 , "easetype" , "easeOutExpo"));
	iTween.FadeTo(Trainname,iTween.Hash("alpha" , 1 , "time" , .5  , "delay" ,  .75 , "easetype" , "easeOutExpo"));

	iTween.MoveTo (Money, iTween.Hash("y" , .92 , "time" , .5 , "delay" , 2 , "easetype", "easeOutExpo"));
	iTween.MoveTo (Cash, iTween.Hash("y" , 0.99 , "time" , .5 , "delay" , 2 , "easetype", "easeOutExpo"));

}

/// <summary>
/// Hides the screen. The fades at 0.35 seconds run before the moves at 0.5 seconds, so the selector
/// controls vanish before they leave.
/// </summary>
public void Upgradedown(){
	Menu.isupgrade = false;
	iTween.MoveTo (Upgradetitle, iTween.Hash("y" ,1.5 , "time" , .25 , "delay" ,.5 , "easetype", "easeInExpo"));
	iTween.MoveTo (Upgradehome, iTween.Hash("y" ,-1.5 , "time" , .25 , "delay" ,.5 , "easetype", "easeInExpo"));
	iTween.MoveTo (Upgrademoregames, iTween.Hash("y" ,-1.5 , "time" , .25 , "delay" ,.5 , "easetype", "easeInExpo"));
	iTween.MoveTo (upgradetrains, iTween.Hash("y" ,-1.5 , "time" , .25 , "delay" ,.5 , "easetype", "easeInExpo"));
	iTween.MoveTo (Footerup, iTween.Hash("y" ,1.5 , "time" , .25 , "delay" ,.5 , "easetype", "easeInExpo"));
	iTween.MoveTo (Footerdown, iTween.Hash("y" ,-1.5 , "time" , .25 , "delay" ,.5 , "easetype", "easeInExpo"));
	iTween.MoveTo (Upgradedetails, iTween.Hash("x" ,1.5 , "time" , .25 , "delay" ,.5 , "easetype", "easeInExpo"));
	iTween.MoveTo (Upgradebuy, iTween.Hash("y" ,-1.5 , "time" , .25 , "delay" ,.5 , "easetype", "easeInExpo"));
	
	// Select waits 0.51 seconds instead of 0.5, a hundredth of a second after the others. Each
	// moves to -1.5 almost at once.
	iTween.MoveTo (Select, iTween.Hash("y" ,-1.5 , "time" , .01f , "delay" , .51 , "easetype", "easeInExpo"));
	iTween.MoveTo (Status, iTween.Hash("y" ,-1.5 , "time" , .01f , "delay" , .5 , "easetype", "easeInExpo"));
	iTween.MoveTo (Next, iTween.Hash("y" ,-1.5 , "time" , .01f , "delay" , .5 , "easetype", "easeInExpo"));
	iTween.MoveTo (Previous, iTween.Hash("y" ,-1.5 , "time" , .01f , "delay" , .5 , "easetype", "easeInExpo"));
	iTween.MoveTo (Trainname, iTween.Hash("y" ,-1.5 , "time" , .01f , "delay" , .5 , "easetype", "easeInExpo"));

	iTween.FadeTo(Select,iTween.Hash("alpha" , 0 , "time" , .01f  , "delay" , .35 , "easetype" , "easeInExpo"));
	iTween.FadeTo(Status,iTween.Hash("alpha" , 0 , "time" , .01f  , "delay" ,  .35 , "easetype" , "easeInExpo"));
	iTween.FadeTo(Next,iTween.Hash("alpha" , 0 , "time" , .01f  , "delay" ,  .35, "easetype" , "easeInExpo"));
	iTween.FadeTo(Previous,iTween.Hash("alpha" , 0 , "time" , .01f  , "delay" ,  .35 , "easetype" , "easeInExpo"));
	iTween.FadeTo(Trainname,iTween.Hash("alpha" , 0 , "time" , .01f  , "delay" ,  .35 , "easetype" , "easeInExpo"));

	// Money and Cash leave upward to 1.5, together with the title and footer top, while most other
	// parts exit downward.
	iTween.MoveTo (Money, iTween.Hash("y" , 1.5 , "time" , .25f , "delay" , .5 , "easetype", "easeInExpo"));
	iTween.MoveTo (Cash, iTween.Hash("y" , 1.5 , "time" , .25f , "delay" , .5 , "easetype", "easeInExpo"));
}

}
