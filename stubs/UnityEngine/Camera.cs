// Part of the stand-in of the Unity engine: cameras (state only; nothing is drawn).
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// The first enabled camera tagged "MainCamera" in the scene.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in EngineHost.sceneObjects) {
					if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 p) { return new Ray(transform.position, transform.forward); }
	}
}
