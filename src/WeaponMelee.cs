/*
 * Moves a melee weapon onto the clicked point on each fresh press and plays its Animation; the
 * hit's effects wait for an outside call to attackHit. Update stores the raycast hit in holdHit
 * and Attack relocates the weapon. attackHit then applies force, decal, sound and particles,
 * returns the weapon to the position recorded in Start, adds EARN_CASH to the PlayerPrefs "money"
 * value and damages the root Dummy.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using iRobi;

public class WeaponMelee : WeaponExtension
{
    public LayerMask layerMask;
    public AudioClip hitSound;
    public Texture2D hitDecal;
    private Camera mCamera;
    private AudioSource audioSource;
    public GameObject hitParticles;
    private RaycastHit holdHit;
    private bool attacking;
    public int forceHit = 10;
    private Vector3 initPos;
    private Menu mMenu;

    void Start()
    {
        SetDefaults();
        // Recorded before any attack moves the weapon; attackHit returns the weapon here.
        initPos = transform.position;
        mMenu = GameObject.Find("UI").GetComponent<Menu>();
    }

    void SetDefaults()
    {
        mCamera = Camera.main;
        audioSource = GameObject.Find("AUDIO_SOURCE").GetComponent<AudioSource>();
    }

    void Update()
    {
        if (GameManager.gameState == GameManager.CURRENT_GAME_STATE.PLAYING)
        {
            // GetButtonDown is true once per press, so holding the button does not repeat attacks.
            if (Input.GetButtonDown("Fire1") && !EventSystem.current.IsPointerOverGameObject())
            {
                RaycastHit hit;
                Vector3 mousePos = new Vector3(0, 0, 0);
                int shotRandX = UnityEngine.Random.Range(-4, 4);
                int shotRandY = UnityEngine.Random.Range(-4, 4);
                if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
                {
                    mousePos = Input.mousePosition;
                }
                if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    mousePos = Input.GetTouch(0).position;
                }

                Ray ray = mCamera.ScreenPointToRay(mousePos);
                if (Physics.Raycast(ray, out hit, 100, layerMask))
                {
                    // attackHit reads this stored hit, so a new press before attackHit replaces
                    // its target.
                    holdHit = hit;
                    Attack();
                }
            }
        }
    }

    void Attack()
    {
        attacking = true;
        // The world rotation is reset to identity at the hit point before the animation plays.
        transform.SetPositionAndRotation(holdHit.point, Quaternion.identity);
        GetComponent<Animation>().Play();
    }

    public void attackHit()
    {
        Rigidbody rigidBody = holdHit.transform.GetComponent<Rigidbody>();
        if (rigidBody != null)
        {
            rigidBody.AddForce(transform.forward * forceHit, ForceMode.Impulse);
        }
        Vector3 hitPoint = Vector3.Lerp(holdHit.point, mCamera.transform.position, 0.09f); // Adjust decal off wall
        UVPaint.Create(holdHit.transform.root.gameObject, hitPoint, Quaternion.FromToRotation(-Vector3.forward, holdHit.normal), hitDecal, UVPaint.DecalSize(1f));
        audioSource.PlayOneShot(hitSound);
        attacking = false;
        transform.position = initPos;
        // Money is added on every attackHit, whatever layer was hit.
        int currentMoney = PlayerPrefs.GetInt("money", 0);
        currentMoney += EARN_CASH;
        PlayerPrefs.SetInt("money", currentMoney);
        mMenu.UpdateMoneyCounter(currentMoney);
        Dummy mDummy = holdHit.transform.root.GetComponent<Dummy>();
        if (mDummy)
        {
            mDummy.TakeDamage(Damage);
        }
        Instantiate(hitParticles, holdHit.point, Quaternion.identity);
    }

}
