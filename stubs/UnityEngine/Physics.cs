// Part of the stand-in of the Unity engine: colliders and the ray cast, which hits the collider of the object
// under the host's pointer (Input.pointerTarget).
namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Vector3 point { get { return collider == null ? Vector3.zero : collider.transform.position; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = default(RaycastHit);
			GameObject t = Input.pointerTarget;
			if (t == null || !t.activeInHierarchy) return false;
			Collider c = t.GetComponent<Collider>();
			if (c == null || !c.enabled) return false;
			hit.collider = c;
			return true;
		}
	}
}
