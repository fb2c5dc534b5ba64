using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job on the example's scene, driven through the engine stand-in's frames.
/// </summary>
public class WeaponTests
{
	/// <summary>
	/// The paying tests rely on this screen point landing on the dummy.
	/// </summary>
	const float X = 400, Y = 300;

	static int Money => PlayerPrefs.GetInt("money", 0);

	/// <summary>
	/// Fire1 is held only across Run(0), so that frame sees the button go down and the next Run
	/// sees it released.
	/// </summary>
	static void Press(Scene scene, float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.fire1Held = true;
		scene.Run(0);
		Input.fire1Held = false;
	}

	/// <summary>
	/// Each hit pays 1 and costs 1 of 100 health: 3 hits give money 3, text "3" and health 97.
	/// </summary>
	static void AssertPaid(Scene scene, int hits)
	{
		Assert.Equal(hits, Money);
		Assert.Equal(hits.ToString(), scene.menu.moneyText.text);
		Assert.Equal(100 - hits, scene.dummy.health);
	}

	[Fact]
	public void GunPaysAndPushesOncePerShotAtItsFireRate()
	{
		var scene = new Scene("gun");
		var gun = (WeaponShotRaycast)scene.weapon;
		(gun.EARN_CASH, gun.Damage) = (3, 5);
		// With 3 cash and 5 damage a shot, the asserted 6 and 90 mean two shots in the held
		// second: 2 × 3 = 6 and 100 − 2 × 5 = 90.
		scene.Click(X, Y, 1.0f);
		Assert.Equal(6, Money);
		Assert.Equal("6", scene.menu.moneyText.text);
		Assert.Equal(90, scene.dummy.health);
		Assert.Equal(20f, scene.dummy.GetComponent<Rigidbody>().velocity.z, 3);
	}

	[Fact]
	public void ShotgunPaysOncePerShotWhileEachPelletPushes()
	{
		var scene = new Scene("shotgun");
		scene.Click(X, Y);
		AssertPaid(scene, 1);
		Assert.Equal(20f, scene.dummy.GetComponent<Rigidbody>().velocity.z, 3);
	}

	[Fact]
	public void ClawPaysAndDamagesOnAHeldClick()
	{
		var scene = new Scene("claw");
		scene.Click(X, Y, 0.1f);
		AssertPaid(scene, 1);
	}

	[Fact]
	public void ElectroCastsEveryFrameThrowsALimbAndPaysAtItsBurnRate()
	{
		var scene = new Scene("electro");
		var spell = ((WeaponElectro)scene.weapon).Spell;
		Input.mousePosition = new Vector3(X, Y, 0);
		Input.fire1Held = true;
		scene.Run(0.5f);
		Assert.True(spell.Casting);
		// 30 casts in half a second against 3 payments means one payment for every ten casts.
		Assert.Equal(30, spell.CastCount);
		Assert.Contains(scene.dummy.limbsRigidbody, l => l.angularVelocity != new Vector3());
		AssertPaid(scene, 3);
		// Releasing and running one more frame lets the spell see the button up and stop casting.
		Input.fire1Held = false;
		scene.Run(0);
		Assert.False(spell.Casting);
	}

	[Fact]
	public void MeleeSwingsToTheHitAndBack()
	{
		var scene = new Scene("melee");
		Vector3 start = scene.weapon.transform.position;
		Press(scene, X, Y);
		// Right after the press the weapon is already at z −0.5 but has paid nothing; payment and
		// the return to start come within the next half second.
		Assert.Equal(-0.5f, scene.weapon.transform.position.z, 3);
		Assert.Equal(0, Money);
		scene.Run(0.5f);
		AssertPaid(scene, 1);
		Assert.Equal(start, scene.weapon.transform.position);
	}

	[Fact]
	public void PunchFliesAGloveAndBringsBothHandsBackOnContact()
	{
		var scene = new Scene("punch");
		var punch = (WeaponPunch)scene.weapon;
		Press(scene, X, Y);
		// Either hand may throw, so either glove counts.
		Assert.True(punch.gloveR.enabled || punch.gloveL.enabled);
		scene.Run(0.5f);
		AssertPaid(scene, 1);
		Assert.Equal(punch.startR.position, punch.handR.transform.position);
		Assert.Equal(punch.startL.position, punch.handL.transform.position);
		Assert.False(punch.gloveR.enabled || punch.gloveL.enabled);
	}

	[Fact]
	public void SplatPaysOnceAndIsDestroyed()
	{
		var scene = new Scene("splat");
		scene.Click(X, Y);
		AssertPaid(scene, 1);
		// No SplattObject left in the scene means the hit destroyed it.
		Assert.Null(Object.FindObjectOfType<SplattObject>());
	}

	[Fact]
	public void ThrowSticksToTheDummyAndIsRegistered()
	{
		var scene = new Scene("throw");
		scene.Click(X, Y);
		var thrown = Object.FindObjectOfType<ThrowObject>();
		// Parented to the dummy, so moving the dummy carries the thrown object with it.
		Assert.Same(scene.dummy.transform, thrown.transform.parent);
		Assert.Equal(new[] { thrown.gameObject }, scene.gameManager.weaponsSpawned);
		AssertPaid(scene, 1);
	}

	[Fact]
	public void LoadingBarFillsWithTimeAndHidesAtFull()
	{
		var scene = new Scene("gun");
		scene.Run(0.5f);
		// Half a second shows 50 % and 1.1 s in all shows 100 %, so the bar follows elapsed time.
		Assert.Equal("50 %", scene.progressBar.loading_Percent.text);
		Assert.True(scene.progressBar.bar_body.gameObject.activeSelf);
		scene.Run(0.6f);
		Assert.Equal("100 %", scene.progressBar.loading_Percent.text);
		Assert.False(scene.progressBar.bar_slider.gameObject.activeSelf);
		Assert.False(scene.progressBar.bar_body.gameObject.activeSelf);
	}

	[Fact]
	public void TipTextHidesAfterItsTimerAndRunsItAgainWhenShownAgain()
	{
		var scene = new Scene("gun");
		GameObject tip = scene.tipText.gameObject;
		// Run twice to show the timer restarts on each showing: still visible at 0.9 s, hidden by
		// 1.1 s.
		for (int shown = 0; shown < 2; shown++)
		{
			tip.SetActive(true);
			scene.Run(0.9f);
			Assert.True(tip.activeSelf);
			scene.Run(0.2f);
			Assert.False(tip.activeSelf);
		}
	}
}
