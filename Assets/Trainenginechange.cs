/*
 * Shows the one child train model that matches the static Menu.Trainnumber and, in the Menu scene,
 * sets the GUI textures for that train's lock state, buy button, details and name. Awake caches
 * the details and name objects, then Start runs changeengine once. changeengine first toggles the
 * children, then calls checktrainlocks, which reads the train's unlock flag from PlayerPrefs and
 * loads textures by name from Resources.
 */
using UnityEngine;

public class Trainenginechange : MonoBehaviour 
{
	Transform parent;
	/// <summary>
	/// Cached in Awake so that checktrainlocks can reach them later; GameObject.Find returns only
	/// active objects, so both must be active when this component awakes.
	/// </summary>
	GameObject Traindetails ,Trainname;
	private void Awake()
	{
		Traindetails =GameObject.Find("Upgradedetails");
		Trainname = GameObject.Find("Trainname");
	}
	void Start () 
	{
		parent = transform;
		// Applies only to the first train in the Menu scene; the changeengine call below then
		// assigns the Select texture again through checktrainlocks.
		if(Application.loadedLevelName == "Menu" && Menu.Trainnumber ==1)
		{
			GameObject.Find("Select").guiTexture.texture = Resources.Load(string.Empty) as Texture2D;
		}
		changeengine();
	}
	
	/// <summary>
	/// Public so it can be run again after Menu.Trainnumber changes; it reads the static value on
	/// each call instead of keeping its own copy.
	/// </summary>
	public void changeengine()
	{
	  foreach(Transform child in transform)
	  {
		 // Compares each direct child's name with "Train" plus the number, so 3 matches "Train3";
		 // every other child is switched off, and if no child matches, all of them end up
		 // inactive.
		 if(child.name == "Train"+Menu.Trainnumber)
		 {
		   child.gameObject.SetActive(true);
		 }else
		   child.gameObject.SetActive(false);
		}
		
		// Lock, buy and label textures are refreshed only in the Menu scene; in any other scene
		// only the model switch above happens.
		if(Application.loadedLevelName == "Menu")
		{
		  checktrainlocks();
		}
	 }
	
