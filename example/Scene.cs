using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DigitalRuby.ThunderAndLightning;

/// <summary>
/// The example's one scene, built in code on the engine stand-in, and the player's clicks on it.
/// </summary>
public class Scene
{
	public const float FrameTime = 1 / 60f;
	public static readonly string[] Weapons = { "gun", "shotgun", "claw", "electro", "melee", "punch", "splat", "throw" };
	const int DummyLayer = 9, UILayer = 5;

	public readonly Camera camera;
	public readonly Dummy dummy;
	public readonly Collider dummyCollider;
	public readonly GameObject button;
	public readonly Menu menu;
	public readonly GameManager gameManager;
	public readonly ProgressBar progressBar;
	public readonly TipText tipText;
	public readonly MonoBehaviour weapon;

	public Scene(string weaponName)
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		GameManager.gameState = GameManager.CURRENT_GAME_STATE.NONE;

		camera = Add<Camera>("Main Camera", new Vector3(0, 0, -10));
		dummy = Add<Dummy>("Dummy", new Vector3(0, 0, 0), DummyLayer);
		dummyCollider = dummy.gameObject.AddComponent<Collider>();
		dummyCollider.size = new Vector3(2, 3, 1);
		dummy.gameObject.AddComponent<Rigidbody>();
		dummy.limbsRigidbody = new[] { "head", "arm_r", "arm_l", "legs" }.Select(n => Child<Rigidbody>(n, dummy.transform)).ToArray();

		menu = Add<Menu>("UI", new Vector3());
		menu.moneyText = Child<Text>("money", menu.transform);
		button = Add<Image>("button", new Vector3(), UILayer).gameObject;
		button.GetComponent<Image>().screenRect = new Rect(700, 540, 90, 50);
		Add<AudioSource>("AUDIO_SOURCE", new Vector3());
		Add<EventSystem>("EventSystem", new Vector3());
		gameManager = Add<GameManager>("GameManager", new Vector3());
		Add<Transform>("shot_direction", camera.transform.position);

		progressBar = Add<ProgressBar>("LoadingBar", new Vector3());
		progressBar.bar_body = Child<Image>("bar_body", progressBar.transform);
		progressBar.bar_slider = Child<Image>("bar_slider", progressBar.bar_body.transform);
		progressBar.bar_slider.fillAmount = 0;
		progressBar.loading_Percent = Child<Text>("loading_percent", progressBar.transform);
		tipText = Add<TipText>("TipText", new Vector3());

