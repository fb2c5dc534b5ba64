/*
 * On a Fire1 press during play, unless the pointer is over UI, this casts a ray from the main
 * camera through the pointer. On a hit, it spawns a projectile and passes it the hit's body,
 * point, normal and root object through SplattObject.Setup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class WeaponSplatt : MonoBehaviour
{
	public LayerMask layerMask;
	public GameObject throwObject;
	public Transform throwOrigin;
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
				PointerEventData pointerData = new PointerEventData(EventSystem.current);
				pointerData.position = Input.mousePosition;

				List<RaycastResult> raycastResults = new List<RaycastResult>();

				EventSystem.current.RaycastAll(pointerData, raycastResults);

				bool missedUI = true;

				if (raycastResults.Count > 0)
				{
					foreach (RaycastResult rr in raycastResults)
					{
						// Layer 5 is Unity's built-in UI layer, and any result on it blocks the
						// throw.
						if (rr.gameObject.layer == 5)
						{
							Debug.Log("Hit UI Obj!");
							missedUI = false;
						}
					}
				}

				if (!EventSystem.current.IsPointerOverGameObject() && missedUI)
				{
					Vector3 touchPos = new Vector3(0, 0, 0);
					// Only the editor and mobile players set a position; on other platforms the
					// ray starts from screen point (0,0).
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
						// Spawns at the origin but with the prefab's own rotation.
						GameObject projectile = Object.Instantiate(throwObject, throwOrigin.position, throwObject.transform.rotation);
						// GetComponent returns null when the hit transform has no Rigidbody.
						RaycastInfo info = new RaycastInfo(
							hit.transform.GetComponent<Rigidbody>(),
							hit.point,
							hit.normal,
							hit.transform.root.gameObject);
						projectile.GetComponent<SplattObject>().Setup(info);
					}
				}
			}
		}
	}
}
