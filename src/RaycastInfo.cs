using UnityEngine;

/// <summary>
/// What a weapon's raycast hit, handed to the projectile it launches.
/// </summary>
public struct RaycastInfo
{
	public Rigidbody rigidbody;
	public Vector3 hitPoint;
	public Vector3 hitNormal;
	public GameObject hitGameObject;

	public RaycastInfo(Rigidbody rigidbody, Vector3 hitPoint, Vector3 hitNormal, GameObject hitGameObject)
	{
		this.rigidbody = rigidbody;
		this.hitPoint = hitPoint;
		this.hitNormal = hitNormal;
		this.hitGameObject = hitGameObject;
	}
}
