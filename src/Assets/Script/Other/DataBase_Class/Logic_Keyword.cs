using System;

// A logic keyword (no member is read).
[Serializable]
public class Logic_Keyword
{
}
