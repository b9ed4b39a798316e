// Stand-in for the Unity engine: the built-in components and assets that the scripts use. Nothing is drawn,
// simulated or played: each keeps the state that the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		// The viewport position times the screen size, widened about it by the scale, plus the inset.
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = s.x * Screen.width, h = s.y * Screen.height;
			return new Rect(p.x * Screen.width - w / 2 + pixelInset.x, p.y * Screen.height - h / 2 + pixelInset.y, w + pixelInset.width, h + pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public class Material
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class Collider : Component { }

	public class Camera : Behaviour
	{
		// Set by the host: the camera that is drawing.
		public static Camera current { get; set; }
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public bool isKinematic;
		public float maxAngularVelocity = 7;
		public Vector3 angularVelocity;

		// The torque, turned into world space, adds to the spin over this frame, up to maxAngularVelocity.
		public void AddRelativeTorque(float x, float y, float z)
		{
			angularVelocity += transform.rotation * new Vector3(x, y, z) * (Time.deltaTime / mass);
			if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;
		public bool isPlaying { get; private set; }
		public AnimationState this[string name] { get { return states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState(); } }
		public bool Play() { isPlaying = true; return true; }
	}

	public class Texture : Object { }

	// Not decoded: the bytes are kept as they came.
	public class Texture2D : Texture
	{
		public readonly byte[] bytes;
		public Texture2D(string name, byte[] bytes) { this.name = name; this.bytes = bytes; }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}
}
