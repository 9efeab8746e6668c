using System;

// One animation entry of Language_Anim (no member is read).
[Serializable]
public class ANM
{
}
