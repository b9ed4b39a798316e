using UnityEngine;

public class changeground : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Menu.inlevel)
		{
			// Reapplied every frame, so the ground follows Menu.inlevel as soon as it changes,
			// with no separate switch event.
			renderer.material.mainTexture = Resources.Load("Levelspage") as Texture2D;
			renderer.material.mainTextureScale = new Vector2(5,5);
		}
		else
		{
			renderer.material.mainTexture = Resources.Load("MenuTex") as Texture2D;
			// The menu texture tiles ten times denser than the level one, 50 against 5.
			renderer.material.mainTextureScale = new Vector2(50,50);
		}
	
	}

}
