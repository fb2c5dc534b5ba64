// Stand-in for the Unity engine's player loop, with no counterpart in the real API: it holds the
// scene and runs frames (Start, Update, trigger messages, then due Invoke calls). The example and
// the tests drive it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(float at, Action call)> later = new List<(float, Action)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static float now;

		internal static List<GameObject> Active() => objects.Where(g => g.activeInHierarchy).ToList();

		internal static void Later(float delay, Action call) => later.Add((now + delay, call));

		/// <summary>
		/// Empties the scene and the input, for a new scene to be built.
		/// </summary>
		public static void Reset()
		{
			objects.Clear();
			later.Clear();
			touching.Clear();
			Input.fire1Held = false;
			Input.NextFrame();
			Input.NextFrame();
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			now += deltaTime;
			Input.NextFrame();
			List<MonoBehaviour> behaviours = Object.FindObjectsOfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour mb in behaviours.Where(mb => mb.enabled && !mb.started))
			{
				mb.started = true;
				mb.Call("Start", new object[0]);
			}
			foreach (MonoBehaviour mb in behaviours.Where(mb => mb && mb.enabled && mb.gameObject.activeInHierarchy))
				mb.Call("Update", new object[0]);
			Triggers();
			foreach (var due in later.Where(l => l.at <= now).ToList())
			{
				later.Remove(due);
				due.call();
			}
		}

		/// <summary>
		/// OnTriggerEnter and OnTriggerExit, with the other collider, when two colliders, one of them
		/// a trigger, start or stop overlapping.
		/// </summary>
		static void Triggers()
		{
			Collider[] colliders = Object.FindObjectsOfType<Collider>();
			var overlapping = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps(b))
						overlapping.Add((a, b));
				}
			foreach (var (a, b) in overlapping.Where(p => !touching.Contains(p)).ToList())
				Send("OnTriggerEnter", a, b);
			foreach (var (a, b) in touching.Where(p => !overlapping.Contains(p)).ToList())
				Send("OnTriggerExit", a, b);
			touching = overlapping;
		}

		static void Send(string message, Collider a, Collider b)
		{
			if (a && b && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
			{
				a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
				b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
