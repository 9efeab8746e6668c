// Stand-in for 2D Toolkit's tk2dSlicedSprite: a nine-sliced sprite of a given size in pixels.
using UnityEngine;

public class tk2dSlicedSprite : tk2dBaseSprite
{
	[SerializeField] Vector2 _dimensions = new Vector2(50f, 50f);

	public Vector2 dimensions { get { return _dimensions; } set { _dimensions = value; } }
}
