/*
 * Fires a spread of pellet rays while the fire button is held and the pointer is over no UI, paced
 * by a countdown from fireRate. Each shot casts a jittered centre ray from the main camera. If it
 * hits, a larger bullet decal is painted there, and then pelletCount + 1 pellet rays leave the
 * camera in directions nudged slightly off the line to that point; each pellet spawns particles
 * and pushes what it hits. Payout to the PlayerPrefs "money" value and Dummy damage depend only on
 * the centre hit being on layer 9. SetDefaults must run first, since it finds the shot_direction
 * object used to aim the pellets.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using iRobi;

public class WeaponShotgunRay : WeaponExtension
{
    public LayerMask layerMask;
    public Texture2D bulletDecal;
    public GameObject hitParticles;
    public AudioClip shotSound;
    /// <summary>
    /// Scene transform re-aimed at each centre hit; its forward is the base direction for every
    /// pellet.
    /// </summary>
    private Transform shotDir;
    private Menu mMenu;
    private Camera mCamera;
    private AudioSource audioSource;
    public int forceHit = 10;
    public bool autoFire;
    public float fireRate = 5f;
    /// <summary>
    /// The loop below runs from 0 through pelletCount inclusive, so a value of 1 gives two pellets.
    /// </summary>
    public int pelletCount = 1;
    /// <summary>
    /// With fireRate 5 this is 0.2 s with autoFire and 0.6 s without.
    /// </summary>
    private float waitTime = 0.0f;
    private float currentWaitTime = 0.0f;

    void Start()
    {
        SetDefaults();
    }

    void SetDefaults()
    {
        mMenu = GameObject.Find("UI").GetComponent<Menu>();
        mCamera = Camera.main;
        audioSource = GameObject.Find("AUDIO_SOURCE").GetComponent<AudioSource>();
        shotDir = GameObject.Find("shot_direction").transform;
        if (autoFire)
        {
            waitTime = 1 / fireRate;
        }
        else
        {
            waitTime = 3 / fireRate;
        }
    }

    void Update()
    {
        if (GameManager.gameState == GameManager.CURRENT_GAME_STATE.PLAYING)
        {
            if (Input.GetButton("Fire1"))
            {
                PointerEventData pointerEventData = new PointerEventData(EventSystem.current);
                pointerEventData.position = Input.mousePosition;
                List<RaycastResult> results = new List<RaycastResult>();
                EventSystem.current.RaycastAll(pointerEventData, results);
                bool missedUI = true;
                if (results.Count > 0)
                {
                    foreach (RaycastResult result in results)
                    {
                        if (result.gameObject.layer == 5)
                        {
                            Debug.Log("Hit UI Obj!");
                            missedUI = false;
                        }
                    }
                }
                if (!EventSystem.current.IsPointerOverGameObject() && missedUI)
                {
                    currentWaitTime -= Time.deltaTime;
                    if (currentWaitTime <= 0)
                    {
                        currentWaitTime = waitTime;
                        Vector3 mousePos = new Vector3(0, 0, 0);
                        // Jitter is -12 to 11 pixels, since integer Random.Range excludes its
                        // upper bound.
                        int shotRandX = UnityEngine.Random.Range(-12, 12);
                        int shotRandY = UnityEngine.Random.Range(-12, 12);

                        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
                        {
                            mousePos = Input.mousePosition;
                        }
                        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                        {
                            mousePos = Input.GetTouch(0).position;
                        }

                        mousePos.x += shotRandX;
                        mousePos.y += shotRandY;

                        RaycastHit hit, hitPelet;
                        Ray ray = mCamera.ScreenPointToRay(mousePos);
                        // Without a centre hit, no pellets are cast at all.
                        if (Physics.Raycast(ray, out hit, 100, layerMask))
                        {
                            Ray pelletRay;
                            Vector3 pelletDir;

                            Vector3 hitPoint = Vector3.Lerp(hit.point, mCamera.transform.position, 0.08f); // Adjust decal off wall
                            // Only the centre hit gets a decal, at size 1.5.
                            UVPaint.Create(hit.transform.root.gameObject, hitPoint, Quaternion.FromToRotation(-Vector3.forward, hit.normal), bulletDecal, UVPaint.DecalSize(1.5f));
                            for (int pellet = 0; pellet <= pelletCount; pellet++)
                            {
                                shotDir.LookAt(hit.point);
                                // Slerp moves 0.3% of the angle toward a random direction; since
                                // that angle is at most 180 degrees, each pellet strays at most
                                // 0.54 degrees.
                                pelletDir = Vector3.Slerp(shotDir.forward, UnityEngine.Random.onUnitSphere, 0.003f);
                                // Pellets start at the camera, not at the weapon.
                                pelletRay = new Ray(mCamera.transform.position, pelletDir);
                                if (Physics.Raycast(pelletRay, out hitPelet, 100, layerMask))
                                {
                                    Instantiate(hitParticles, hitPelet.point, Quaternion.identity);
                                    Rigidbody rigidBody = hitPelet.transform.GetComponent<Rigidbody>();
                                    if (rigidBody != null)
                                    {
                                        // Each pellet that hits a Rigidbody adds its own impulse,
                                        // so several pellets on one body push it several times.
                                        rigidBody.AddForce(transform.forward * forceHit, ForceMode.Impulse);
                                    }	
                                }
                            }
                            audioSource.PlayOneShot(shotSound);
                            // Pellets never pay out or deal damage, so there is at most one payout
                            // per shot.
                            if (hit.transform.gameObject.layer == 9)
                            {
                                int currentMoney = PlayerPrefs.GetInt("money", 0);
                                currentMoney += EARN_CASH;
                                PlayerPrefs.SetInt("money", currentMoney);
                                mMenu.UpdateMoneyCounter(currentMoney);
                                Dummy mDummy = hit.transform.root.GetComponent<Dummy>();
                                if (mDummy)
                                {
                                    mDummy.TakeDamage(Damage);
                                }
                            }
                        }
                    }
                }
            }
            if (Input.GetButtonUp("Fire1"))
            {
                // Reset on release so the next press fires on its first frame.
                currentWaitTime = 0;
            }
        }
    }
}
