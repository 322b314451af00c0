// Part of the stand-in of the Unity engine (state only; nothing is drawn, no physics): rendering, animation, rigid bodies.
namespace UnityEngine
{
	public class Texture : Object { }
	public class Sprite : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public class Renderer : Component
	{
		public bool enabled = true, isVisible = true;
		Material mat;
		public Material material { get { return mat ?? (mat = new Material { name = name }); } set { mat = value; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		// A force over one frame on a mass of 1; nothing moves the body.
		public void AddForce(Vector3 force) { velocity += force * Time.deltaTime; }
	}

	public struct AnimatorStateInfo
	{
		string state;
		public float normalizedTime;
		internal AnimatorStateInfo(string s, float t) { state = s; normalizedTime = t; }
		public bool IsName(string name) { return name == state; }
	}

	// The current state plays for ever: normalizedTime counts its loops (stateLength seconds each).
	public class Animator : Behaviour
	{
		public string state = "wait";
		public float stateLength = 1f;
		float time;

		void Update() { time += Time.deltaTime / stateLength; }
		public void Play(string stateName) { state = stateName; time = 0f; }
		public void SetTrigger(string name) { Play(name); }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state, time); }
	}
}
