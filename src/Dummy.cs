using UnityEngine;

/// <summary>
/// The target: loses health to each damaging hit; its limbs are thrown about by the beam.
/// </summary>
public class Dummy : MonoBehaviour {
	public int health = 100;
	public Rigidbody[] limbsRigidbody;

	public void TakeDamage(int damage){
		health -= damage;
	}
}
