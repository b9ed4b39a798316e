/*
 * Scrolls a texture on the renderer's material at indexValue by an offset of Time.time times
 * AnimationSpeed. With front set it scrolls vertically, reversed by backward; otherwise it scrolls
 * horizontally, reversed by ToLeft.
 */
using UnityEngine;

public class ArrowPanelAnimation : MonoBehaviour {
	public bool ToLeft;
	public bool backward;
	public bool front;
	public float offset;
	public int indexValue;
	public bool StartAnimation=true;
	public float AnimationSpeed=1.0f;
	void FixedUpdate(){
			offset = Time.time * AnimationSpeed;
			if (front == true) {
					if (backward == true) {
							offset *= -1;
					}
					// Only the scrolled axis changes; the other axis is copied from the renderer's
					// main material.
					renderer.materials [indexValue].mainTextureOffset = new Vector2 (renderer.material.mainTextureOffset.x, offset);
					if (offset >= 10 || offset <= -10) {
							offset = 0;
					}
			} else {
					if (ToLeft == true) {
							offset *= -1;
					}
					renderer.materials [indexValue].mainTextureOffset = new Vector2 (offset, renderer.material.mainTextureOffset.y);
					if (offset >= 10 || offset <= -10) {
							offset = 0;
					}
			}

	}
}