	/// <summary>
	/// The numbers 1 to 6 each have their own block, and any other number leaves every texture
	/// unchanged. A train counts as unlocked only when its PlayerPrefs string is exactly "true", so
	/// a missing key or any other stored value shows the Lock and buy textures.
	/// </summary>
	void checktrainlocks()
	{
		if(Menu.Trainnumber ==1)
		{
		   if(PlayerPrefs.GetString(gameEnum.Train1unlocked) =="true")
		   {
			 GameObject.Find("Select").guiTexture.texture = Resources.Load("Unlock") as Texture2D;
			 GameObject.Find("Status").guiTexture.texture = Resources.Load("Available") as Texture2D;
			 GameObject.Find("Upgradebuy").guiTexture.texture = Resources.Load(string.Empty) as Texture2D;
			 
		   }
		  else
		  {
			 GameObject.Find("Select").guiTexture.texture = Resources.Load("Lock") as Texture2D;
			 // The buy texture name is one behind the train number: train 1 uses "Buynow", train 2
			 // "Buynow1", and so on up to train 6 with "Buynow5".
			 GameObject.Find("Upgradebuy").guiTexture.texture = Resources.Load("Buynow") as Texture2D;
			 GameObject.Find("Status").guiTexture.texture = Resources.Load(string.Empty) as Texture2D;
			 
		  }
		 
		 // The details and name textures are set whether or not the train is unlocked, from paths
		 // that end in the train number.
		 Traindetails.guiTexture.texture =Resources.Load("Traindetails/Train1") as Texture2D;		 
		 Trainname.guiTexture.texture = Resources.Load("Trainnames/Train1") as Texture2D;
		}
		
	 if(Menu.Trainnumber ==2)
	 {
		if(PlayerPrefs.GetString(gameEnum.Train2unlocked) =="true")
		{
		 GameObject.Find("Select").guiTexture.texture = Resources.Load("Unlock") as Texture2D;
		 GameObject.Find("Status").guiTexture.texture = Resources.Load("Available") as Texture2D;
		 GameObject.Find("Upgradebuy").guiTexture.texture = Resources.Load(string.Empty) as Texture2D;
		 
		}
		else
		{
			 GameObject.Find("Select").guiTexture.texture = Resources.Load("Lock") as Texture2D;
			 GameObject.Find("Upgradebuy").guiTexture.texture = Resources.Load("Buynow1") as Texture2D;
			 GameObject.Find("Status").guiTexture.texture = Resources.Load(string.Empty) as Texture2D;
			 
		}
		Traindetails.guiTexture.texture =Resources.Load("Traindetails/Train2") as Texture2D;		
		 Trainname.guiTexture.texture = Resources.Load("Trainnames/Train2") as Texture2D;
	 }
		
	if(Menu.Trainnumber ==3)
	 {
		if(PlayerPrefs.GetString(gameEnum.Train3unlocked) =="true")
		{
		 GameObject.Find("Select").guiTexture.texture = Resources.Load("Unlock") as Texture2D;
		 GameObject.Find("Status").guiTexture.texture = Resources.Load("Available") as Texture2D;
		 GameObject.Find("Upgradebuy").guiTexture.texture = Resources.Load(string.Empty) as Texture2D;
		 
		}
		else
		{
			 GameObject.Find("Select").guiTexture.texture = Resources.Load("Lock") as Texture2D;
			 GameObject.Find("Upgradebuy").guiTexture.texture = Resources.Load("Buynow2") as Texture2D;
			 GameObject.Find("Status").guiTexture.texture = Resources.Load(string.Empty) as Texture2D;
			 
		}
		Traindetails.guiTexture.texture =Resources.Load("Traindetails/Train3") as Texture2D;
		Trainname.guiTexture.texture = Resources.Load("Trainnames/Train3") as Texture2D;
	 }
		
	if(Menu.Trainnumber ==4)
	 {
		if(PlayerPrefs.GetString(gameEnum.Train4unlocked) =="true")
		{
		 GameObject.Find("Select").guiTexture.texture = Resources.Load("Unlock") as Texture2D;
		 GameObject.Find("Status").guiTexture.texture = Resources.Load("Available") as Texture2D;
		 GameObject.Find("Upgradebuy").guiTexture.texture = Resources.Load(string.Empty) as Texture2D;
		 
		}
		else
		{
			 GameObject.Find("Select").guiTexture.texture = Resources.Load("Lock") as Texture2D;
			 GameObject.Find("Upgradebuy").guiTexture.texture = Resources.Load("Buynow3") as Texture2D;
			 GameObject.Find("Status").guiTexture.texture = Resources.Load(string.Empty) as Texture2D;
			 
		}
		Traindetails.guiTexture.texture =Resources.Load("Traindetails/Train4") as Texture2D;
		Trainname.guiTexture.texture = Resources.Load("Trainnames/Train4") as Texture2D;
	 }
		
		
	if(Menu.Trainnumber ==5)
	 {
		if(PlayerPrefs.GetString(gameEnum.Train5unlocked) =="true")
		{
		 GameObject.Find("Select").guiTexture.texture = Resources.Load("Unlock") as Texture2D;
		 GameObject.Find("Status").guiTexture.texture = Resources.Load("Available") as Texture2D;
		 GameObject.Find("Upgradebuy").guiTexture.texture = Resources.Load(string.Empty) as Texture2D;
		 
		}
		else
		{
			 GameObject.Find("Select").guiTexture.texture = Resources.Load("Lock") as Texture2D;
			 GameObject.Find("Upgradebuy").guiTexture.texture = Resources.Load("Buynow4") as Texture2D;
			 GameObject.Find("Status").guiTexture.texture = Resources.Load(string.Empty) as Texture2D;
			 
		}
		Traindetails.guiTexture.texture =Resources.Load("Traindetails/Train5") as Texture2D;
		Trainname.guiTexture.texture = Resources.Load("Trainnames/Train5") as Texture2D;
	 }
		
		
	if(Menu.Trainnumber ==6)
	 {
		if(PlayerPrefs.GetString(gameEnum.Train6unlocked) =="true")
		{
		 GameObject.Find("Select").guiTexture.texture = Resources.Load("Unlock") as Texture2D;
		 GameObject.Find("Status").guiTexture.texture = Resources.Load("Available") as Texture2D;
		 GameObject.Find("Upgradebuy").guiTexture.texture = Resources.Load(string.Empty) as Texture2D;
		 
		}
		else
		{
			GameObject.Find("Select").guiTexture.texture = Resources.Load("Lock") as Texture2D;
			 GameObject.Find("Upgradebuy").guiTexture.texture = Resources.Load("Buynow5") as Texture2D;
			 GameObject.Find("Status").guiTexture.texture = Resources.Load(string.Empty) as Texture2D;
			 
		}
		Traindetails.guiTexture.texture =Resources.Load("Traindetails/Train6") as Texture2D;
		Trainname.guiTexture.texture = Resources.Load("Trainnames/Train6") as Texture2D;
	 }
	}
}
