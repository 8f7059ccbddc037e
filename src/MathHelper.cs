/*
 * Vector and color helpers; each set method changes its own copy of the struct and returns it.
 */
using UnityEngine;

/// <summary>
/// Vector helpers. Pixel positions are the 800x480 design pixels of MyScreen.
/// </summary>
public static class MathHelper
{
	public static Vector3 setX(Vector3 v, float x)
	{
		v.x = x;
		return v;
	}

	/// <summary>
	/// Only setY is an extension method, so it can be written as v.setY(y).
	/// </summary>
	public static Vector3 setY(this Vector3 v, float y)
	{
		v.y = y;
		return v;
	}

	public static Vector3 setZ(Vector3 v, float z)
	{
		v.z = z;
		return v;
	}

	public static Color setAlpha(Color color, float alpha)
	{
		color.a = alpha;
		return color;
	}

	public static Vector3 setOffsetXYZ(Vector3 v, float x, float y, float z)
	{
		return v + new Vector3(x, y, z);
	}

	/// <summary>
	/// Turns design pixels into 0-to-1 screen units: (400, 240) gives (0.5, 0.5, z).
	/// </summary>
	public static Vector3 convertPixelPosToTransformPos(Vector2 pixelPos, float z)
	{
		return new Vector3(pixelPos.x / 800f, pixelPos.y / 480f, z);
	}

	public static Vector2 convertTransformPosToPixelPos(Vector3 pos)
	{
		return new Vector2(pos.x * 800f, pos.y * 480f);
	}
}