		weapon = AddWeapon(weaponName, new GameObject("weapon"));
		weapon.transform.position = new Vector3(0, -1, -9);
	}

	MonoBehaviour AddWeapon(string weaponName, GameObject w)
	{
		LayerMask mask = 1 << DummyLayer;
		GameObject particles = Prefab("hit_particles");
		switch (weaponName)
		{
			case "gun":
				var gun = w.AddComponent<WeaponShotRaycast>();
				(gun.layerMask, gun.bulletDecal, gun.hitParticles, gun.shotSound) = (mask, Asset<Texture2D>("bullet_hole"), particles, Asset<AudioClip>("shot"));
				return gun;
			case "shotgun":
				var shotgun = w.AddComponent<WeaponShotgunRay>();
				(shotgun.layerMask, shotgun.bulletDecal, shotgun.hitParticles, shotgun.shotSound) = (mask, Asset<Texture2D>("bullet_hole"), particles, Asset<AudioClip>("shotgun"));
				return shotgun;
			case "claw":
				var claw = w.AddComponent<WeaponClawRaycast>();
				(claw.layerMask, claw.scratchDecal, claw.hitParticles, claw.clawSound) = (mask, new[] { Asset<Texture2D>("scratch_1"), Asset<Texture2D>("scratch_2") }, particles, Asset<AudioClip>("claw"));
				return claw;
			case "electro":
				var electro = w.AddComponent<WeaponElectro>();
				electro.Spell = Add<LightningSpellScript>("lightning", new Vector3());
				(electro.Spell.SpellStart, electro.Spell.CollisionMask) = (new GameObject("spell_start"), mask);
				(electro.startPos, electro.burnDecal, electro.layerMaskBurns) = (w.transform, Asset<Texture2D>("burn"), mask);
				return electro;
			case "melee":
				var melee = w.AddComponent<WeaponMelee>();
				(melee.layerMask, melee.hitSound, melee.hitDecal, melee.hitParticles) = (mask, Asset<AudioClip>("bat"), Asset<Texture2D>("bruise"), particles);
				w.AddComponent<Animation>().clipEvents = new[] { "attackHit" };
				return melee;
			case "punch":
				var punch = w.AddComponent<WeaponPunch>();
				(punch.layerMask, punch.hitSounds, punch.hitDecal, punch.hitParticles) = (mask, new[] { Asset<AudioClip>("punch_1"), Asset<AudioClip>("punch_2") }, Asset<Texture2D>("bruise"), particles);
				(punch.handR, punch.startR) = (Hand("hand_r", punch), Add<Transform>("start_r", new Vector3(0.5f, 0, -6)));
				(punch.handL, punch.startL) = (Hand("hand_l", punch), Add<Transform>("start_l", new Vector3(-0.5f, 0, -6)));
				(punch.gloveR, punch.gloveL) = (punch.handR.GetComponent<MeshRenderer>(), punch.handL.GetComponent<MeshRenderer>());
				punch.handR.transform.position = punch.startR.position;
				punch.handL.transform.position = punch.startL.position;
				return punch;
			case "splat":
				var splat = w.AddComponent<WeaponSplatt>();
				var splattObject = Projectile<SplattObject>("tomato");
				(splattObject.splattDecal, splattObject.splattColor, splattObject.throwSound, splattObject.splattSound) = (Asset<Texture2D>("splat"), new Color(0.8f, 0.1f, 0.1f), Asset<AudioClip>("whoosh"), Asset<AudioClip>("splat"));
				(splattObject.hitParticles, splattObject.meshRenderer) = (particles, splattObject.gameObject.AddComponent<MeshRenderer>());
				(splat.layerMask, splat.throwObject, splat.throwOrigin) = (mask, splattObject.gameObject, Add<Transform>("throw_origin", new Vector3(0, -2, -8)));
				return splat;
			default:
				var thrower = w.AddComponent<WeaponThrow>();
				var throwObject = Projectile<ThrowObject>("knife");
				(throwObject.hitDecal, throwObject.decalHitColor, throwObject.throwSound, throwObject.hitSound, throwObject.hitParticles) = (Asset<Texture2D>("cut"), new Color(0.3f, 0, 0), Asset<AudioClip>("whoosh"), Asset<AudioClip>("thud"), particles);
				(thrower.layerMask, thrower.throwObject) = (mask, throwObject.gameObject);
				thrower.throwOrigins = new[] { Add<Transform>("throw_origin_r", new Vector3(1, -2, -8)), Add<Transform>("throw_origin_l", new Vector3(-1, -2, -8)) };
				return thrower;
		}
	}

	static T Add<T>(string name, Vector3 position, int layer = 0) where T : Component, new()
	{
		var g = new GameObject(name) { layer = layer };
		g.transform.position = position;
		return typeof(T) == typeof(Transform) ? g.GetComponent<T>() : g.AddComponent<T>();
	}

	static T Child<T>(string name, Transform parent) where T : Component, new()
	{
		T c = Add<T>(name, parent.position);
		c.transform.SetParent(parent);
		return c;
	}

	static T Asset<T>(string name) where T : Object, new() => new T { name = name };

	/// <summary>
	/// A GameObject kept out of play, for Instantiate to copy.
	/// </summary>
	static GameObject Prefab(string name)
	{
		var g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	static T Projectile<T>(string name) where T : Component, new()
	{
		GameObject g = Prefab(name);
		var c = g.AddComponent<Collider>();
		(c.size, c.isTrigger) = (new Vector3(0.3f, 0.3f, 0.3f), true);
		return g.AddComponent<T>();
	}

	static GameObject Hand(string name, WeaponPunch punch)
	{
		var hand = Add<PunchHand>(name, new Vector3());
		hand.weaponPunch = punch;
		var c = hand.gameObject.AddComponent<Collider>();
		(c.size, c.isTrigger) = (new Vector3(0.5f, 0.5f, 0.5f), true);
		hand.gameObject.AddComponent<MeshRenderer>().enabled = false;
		return hand.gameObject;
	}

	public void Run(float seconds)
	{
		for (int i = 0; i < System.Math.Max(1, System.Math.Round(seconds / FrameTime)); i++)
			Engine.Frame(FrameTime);
	}

	/// <summary>
	/// Fire1 pressed at x, y and held for the given seconds (or one frame), released, then frames
	/// until its effects are over.
	/// </summary>
	public void Click(float x, float y, float seconds = 0)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.fire1Held = true;
		Run(seconds);
		Input.fire1Held = false;
		Run(0);
		for (int i = 0; i < 300 && Busy(); i++)
			Engine.Frame(FrameTime);
	}

	/// <summary>
	/// A projectile or glove still in flight, or a swing still playing.
	/// </summary>
	bool Busy() =>
		Object.FindObjectOfType<SplattObject>()
		|| Object.FindObjectsOfType<ThrowObject>().Any(t => t.transform.parent == null)
		|| (weapon is WeaponPunch p && (p.gloveR.enabled || p.gloveL.enabled))
		|| (weapon.GetComponent<Animation>() is Animation a && a.isPlaying);

	public string Status() =>
		$"money {PlayerPrefs.GetInt("money", 0)}, counter \"{menu.moneyText.text}\", dummy health {dummy.health}, velocity {dummy.GetComponent<Rigidbody>().velocity}, "
		+ $"loading \"{progressBar.loading_Percent.text}\", bar {Shown(progressBar.bar_body)}, tip {Shown(tipText)}";

	static string Shown(Component c) => c.gameObject.activeSelf ? "shown" : "hidden";

	public string Usage()
	{
		Vector3 half = dummyCollider.size * 0.5f, front = dummy.transform.position - new Vector3(0, 0, half.z);
		Vector3 low = camera.WorldToScreenPoint(front - new Vector3(half.x, half.y, 0)), high = camera.WorldToScreenPoint(front + new Vector3(half.x, half.y, 0));
		Rect b = button.GetComponent<Image>().screenRect;
		return "usage: dotnet run --project example -- WEAPON X,Y[,SECONDS]...\n"
			+ $"  WEAPON: {string.Join(" ", Weapons)}; X,Y a click in screen pixels, SECONDS how long Fire1 is held\n"
			+ $"  screen {camera.pixelWidth}x{camera.pixelHeight} from the bottom left; dummy x {low.x:F0}..{high.x:F0}, y {low.y:F0}..{high.y:F0}; "
			+ $"UI button x {b.x:F0}..{b.x + b.width:F0}, y {b.y:F0}..{b.y + b.height:F0}";
	}
}
