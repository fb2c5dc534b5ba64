/*
 * Checks, through a Scene driven frame by frame, when a click pays into PlayerPrefs "money":
 * clicks on empty space or the UI button pay nothing, nothing fires outside the playing state, and
 * a crate on layer 8 pays 0 with the gun but 1 with melee.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the weapons share: what pays and what fires.
/// </summary>
public class RuleTests
{
	static int Money => PlayerPrefs.GetInt("money", 0);

	[Fact]
	public void ClicksOnEmptySpaceOrTheUIButtonPayNothing()
	{
		var scene = new Scene("gun");
		scene.Click(100, 100);
		scene.Click(745, 565);
		Assert.Equal(0, Money);
		Assert.Equal(100, scene.dummy.health);
	}

	[Fact]
	public void NothingFiresWhileTheGameIsNotPlaying()
	{
		var scene = new Scene("gun");
		scene.Run(0);
		// Set after a first frame has run, so the state is NONE when the click comes.
		GameManager.gameState = GameManager.CURRENT_GAME_STATE.NONE;
		scene.Click(400, 300, 0.5f);
		Assert.Equal(0, Money);
		Assert.Equal(new Vector3(), scene.dummy.GetComponent<Rigidbody>().velocity);
	}

	[Theory]
	[InlineData("gun", 0)]
	[InlineData("melee", 1)]
	public void RayWeaponsPayOnlyForTheDummyLayerWhileMeleePaysForAnyHitInItsMask(string weapon, int paid)
	{
		var scene = new Scene(weapon);
		var crate = new GameObject("crate") { layer = 8 };
		crate.transform.position = new Vector3(-4, 0, 0);
		crate.AddComponent<Collider>();
		Rigidbody body = crate.AddComponent<Rigidbody>();
		var field = scene.weapon.GetType().GetField("layerMask");
		// Bits 8 and 9 give 256 + 512 = 768, so the crate's layer 8 is in the weapon's mask.
		field.SetValue(scene.weapon, (LayerMask)((1 << 8) | (1 << 9)));
		Vector3 aim = scene.camera.WorldToScreenPoint(crate.transform.position);
		scene.Click(aim.x, aim.y);
		Assert.Equal(paid, Money);
		// Both weapons push the crate, whether or not they pay.
		Assert.NotEqual(new Vector3(), body.velocity);
	}
}
