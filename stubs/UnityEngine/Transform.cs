// Stand-in for the Unity engine's Transform: world position and rotation, parent and children.
// Moving a transform moves its children with it; rotating it does not.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps each transform's world position, rotation and child list; a position change shifts
	/// every descendant by the same offset through the children's own setters.
	/// </summary>
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		Vector3 pos;
		readonly List<Transform> children = new List<Transform>();
		public Quaternion rotation = Quaternion.identity;
		public Transform parent { get; private set; }

		public Vector3 position
		{
			get => pos;
			set
			{
				Vector3 delta = value - pos;
				pos = value;
				foreach (Transform child in children)
					child.position += delta;
			}
		}

		public Vector3 forward => rotation * Vector3.forward;

		public Transform root => parent == null ? this : parent.root;

		public void SetParent(Transform p)
		{
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}

		public void Translate(Vector3 translation, Space relativeTo) =>
			position += relativeTo == Space.Self ? rotation * translation : translation;

		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);

		public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
		{
			this.position = position;
			this.rotation = rotation;
		}

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	}
}
