using System;
using System.Collections.Generic;

// The pictures of one logic screen.
[Serializable]
public class Logic_Sprite
{
	public string _id_logic = string.Empty;
	public List<Logic_Sprite_Info> _logic_sprite_info = new List<Logic_Sprite_Info>();
}
