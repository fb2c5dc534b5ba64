// Stand-in for the iRobi decal painter, a renderer: it paints nothing and logs each decal instead.
using UnityEngine;

namespace iRobi
{
	public class UVPaint_Options
	{
		internal float size = 1;
	}

	public static class UVPaint
	{
		static Color color = new Color(1, 1, 1);

		public static UVPaint_Options DecalSize(float size) => new UVPaint_Options { size = size };

		/// <summary>
		/// Sets the colour of the decals that follow.
		/// </summary>
		public static void DecalColor(Color decalColor) => color = decalColor;

		public static void Create(GameObject target, Vector3 point, Quaternion rotation, Texture2D texture, params UVPaint_Options[] options)
		{
			float size = 1;
			foreach (UVPaint_Options o in options)
				size = o.size;
			Debug.Log($"decal {texture?.name} on {target?.name} at {point}, size {size}, colour {color}");
		}
	}
}
