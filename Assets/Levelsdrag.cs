/*
 * While the mouse is held on this object, each frame shifts Parent right by its scaled horizontal
 * drag from the press point.
 */
using UnityEngine;

public class Levelsdrag : MonoBehaviour {

	Vector2 pos1;
	Vector2 pos2;

	private bool ishold;
	private void Start(){
	}
	void Update () {
 		if(ishold == true){
			pos2 = Input.mousePosition;
			float dis = (pos2.x - pos1.x)/10000;
			print ("asdfa " + dis);
			// dis is pixels over 10000, so only drags over 10 pixels to the right move Parent;
			// pos1 stays fixed, so Parent keeps moving each frame while held.
			if(dis > 0.001f){
				iTween.MoveTo(Parent.gameObject,iTween.Hash("x", Parent.position.x + dis,"time",0, "delay", 0,"easetype", "easeiNExpo"));
			}	
		}
	}

	public Transform Parent;

	void OnMouseDown(){

		ishold = true;
		pos1 = Input.mousePosition;
		pos2 = Input.mousePosition;
	}

	void OnMouseUp(){
		ishold = false;
		pos1 = Vector2.zero;
		pos2 = Vector2.zero;
	}
}
