using UnityEngine;

/// <summary>
/// On a hand with a trigger collider: the glove's contact lands its WeaponPunch's punch.
/// </summary>
public class PunchHand : MonoBehaviour {
	public WeaponPunch weaponPunch;

	void OnTriggerEnter(Collider coll){
		weaponPunch.attackHit();
	}
}
