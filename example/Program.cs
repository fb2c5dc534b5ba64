using System;
using System.Globalization;
using System.Linq;

/// <summary>
/// Plays the chosen weapon on the example scene, one status line after each click.
/// </summary>
static class Program
{
	static int Main(string[] args)
	{
		var clicks = args.Skip(1).Select(a => a.Split(',').Select(n => float.TryParse(n, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray()).ToList();
		if (args.Length == 0 || !Scene.Weapons.Contains(args[0]) || clicks.Any(c => c.Length < 2 || c.Length > 3 || c.Any(float.IsNaN)))
		{
			Console.WriteLine(new Scene("gun").Usage());
			return 2;
		}
		var scene = new Scene(args[0]);
		foreach (float[] c in clicks)
		{
			scene.Click(c[0], c[1], c.Length > 2 ? c[2] : 0);
			Console.WriteLine(scene.Status());
		}
		return 0;
	}
}
