// Stand-in for the Unity engine's components and assets that the game uses: Camera, MeshRenderer,
// Animation, AudioSource, AudioClip, Texture2D.
using System;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// A perspective camera looking along its transform's forward.
	/// </summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public int pixelWidth = 800, pixelHeight = 600;

		public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled);

		float tan => MathF.Tan(fieldOfView * MathF.PI / 360);

		public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, transform.rotation * new Vector3(
			(2 * position.x / pixelWidth - 1) * tan * pixelWidth / pixelHeight, (2 * position.y / pixelHeight - 1) * tan, 1));

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Quaternion r = transform.rotation;
			Vector3 p = new Quaternion(-r.x, -r.y, -r.z, r.w) * (position - transform.position);
			return new Vector3((p.x / p.z / tan * pixelHeight / pixelWidth + 1) * pixelWidth / 2, (p.y / p.z / tan + 1) * pixelHeight / 2, p.z);
		}
	}

	public class MeshRenderer : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// Plays one clip; when it ends, its events (function names) are sent to the object as messages.
	/// </summary>
	public class Animation : Behaviour
	{
		public float clipLength = 0.25f;
		public string[] clipEvents = new string[0];
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Engine.Later(clipLength, () =>
			{
				isPlaying = false;
				foreach (string functionName in clipEvents)
					if (this)
						gameObject.SendMessage(functionName, null, SendMessageOptions.RequireReceiver);
			});
		}
	}

	public class AudioClip : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) => Debug.Log("sound: " + clip?.name);
	}
}
