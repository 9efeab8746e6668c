using System;

// A sprite size, as number texts.
[Serializable]
public class Data_SpriteSize
{
	public string _size_x = string.Empty;
	public string _size_y = string.Empty;
}
