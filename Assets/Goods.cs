/*
 * Hides the object and its same-named child at start, then once Move.finishcount is 1 detaches it
 * from its parent, shows both renderers and queues a single sequence of iTween moves.
 */
using UnityEngine;

public class Goods : MonoBehaviour {
	public GameObject goods;
	public float ymax;
	public float xmax;
	public float finalypos;
	private float ymin;
	private float xmin;
	private float goodsxpos;
	private float goodsypos;
	private bool islifted = false;

	void Start () {
		// The starting y is kept as the rest height that two of the tweens return to.
		ymin = transform.position.y;
		xmin = transform.position.x;

		transform.renderer.enabled = false;
		transform.FindChild (name).renderer.enabled = false;
	}

	void Update () {
		if (Move.finishcount == 1){
			if (islifted == false){

			transform.parent = null;
			transform.renderer.enabled = true;
			transform.FindChild (name).renderer.enabled = true;
			islifted = true;
	// Delays count from this frame: lift to ymax, drop back, slide to xmax, move to finalypos,
	// then return at 4 s.
	iTween.MoveTo(gameObject, iTween.Hash("y", ymax, "time", 0.5f, "delay", 0.5f, "easetype", "easeOutExpo"));
	iTween.MoveTo(gameObject, iTween.Hash("y", ymin, "time", 1, "delay", 1,"easetype", "easeOutExpo"));	
	iTween.MoveTo(gameObject, iTween.Hash("x", xmax, "time", 1.5f, "delay", 1.5f, "easetype", "easeOutExpo"));	
	iTween.MoveTo(gameObject, iTween.Hash("y", finalypos, "time", 1.5f, "delay", 2f, "easetype", "easeOutExpo"));
	iTween.MoveTo(gameObject, iTween.Hash("y", ymin, "time", 1.5f, "delay", 4, "easetype", "easeOutExpo"));
			}
		}

	}
}
