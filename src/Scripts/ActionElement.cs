using System;

// One scenario line, as stored in Story._elementList:
// <ActionElement index="1" category="BG_START" no="bg001" slot="0" .../>
// An attribute that the line does not have is left null (or "" when a serializer fills it);
// Actions treats both as absent.
[Serializable]
public class ActionElement
{
	// the line number, 1-based (list position + 1)
	public int index;
	public EnumCategory category;

	// the attributes; each field is named as its XML attribute
	public string no;
	public string frame;
	public string slot;
	public string on;
	public string off;
	public string color;
	public string state;
	public string vol;
	public string type;
	public string bwf;
	public string val;
	public string text_eng;
	public string seqno;
	public string sd;
	public string range;
	public string param1;
	public string param2;
	public string param3;
	public string param4;
	public string lslot;
	public string pslot;
	public string ch;
	public string center_move;
	public string zoom;
	public string waight;
	public string top;
	public string mode;
	public string level;
	public string enable;
	public string x;
	public string y;
	public string z;
	public string w;
	public string h;
}
