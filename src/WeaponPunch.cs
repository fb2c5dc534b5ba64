/*
 * Throws one of two glove hands at the clicked point on each fresh press, and resolves the punch
 * when attackHit is called from outside. A press picks the right or left hand at random, places it
 * at its start x and y and 1.7 units short of the hit along world Z, aims it at the hit and shows
 * its glove. Update then slides each active hand forward. If a hand is active, attackHit pushes
 * the stored hit object at the hit point, plays a random sound, pays EARN_CASH into the
 * PlayerPrefs "money" value, damages the root Dummy and paints a decal; in every case it hides
 * both gloves and clears both flags.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using iRobi;

public class WeaponPunch : WeaponExtension
{
    public LayerMask layerMask;
    public AudioClip[] hitSounds;
    public Texture2D hitDecal;
    public GameObject hitParticles;
    public GameObject handR, handL;
    public MeshRenderer gloveR, gloveL;
    public Transform startR, startL;
    /// <summary>
    /// Set on each press that hits and read by attackHit; a second press before attackHit replaces
    /// it.
    /// </summary>
    private RaycastHit holdHit;
    private bool attackingR;
    private bool attackingL;
    public float speed = 10f;
    public int forceHit = 10;
    private Menu mMenu;
    private Camera mCamera;
    private AudioSource audioSource;
    private int trigCount;

    void Start()
    {
        mMenu = GameObject.Find("UI").GetComponent<Menu>();
        mCamera = Camera.main;
        audioSource = GameObject.Find("AUDIO_SOURCE").GetComponent<AudioSource>();
    }

    void Update()
    {
        if (GameManager.gameState == GameManager.CURRENT_GAME_STATE.PLAYING)
        {
            if (Input.GetButtonDown("Fire1") && !EventSystem.current.IsPointerOverGameObject())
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

                RaycastHit hit;
                Ray ray = mCamera.ScreenPointToRay(mousePos);
                if (Physics.Raycast(ray, out hit, 100, layerMask))
                {
                    holdHit = hit;

                    // Integer Random.Range excludes 2, so side is 0 (right hand) or 1 (left hand)
                    // with equal odds.
                    int side = UnityEngine.Random.Range(0, 2);
                    if (side == 0)
                    {
                        // Example: a hit at z = 5 starts the right hand at z = 3.3, aimed at the
                        // hit by the next line.
                        Vector3 newPos = new Vector3(startR.position.x, startR.position.y, hit.point.z - 1.7f);
                        handR.transform.position = newPos; 
                        handR.transform.LookAt(hit.point);
                        gloveR.enabled = true;
                        attackingR = true;
                    } else
                    {
                        Vector3 newPos = new Vector3(startL.position.x, startL.position.y, hit.point.z - 1.7f);
                        handL.transform.position = newPos;
                        handL.transform.LookAt(hit.point);
                        gloveL.enabled = true;
                        attackingL = true;
                    }
                }
            }
            // Gloves move along their own forward, toward their aim, and keep going until
            // attackHit stops them.
            if (attackingR)
            {
                // At speed 10 and 60 frames per second, a hand moves about 0.17 units per frame.
                float step = speed * Time.deltaTime;
                handR.transform.Translate(Vector3.forward * step,Space.Self);
            }
            if (attackingL)
            {
                float step = speed * Time.deltaTime;
                handL.transform.Translate(Vector3.forward * step, Space.Self);
            }
        }
    }

    public void attackHit()
    {
        // Effects apply only while a punch is in flight; the resets below run either way.
        if (attackingR || attackingL)
        {
            Rigidbody rigidBody = holdHit.transform.GetComponent<Rigidbody>();
            if (rigidBody != null)
            {
                rigidBody.AddForceAtPosition(transform.forward * forceHit, holdHit.point, ForceMode.Impulse);
            }
            audioSource.PlayOneShot(hitSounds[UnityEngine.Random.Range(0, hitSounds.Length)]);
            // Both hands go back, even if only one was thrown.
            handR.transform.position = startR.position;
            handL.transform.position = startL.position;
            // Money is added on every punch that resolves, with no layer check.
            int currentMoney = PlayerPrefs.GetInt("money", 0);
            currentMoney += EARN_CASH;
            PlayerPrefs.SetInt("money", currentMoney);
            mMenu.UpdateMoneyCounter(currentMoney);
            Dummy mDummy = holdHit.transform.root.GetComponent<Dummy>();
            if (mDummy)
            {
                mDummy.TakeDamage(Damage);
            }
            Vector3 hitPoint = Vector3.Lerp(holdHit.point, mCamera.transform.position, 0.09f); // Adjust decal off wall
            UVPaint.Create(holdHit.transform.root.gameObject, hitPoint, Quaternion.FromToRotation(-Vector3.forward, holdHit.normal), hitDecal, UVPaint.DecalSize(1f));
            Instantiate(hitParticles, holdHit.point, Quaternion.identity);
        }
        gloveR.enabled = false;
        gloveL.enabled = false;
        attackingR = false;
        attackingL = false;
    }
}
