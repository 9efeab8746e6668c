// Stand-in for 2D Toolkit's tk2dSpriteDefinition: a sprite's name and bounds (boundsData[0] centre, [1] size).
using System;
using UnityEngine;

[Serializable]
public class tk2dSpriteDefinition
{
	public string name = "";
	public Vector3[] boundsData = DefaultBounds();

	internal static Vector3[] DefaultBounds() { return new Vector3[] { Vector3.zero, new Vector3(1f, 1f, 1f) }; }
}
