using System;

// One picture of a logic screen (_touch_info "" = not touchable).
[Serializable]
public class Logic_Sprite_Info
{
	public string _touch_info = string.Empty;
	public string _id_sprite = string.Empty;
	public string _use_sprite = string.Empty;
	public Data_SpriteSize _origin_sprite_size = new Data_SpriteSize();
	public Data_SpriteSize _use_sprite_size = new Data_SpriteSize();
	public Data_Transform _position = new Data_Transform();
}
