using UnityEngine;

public class SplasLoading : MonoBehaviour {
	public GUITexture SplasScreen;
	// Use this for initialization
	void Start () {
		SplasScreen.pixelInset=new Rect(0,0,Screen.width,Screen.height);
	}
	
	// Update is called once per frame
	void Update () {
		// The splash stays until Menu is the loaded level.
		if(Application.loadedLevelName=="Menu"){
			Destroy(this.gameObject);
		}
	}
}
