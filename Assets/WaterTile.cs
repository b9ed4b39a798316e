using UnityEngine;
[ ExecuteInEditMode ]
public class WaterTile : MonoBehaviour {
	public PlanarReflection reflection;
	public WaterBase waterBase;

	public void Start () {
		AcquireComponents();
	}

	/// <summary>
	/// Fields already set in the inspector are kept. Otherwise the parent's component is used, and
	/// the tile's own only when it has no parent.
	/// </summary>
	void AcquireComponents () {
		if( !reflection ) {
			if( transform.parent ) {
				reflection = transform.parent.GetComponent<PlanarReflection>();
			} else {
				reflection = transform.GetComponent<PlanarReflection>();
			}
		}

		if( !waterBase ) {
			if( transform.parent ) {
				waterBase = transform.parent.GetComponent<WaterBase>();
			} else {
				waterBase = transform.GetComponent<WaterBase>();
			}
		}
	}

	// This is called when it's known that the object will be rendered by some
	// camera. We render reflections / refractions and do other updates here.
	// Because the script executes in edit mode, reflections for the scene view
	// camera will just work!
	public void OnWillRenderObject () {
		// Either target may be missing, so each one is checked on its own before being told which
		// tile and camera are drawing.
		if( reflection ) {
			reflection.WaterTileBeingRendered(transform, Camera.current);
		}

		if( waterBase ) {
			waterBase.WaterTileBeingRendered (transform, Camera.current);
		}
	}
}
