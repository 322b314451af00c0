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

		public float fieldOfView = 60;

		// Unity's perspective projection onto the screen (pixels; z = the distance in front of the camera).
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float f = Screen.height / 2f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector3(Screen.width / 2f + v.x / v.z * f, Screen.height / 2f + v.y / v.z * f, v.z);
		}

		public Ray ScreenPointToRay(Vector3 p) { return new Ray(transform.position, transform.forward); }
	}
}
