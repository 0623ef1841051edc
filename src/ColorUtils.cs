/*
 * Converts a six-digit hex colour string into an opaque Unity colour.
 */
using UnityEngine;
using System.Globalization;

public static class ColorUtils
{
	/// <summary>
	/// "RRGGBB", without '#', to an opaque colour.
	/// </summary>
	public static Color HexToColor(string hex)
	{
		// Each pair is one byte scaled to 0..1, e.g. "5b" is 91, which gives about 0.357.
		float r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber) / 255f;
		float g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber) / 255f;
		float b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber) / 255f;
		return new Color(r, g, b, 1);
	}
}
