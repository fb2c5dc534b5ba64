// Stand-in for the Unity engine's physics: axis-aligned box colliders, rays against them, and
// rigidbodies whose forces change velocity only (no gravity, no motion).
using System;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	/// <summary>
	/// A box of the given size round its object's position.
	/// </summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		internal Vector3 min => transform.position - size * 0.5f;
		internal Vector3 max => transform.position + size * 0.5f;

		public Vector3 ClosestPoint(Vector3 position) => new Vector3(
			Math.Clamp(position.x, min.x, max.x), Math.Clamp(position.y, min.y, max.y), Math.Clamp(position.z, min.z, max.z));

		internal bool Overlaps(Collider other) =>
			min.x <= other.max.x && other.min.x <= max.x && min.y <= other.max.y && other.min.y <= max.y && min.z <= other.max.z && other.min.z <= max.z;

		/// <summary>
		/// Where the ray enters the box from outside, and the normal of the face it enters by.
		/// </summary>
		internal bool Raycast(Ray ray, out float distance, out Vector3 normal)
		{
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			int axis = 0;
			float sign = 0;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (o[i] < lo[i] || o[i] > hi[i])
						near = float.PositiveInfinity;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				if (Math.Min(t1, t2) > near)
				{
					near = Math.Min(t1, t2);
					axis = i;
					sign = d[i] > 0 ? -1 : 1;
				}
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			normal = new Vector3(axis == 0 ? sign : 0, axis == 1 ? sign : 0, axis == 2 ? sign : 0);
			return near >= 0 && near <= far;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest collider of an active object on a layer in layerMask, within maxDistance.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			bool found = false;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.Raycast(ray, out float distance, out Vector3 normal) && distance <= best)
				{
					best = distance;
					found = true;
					hitInfo = new RaycastHit { point = ray.origin + ray.direction * distance, normal = normal, transform = c.transform };
				}
			}
			return found;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;

		static float Scale(ForceMode mode) => mode == ForceMode.Impulse ? 1 : Time.deltaTime;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += force * Scale(mode);

		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => angularVelocity += torque * Scale(mode);

		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force)
		{
			AddForce(force, mode);
			AddTorque(Vector3.Cross(position - transform.position, force), mode);
		}
	}
}
