// Stand-in for Unity's UI (UnityEngine.UI) and its event system (UnityEngine.EventSystems):
// graphics with a screen rectangle, and the pointer raycast against those on the UI layer (5).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		/// <summary>
		/// Where the graphic is drawn, in screen pixels.
		/// </summary>
		public Rect screenRect;
	}

	public class Image : Graphic
	{
		float fill = 1;

		public float fillAmount
		{
			get => fill;
			set => fill = Math.Clamp(value, 0f, 1f);
		}
	}

	public class Text : Graphic
	{
		public string text = "";
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current => Object.FindObjectsOfType<EventSystem>().FirstOrDefault(e => e.enabled);

		/// <summary>
		/// The active graphics on the UI layer whose rectangle holds the pointer.
		/// </summary>
		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) =>
			raycastResults.AddRange(Object.FindObjectsOfType<Graphic>()
				.Where(g => g.enabled && g.gameObject.layer == 5 && g.screenRect.Contains(eventData.position))
				.Select(g => new RaycastResult { gameObject = g.gameObject }));

		public bool IsPointerOverGameObject()
		{
			var results = new List<RaycastResult>();
			RaycastAll(new PointerEventData(this) { position = Input.mousePosition }, results);
			return results.Count > 0;
		}
	}

	public class PointerEventData
	{
		public Vector3 position;

		public PointerEventData(EventSystem eventSystem)
		{
		}
	}

	public struct RaycastResult
	{
		public GameObject gameObject;
	}
}
