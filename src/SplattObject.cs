/*
 * Moves a thrown projectile toward the hit point given to Setup and splatts it once, either on
 * arrival or on entering a trigger, whichever comes first. Splatt hides the mesh, pushes the
 * struck rigidbody, pays money and damages a Dummy when layer 9 is involved, paints a UVPaint
 * decal, launches the fractured pieces and then destroys the object.
 */
using UnityEngine;
using iRobi;

public class SplattObject : WeaponExtension
{
	public RaycastInfo hitInfo;
	
	public Texture2D splattDecal;
	public Color splattColor;
	
	public AudioClip throwSound;
	public AudioClip splattSound;
	
	public GameObject hitParticles;
	
	public bool destroyOnHit = true;
	public float destroyDelayHit = 2f;
	
	public MeshRenderer meshRenderer;
	
	public float speed = 10f;
	public int forceHit = 10;
	
	public GameObject meshRoot;
	
	public GameObject rootFracturedParts;
	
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
	
	/// <summary>
	/// Set at the start of Splatt, so neither arrival nor a later trigger can splatt the object
	/// twice.
	/// </summary>
	bool isSplatted;
	
	void Update(){
		
		if (!isSplatted) {
			
			float step = speed * Time.deltaTime;
			
			transform.position = Vector3.MoveTowards(transform.position, hitInfo.hitPoint, step);
			
			// MoveTowards returns the exact target once the remaining distance is within one step:
			// speed 10 at a 0.02 s frame gives a step of 0.2, so with 0.15 left it lands exactly
			// here.
			if (transform.position == hitInfo.hitPoint){
				
				Splatt(null);
				
			}
			
		}
		
	}
	
	void OnTriggerEnter(Collider coll){
		if (!isSplatted) {
			Splatt (coll);
		}
	}	
	
	void Splatt(Collider hitColl){
		
		isSplatted = true;
		
		if (meshRenderer)
			meshRenderer.enabled = false;
		
		if (meshRoot)
			meshRoot.SetActive ( false );
		
		// Particles need a collider, so an arrival with no trigger spawns none.
		if ( hitParticles && hitColl ){
			
			Vector3 hitPoint = hitColl.ClosestPoint(transform.position);
			Instantiate(hitParticles, hitPoint, Quaternion.identity);
		}
		
		Rigidbody rb = hitInfo.rigidbody;
		if (rb != null)
			rb.AddForceAtPosition(Vector3.forward * forceHit, hitInfo.hitPoint, ForceMode.Impulse);
		
		//hit the dummy
		int hitCollLayer = -1;
		if ( hitColl )
			hitCollLayer = hitColl.gameObject.layer;

		// Pays and damages only if the raycast object or the trigger collider is on layer 9.
		if(hitInfo.hitGameObject || hitCollLayer == 9 ){
			if ((hitInfo.hitGameObject && hitInfo.hitGameObject.layer == 9) || hitCollLayer  == 9) {
				int totalMoney = PlayerPrefs.GetInt ("money", 0);
				totalMoney += EARN_CASH;
				PlayerPrefs.SetInt ("money", totalMoney);
				mMenu.UpdateMoneyCounter (totalMoney);
				
				// The trigger collider wins when it is on layer 9, and the Dummy is looked up on
				// the hierarchy root.
				var hit = (hitCollLayer == 9 ? hitColl.gameObject : hitInfo.hitGameObject).transform.root.GetComponent<Dummy>();
				if ( hit ){
					hit.TakeDamage(Damage);
				}
			}
		}

		if (splattSound)
			audioSource.PlayOneShot (splattSound);
		
		// Takes a point 10% of the way from the hit point toward the camera, so the decal sits
		// just off the surface.
		Vector3 pos = Vector3.Lerp(hitInfo.hitPoint, Camera.main.transform.position, 0.1f);
		
		UVPaint.DecalColor( splattColor );
		
		if(hitInfo.hitGameObject){
			
			if (meshRenderer)
				meshRenderer.enabled = false;
			
			if (splattDecal)
			UVPaint.Create(hitInfo.hitGameObject, pos, Quaternion.FromToRotation(-Vector3.forward, hitInfo.hitNormal) , splattDecal,
							UVPaint.DecalSize(1) );
		}
		
		if (rootFracturedParts) {   
			rootFracturedParts.SetActive(true);
			foreach (Transform child in rootFracturedParts.transform) {
				
				child.GetComponent<Rigidbody>().AddTorque (new Vector3(6.0f, 1.0f, 6.0f));
				child.GetComponent<Rigidbody>().AddForce (new Vector3(10.0f,10.0f,1.0f));
				
			}
		}
		
		SendMessage("Splat", SendMessageOptions.DontRequireReceiver);
		
		// destroyOnHit takes priority. With it off and a delay of zero or less, nothing here
		// destroys the object.
		if (destroyOnHit)
			Destroy(gameObject);
		
		else if (destroyDelayHit > 0)
			Invoke("DestroyDelayed", destroyDelayHit);
		
	}

	void DestroyDelayed() {
		Destroy(gameObject);
	}
	
}
