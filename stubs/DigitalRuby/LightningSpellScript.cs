// Stand-in for the ThunderAndLightning spell script, a renderer: it draws no bolt, and keeps and
// logs whether the spell is being cast.
using UnityEngine;

namespace DigitalRuby.ThunderAndLightning
{
	public class LightningSpellScript : MonoBehaviour
	{
		public GameObject SpellStart;
		public float MaxDistance = 15;
		public LayerMask CollisionMask;
		public Vector3 Direction;
		public bool Casting;
		public int CastCount;

		public void CastSpell()
		{
			if (!Casting)
				Debug.Log($"lightning cast toward {Direction}");
			Casting = true;
			CastCount++;
		}

		public void StopSpell()
		{
			if (Casting)
				Debug.Log("lightning stopped");
			Casting = false;
		}
	}
}
