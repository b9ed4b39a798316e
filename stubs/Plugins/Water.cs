// Stand-ins for the renderer's water (PlanarReflection, WaterBase), which is not rebuilt: each keeps the last
// tile and camera that it was told of.
using UnityEngine;

public abstract class WaterTileListener : MonoBehaviour
{
	public Transform tile;
	public Camera cam;
	public void WaterTileBeingRendered(Transform tr, Camera currentCam) { tile = tr; cam = currentCam; }
}

public class PlanarReflection : WaterTileListener { }

public class WaterBase : WaterTileListener { }
