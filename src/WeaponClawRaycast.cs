/*
 * Turns a held fire button into repeated claw strikes at the pointer. Each time a countdown runs
 * out, a ray is cast from the main camera through a randomly jittered screen point, and whatever
 * it hits gets a push, a scratch decal with a random texture and spin, particles and a sound. Hits
 * on layer 9 objects also add EARN_CASH to the "money" value stored in PlayerPrefs, refresh the
 * menu counter and damage the Dummy at the hit object's root. SetDefaults must run before Update
 * because it fills the menu, camera and audio references and sets the strike interval.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using iRobi;

public class WeaponClawRaycast : WeaponExtension
{
    public LayerMask layerMask;
    public Texture2D[] scratchDecal;
    public GameObject hitParticles;
    public AudioClip clawSound;
    private Menu mMenu;
    private Camera mCamera;
    private AudioSource audioSource;
    public int forceHit = 10;
    public bool autoClaw;
    public float clawRate = 5f;
    /// <summary>
    /// Seconds between strikes while the button is held; with clawRate 5 it is 0.2 in auto mode and
    /// 0.6 otherwise.
    /// </summary>
    private float waitTime = 0.0f;
    /// <summary>
    /// Counts down while the button is held; because it starts at 0, the first frame of a press
    /// strikes at once.
    /// </summary>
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
        // Both modes keep striking while the button is held; autoClaw only picks the shorter
        // interval.
        if (autoClaw)
        {
            waitTime = 1 / clawRate;
        }
        else
        {
            waitTime = 3 / clawRate;
        }
    }

    void Update()
    {
        if (GameManager.gameState == GameManager.CURRENT_GAME_STATE.PLAYING) {
            if (Input.GetButton("Fire1") && !EventSystem.current.IsPointerOverGameObject())
            {
                currentWaitTime -= Time.deltaTime;
                if (currentWaitTime <= 0)
                {
                    currentWaitTime = waitTime;
                    Vector3 mousePos = new Vector3(0, 0, 0);
                    // Integer Random.Range excludes its upper bound, so the jitter runs from -12
                    // to 11 pixels on each axis.
                    int shotRandX = UnityEngine.Random.Range(-12, 12);
                    int shotRandY = UnityEngine.Random.Range(-12, 12);

                    // Only editor builds read the mouse and only Android and iOS read the first
                    // touch; on any other platform the point stays at the screen origin before
                    // jitter.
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
                            // The push follows this weapon's forward axis, not the ray, and is
                            // skipped when the hit object has no Rigidbody.
                            rigidBody.AddForce(transform.forward * forceHit, ForceMode.Impulse);
                        }
                        // Moving 8% toward the camera puts the decal 0.8 units in front of a
                        // surface 10 units away.
                        Vector3 hitPoint = Vector3.Lerp(hit.point, mCamera.transform.position, 0.08f); // Adjust decal off wall
                        // FromToRotation turns the local -Z axis onto the surface normal, so the
                        // decal's forward points into the surface.
                        Quaternion hitObjRotation = Quaternion.FromToRotation(-Vector3.forward, hit.normal);
                        // The scratch keeps the surface-aligned rotation from the previous line
                        // and gets a random 0 to 90 degree spin about its own Z.
                        hitObjRotation = hitObjRotation * Quaternion.AngleAxis(UnityEngine.Random.Range(0f, 90f), Vector3.forward);
                        // The decal goes on the root of the hit hierarchy, with one texture picked
                        // at random from scratchDecal.
                        UVPaint.Create(hit.transform.root.gameObject, hitPoint, hitObjRotation, scratchDecal[UnityEngine.Random.Range(0, scratchDecal.Length)], UVPaint.DecalSize(1f));
                        Instantiate(hitParticles, hit.point, Quaternion.identity);
                        audioSource.PlayOneShot(clawSound);
                        // Only layer 9 hits pay out and deal damage; other hits still get force,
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
            if (Input.GetButtonUp("Fire1"))
            {
                // Clearing the countdown on release makes the next press strike on its first
                // frame.
                currentWaitTime = 0;
            }
        }
    }
}
