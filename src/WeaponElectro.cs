/*
 * Drives a lightning weapon from a held fire button. On every frame the pointer is not over UI, it
 * aims the spell from startPos toward whatever the camera ray hits and casts it again; on a hit it
 * also kicks a random limb of the current dummy with random torque and force. Separately, a
 * countdown paced by burnRate casts a slightly jittered ray against layerMaskBurns to paint a burn
 * decal. Layer 9 burn hits add EARN_CASH to the PlayerPrefs "money" value, refresh the menu and
 * damage the root Dummy. Releasing the button stops the spell in any game state.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DigitalRuby.ThunderAndLightning;
using iRobi;
using System.Collections.Generic;

public class WeaponElectro : WeaponExtension
{
    public LightningSpellScript Spell;
    public Transform startPos;
    public Texture2D burnDecal;
    public LayerMask layerMaskBurns;
    public float burnRate = 5f;
    /// <summary>
    /// Rigidbodies of the current dummy's limbs, fetched in Update once a game mode is chosen.
    /// </summary>
    private Rigidbody[] limbsList;
    private float waitTime = 0.0f;
    private float currentWaitTime = 0.0f;
    private Menu mMenu;
    private GameManager mGameManager;
    private Camera mCamera;
    private AudioSource audioSource;

    void Start()
    {
        mMenu = GameObject.Find("UI").GetComponent<Menu>();
        mGameManager = FindObjectOfType<GameManager>();
        mCamera = Camera.main;
        audioSource = GameObject.Find("AUDIO_SOURCE").GetComponent<AudioSource>();
        // With burnRate 5, a burn decal is placed at most every 0.2 seconds.
        waitTime = 1 / burnRate;
    }

    void Update()
    {

        // Retried every frame until a Dummy or DummyDoll exists; if both exist, the DummyDoll's
        // limbs win because they are assigned last.
        if (limbsList == null && mGameManager.gameMode != GameManager.CURRENT_GAME_MODE.NONE)
        {
            Dummy myDummy = FindObjectOfType<Dummy>();
            DummyDoll myDummyDoll = FindObjectOfType<DummyDoll>();

            if (FindObjectOfType<Dummy>())
            {
                limbsList = myDummy.limbsRigidbody;
            }
            if (FindObjectOfType<DummyDoll>())
            {
                limbsList = myDummyDoll.limbsRigidbody;
            }
        }
        if (GameManager.gameState == GameManager.CURRENT_GAME_STATE.PLAYING) {
            if (Input.GetButton("Fire1"))
            {
                PointerEventData pointerEventData = new PointerEventData(EventSystem.current);
                pointerEventData.position = Input.mousePosition;
                List<RaycastResult> results = new List<RaycastResult>();
                EventSystem.current.RaycastAll(pointerEventData, results);
                // missedUI is true when no layer 5 (UI) object is under the pointer, and it allows
                // the shot.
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
                // Both checks must pass: IsPointerOverGameObject and the layer 5 scan of all
                // raycast results.
                if (!EventSystem.current.IsPointerOverGameObject() && missedUI)
                {
                    Vector3 mousePos = new Vector3(0, 0, 0);
                    if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
                    {
                        mousePos = Input.mousePosition;
                    }
                    if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        mousePos = Input.GetTouch(0).position;
                    }
                    // The spell origin follows startPos on every firing frame.
                    if (Spell.SpellStart != null)
                    {
                        Spell.SpellStart.transform.position = startPos.position;
                    }

                    // cast a ray to determine the direction of the spell
                    Ray ray = Camera.main.ScreenPointToRay(mousePos);

                    Vector3 end;
                    RaycastHit hit;

                    // This ray uses the spell's own range and collision mask, unlike the burn ray
                    // further down.
                    if (Physics.Raycast(ray, out hit, Spell.MaxDistance, Spell.CollisionMask))
                    {
                        end = hit.point;

                        // Integer Random.Range excludes its upper bound, so torques run from -50
                        // to 49, sideways and forward pushes from -8 to 7, and the upward push
                        // from 3 to 8.
                        int randomLimb = UnityEngine.Random.Range(0, limbsList.Length);
                        limbsList[randomLimb].AddTorque(Vector3.up * UnityEngine.Random.Range(-50, 50), ForceMode.Impulse);
                        limbsList[randomLimb].AddTorque(Vector3.forward * UnityEngine.Random.Range(-50, 50), ForceMode.Impulse);
                        limbsList[randomLimb].AddTorque(Vector3.right * UnityEngine.Random.Range(-50, 50), ForceMode.Impulse);
                        limbsList[randomLimb].AddForce(Vector3.forward * UnityEngine.Random.Range(-8, 8), ForceMode.Impulse);
                        limbsList[randomLimb].AddForce(Vector3.up * UnityEngine.Random.Range(3, 9), ForceMode.Impulse);
                        limbsList[randomLimb].AddForce(Vector3.right * UnityEngine.Random.Range(-8, 8), ForceMode.Impulse);
                    }
                    else
                    {
                        // On a miss the bolt ends at the ray's point at MaxDistance, so it still
                        // follows the camera ray's direction.
                        end = ray.origin + (ray.direction * Spell.MaxDistance);
                    }
                    Spell.Direction = (end - Spell.SpellStart.transform.position).normalized;
                    // CastSpell runs on every frame the button is held with the pointer off UI,
                    // not only when the burn countdown expires.
                    Spell.CastSpell();

                    // Nothing resets currentWaitTime on release, so a new press continues the
                    // countdown left over from the last one.
                    currentWaitTime -= Time.deltaTime;
                    if (currentWaitTime <= 0)
                    {
                        currentWaitTime = waitTime;
                        // Jitter is -3 to 2 pixels on each axis.
                        int shotRandX = UnityEngine.Random.Range(-3, 3);
                        int shotRandY = UnityEngine.Random.Range(-3, 3);
                        mousePos.x += shotRandX;
                        mousePos.y += shotRandY;

                        ray = Camera.main.ScreenPointToRay(mousePos);
                        if (Physics.Raycast(ray, out hit, 100, layerMaskBurns))
                        {
                            // This offset moves toward the weapon's position rather than the
                            // camera: 10% of the way, so 1 unit off a surface 10 units away.
                            Vector3 hitPoint = Vector3.Lerp(hit.point, transform.position, 0.1f); // Adjust decal off wall
                            UVPaint.Create(hit.transform.root.gameObject, hitPoint, Quaternion.FromToRotation(-Vector3.forward, hit.normal), burnDecal, UVPaint.DecalSize(1f));

                            // Only layer 9 burns pay out and deal damage; other surfaces just get
                            // the decal.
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
        }
        // This check sits outside the PLAYING test, so the spell stops on release in any state.
        if (Input.GetButtonUp("Fire1"))
        {
            Spell.StopSpell();
        }
    }
}
