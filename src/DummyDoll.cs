using UnityEngine;

/// <summary>
/// The rag doll target; its limbs are thrown about by the beam.
/// </summary>
public class DummyDoll : MonoBehaviour {
	public Rigidbody[] limbsRigidbody;
}
