/*
 * Keeps a static reference to the instance and, when Moveposition is called while the object is
 * active, spawns a bogie prefab chosen by Menu.Trainnumber under the Goodstransfer slot numbered
 * by Move.finishcount. Train numbers 1, 4 and 6 deactivate the object at start, so later calls
 * spawn nothing.
 */
using UnityEngine;

public class Goodstransfer : MonoBehaviour 
{
	
	public float Delaytime;		
	public float Tweentime;	
	GameObject Goodsobj1;
	GameObject Goodsobj2;
	GameObject Goodsobj3;
	public Vector3 Movepos1;	
	public Vector3 Movepos2;
	public Vector3 Movepos3;

	public static Goodstransfer mee;
	void Start ()
	{
		mee = this;
		if(Menu.Trainnumber == 1 || Menu.Trainnumber == 4 || Menu.Trainnumber == 6)
		{
			this.gameObject.SetActive(false);
		}
		if(GameObject.Find("Goodstransfer1") != null)
		{
			Goodsobj1 = GameObject.Find("Goodstransfer1");
		}
		if(GameObject.Find("Goodstransfer2") != null)
		{
			Goodsobj2 = GameObject.Find("Goodstransfer2");
		}
		if(GameObject.Find("Goodstransfer3") != null)
		{
			Goodsobj3 = GameObject.Find("Goodstransfer3");
		}
	}

	public void Moveposition()
	{
		if(gameObject.activeInHierarchy)
		{
			print ("compare : "+ Move.finishcount);
				// Only finishcount values 1 to 3 pick a slot; any other value spawns nothing.
				if(Move.finishcount == 1)
				{
			Createbogie(1);
			print ("no of times in Goods move finish"+Move.finishcount);
				}
				if(Move.finishcount== 2)
				{
			Createbogie(2);
			print ("no of times in Goods move finish"+Move.finishcount);
				}
				if(Move.finishcount ==3)
				{
			Createbogie(3);
			print ("no of times in Goods move finish"+Move.finishcount);
				}
		}
	}

	void Createbogie(int Number)
	{
		GameObject newfab;
		// Example: Trainnumber 2 and Number 3 load Bogies/Bogie2 from Resources at the position
		// and rotation of the object named Goodstransfer3.
		newfab = (GameObject)Instantiate (Resources.Load ("Bogies/Bogie"+Menu.Trainnumber) as GameObject, GameObject.Find("Goodstransfer"+Number).transform.position, GameObject.Find("Goodstransfer"+Number).transform.rotation);
		newfab.transform.parent = GameObject.Find("Goodstransfer"+Number).transform;
	}
}
