/*
 * Moves a thrown projectile along its own forward axis until it touches a trigger, then runs Hit
 * once. Hit registers with the GameManager, parents the projectile to the struck object so it
 * sticks, and pushes that object's rigidbody. It then paints a decal at the raycast point from
 * Setup, pays money and damages a Dummy for layer 9, and spawns particles at the contact point.
 */
using UnityEngine;
using iRobi;

public class ThrowObject : WeaponExtension
{
	public float speed = 10f;
	public int forceHit = 10;

	public Texture2D hitDecal;
	public Color decalHitColor;

	public AudioClip throwSound;
	public AudioClip hitSound;

	public GameObject hitParticles;

	public RaycastInfo hitInfo;

	private Menu mMenu;
	private AudioSource audioSource;
	
	void Start(){
		
		mMenu = GameObject.Find("UI").GetComponent<Menu> ();
		audioSource = GameObject.Find ("AUDIO_SOURCE").GetComponent<AudioSource>();
		
		audioSource.PlayOneShot (throwSound);
		
	}

	public void Setup (RaycastInfo info){
		
		this.hitInfo = info;
		
	}
	
	bool wasHit;
	
	void Update(){
		if (!wasHit) {
			float targetSpeed = speed * Time.deltaTime;
			// Self space makes the travel direction follow the object's own rotation.
			transform.Translate (Vector3.forward * targetSpeed, Space.Self);
		}
		
	}

	void OnTriggerEnter(Collider coll){
		if (!wasHit) {
			Vector3 contactPoint = coll.ClosestPoint(transform.position);
			Hit (coll.gameObject, contactPoint);
		}
	}

	/// <summary>
	/// Leaving a trigger also counts, so whichever trigger event comes first while wasHit is false
	/// ends the flight.
	/// </summary>
	void OnTriggerExit(Collider coll){
		if (!wasHit) {
			Vector3 contactPoint = coll.ClosestPoint(transform.position);
			Hit (coll.gameObject, contactPoint);
		}
	}

	void Hit(GameObject obj, Vector3 contactPoint){
		FindObjectOfType<GameManager>().registerWeaponSpawned( gameObject );
		wasHit = true;

		// Parenting makes the projectile follow the struck object from now on.
		transform.SetParent( obj.transform );

		Rigidbody rb = obj.GetComponent<Rigidbody>();
		if (rb != null)
			rb.AddForce(transform.forward * forceHit, ForceMode.Impulse);
		
		if (hitSound)
			audioSource.PlayOneShot (hitSound);

		if ( hitDecal ){
			// Uses the stored raycast hit, not the contactPoint from the trigger.
			Vector3 pos = Vector3.Lerp(hitInfo.hitPoint, Camera.main.transform.position, 0.1f);
			
			UVPaint.DecalColor( decalHitColor );

			UVPaint.Create(hitInfo.hitGameObject, pos, Quaternion.FromToRotation(-Vector3.forward, hitInfo.hitNormal) ,
						    hitDecal,
						    UVPaint.DecalSize(1)
			);

		}

		//hit the dummy
		if(obj.layer == 9 ){
			int totalMoney = PlayerPrefs.GetInt ("money", 0);
			totalMoney += EARN_CASH;
			PlayerPrefs.SetInt ("money", totalMoney);
			mMenu.UpdateMoneyCounter (totalMoney);
			Dummy hit = obj.transform.root.GetComponent<Dummy>();
			if (hit){
				hit.TakeDamage(Damage);
			}
		}
		
		if (hitParticles)
			Instantiate(hitParticles, contactPoint, Quaternion.identity);

	}

}
