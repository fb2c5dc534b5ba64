/*
 * On a Fire1 press during play, unless the pointer is over UI, this raycasts from the main camera
 * through the pointer. On a hit, it turns a random throw origin toward the hit point, spawns the
 * projectile there with that rotation, and stores the hit's body, point, normal and root object in
 * ThrowObject.hitInfo.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class WeaponThrow : WeaponExtension
{
	public LayerMask layerMask;
	public GameObject throwObject;
	public Transform[] throwOrigins;
	private Camera mCamera;
	private AudioSource audioSource;
	void Start()
	{
		mCamera = Camera.main;
		audioSource = GameObject.Find("AUDIO_SOURCE").GetComponent<AudioSource>();
	}
	void Update()
	{
		if (GameManager.gameState == GameManager.CURRENT_GAME_STATE.PLAYING)
		{
			if (Input.GetButtonDown("Fire1"))
			{
		        PointerEventData pointerData = new PointerEventData (EventSystem.current);
		        pointerData.position = Input.mousePosition;

		        List<RaycastResult> raycastResults = new List<RaycastResult>();

		        EventSystem.current.RaycastAll(pointerData, raycastResults);

		        bool missedUI = true;

		        if (raycastResults.Count > 0) {
		            foreach (RaycastResult rr in raycastResults) {
		                // Layer 5 is Unity's built-in UI layer; a result on it, or
		                // IsPointerOverGameObject below, blocks the throw.
		                if (rr.gameObject.layer == 5) {
		                    Debug.Log("Hit UI Obj!");
		                    missedUI = false;
		                }
		            }
		        }
				
				if (!EventSystem.current.IsPointerOverGameObject() && missedUI) {
					Vector3 touchPos = new Vector3(0, 0, 0);
					// Only the editor and mobile players set a position; on other platforms the
					// ray starts at screen point (0,0).
					if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
					{
						touchPos = Input.mousePosition;
					}
					if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
					{
						touchPos = Input.GetTouch(0).position;
					}

					RaycastHit hit;
					Ray ray = mCamera.ScreenPointToRay(touchPos);
					if (Physics.Raycast(ray, out hit, 100f, layerMask))
					{
						// The int overload excludes the upper bound, so with 3 origins r is 0, 1
						// or 2.
						int r = Random.Range(0, throwOrigins.Length);
						// Turning the origin first gives the spawned projectile a rotation that
						// faces the hit point.
						throwOrigins[r].LookAt(hit.point);
						
						GameObject projectile = Object.Instantiate(throwObject, throwOrigins[r].position, throwOrigins[r].rotation);
						RaycastInfo info = new RaycastInfo(
							hit.transform.GetComponent<Rigidbody>(),
							hit.point,
							hit.normal,
							hit.transform.root.gameObject);
						projectile.GetComponent<ThrowObject>().hitInfo = info;
					}
				}
			}
		}
	}
}
