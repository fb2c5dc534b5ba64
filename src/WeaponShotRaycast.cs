/*
 * Fires a gun by rays while the fire button is held and the pointer is over no UI. A countdown
 * spaced by fireRate lets one shot through at a time, each cast from the main camera through the
 * pointer plus up to spreadXY pixels of random spread. A hit is pushed along the weapon's forward
 * axis and gets a bullet decal, particles and a shot sound. Hits on layer 9 objects also add
 * EARN_CASH to the PlayerPrefs "money" value, refresh the menu counter and damage the Dummy at the
 * hit's root. SetDefaults must run first, since it fills the references and the interval.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using iRobi;

public class WeaponShotRaycast : WeaponExtension
{
    public LayerMask layerMask;
    public Texture2D bulletDecal;
    public GameObject hitParticles;
    public AudioClip shotSound;
    private Menu mMenu;
    private Camera mCamera;
    private AudioSource audioSource;
    /// <summary>
    /// Spread bound in pixels; with 12, integer Random.Range gives offsets from -12 to 11.
    /// </summary>
    public int spreadXY = 12;
    public int forceHit = 10;
    public bool autoFire;
    public float fireRate = 5f;
    /// <summary>
    /// With fireRate 5 this is 0.2 s when autoFire is set and 0.6 s otherwise; both modes repeat
    /// while the button is held.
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
                        // Layer 5 is the UI layer; any result on it blocks the shot for this
                        // frame.
                        if (result.gameObject.layer == 5)
                        {
                            Debug.Log("Hit UI Obj!");
                            missedUI = false;
                        }
                    }
                }
                if (!EventSystem.current.IsPointerOverGameObject() && missedUI)
                {
                    // The countdown only runs on frames that pass the UI checks, so time spent
                    // over UI does not count toward the next shot.
                    currentWaitTime -= Time.deltaTime;
                    if (currentWaitTime <= 0)
                    {
                        currentWaitTime = waitTime;
                        Vector3 mousePos = new Vector3(0, 0, 0);
                        int shotRandX = UnityEngine.Random.Range(-spreadXY, spreadXY);
                        int shotRandY = UnityEngine.Random.Range(-spreadXY, spreadXY);

                        // The editor reads the mouse and Android and iOS the first touch; other
                        // platforms keep the screen origin before spread.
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

                        RaycastHit hit;
                        Ray ray = mCamera.ScreenPointToRay(mousePos);
                        if (Physics.Raycast(ray, out hit, 100, layerMask))
                        {
                            Rigidbody rigidBody = hit.transform.GetComponent<Rigidbody>();
                            if (rigidBody != null)
                            {
                                rigidBody.AddForce(transform.forward * forceHit, ForceMode.Impulse);
                            }
                            // Moving 8% toward the camera places the decal 0.8 units off a surface
                            // 10 units away.
                            Vector3 hitPoint = Vector3.Lerp(hit.point, mCamera.transform.position, 0.08f); // Adjust decal off wall
                            UVPaint.Create(hit.transform.root.gameObject, hitPoint, Quaternion.FromToRotation(-Vector3.forward, hit.normal), bulletDecal, UVPaint.DecalSize(1f));
                            Instantiate(hitParticles, hit.point, Quaternion.identity);
                            audioSource.PlayOneShot(shotSound);
                            // Layer 9 decides payout and damage; other hits still get force,
                            // decal, particles and sound.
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
