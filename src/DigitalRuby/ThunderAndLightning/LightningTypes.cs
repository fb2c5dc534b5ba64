/*
 * Shared lightning option types: camera mode choices, a quality-setting policy, a three-stage
 * custom transform state, and an interface that receives particle collision batches.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DigitalRuby.ThunderAndLightning
{
	public enum CameraMode
	{
		Auto = 0,
		Perspective = 1,
		OrthographicXY = 2,
		OrthographicXZ = 3,
		Unknown = 4
	}

	public interface ICollisionHandler
	{
		void HandleCollision(GameObject obj, List<ParticleCollisionEvent> collision, int collisionCount);
	}

	public enum LightningBoltQualitySetting
	{
		UseScript = 0,
		LimitToQualitySetting = 1
	}

	public enum LightningCustomTransformState
	{
		Started = 0,
		Executing = 1,
		Ended = 2
	}
}
