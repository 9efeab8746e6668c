// Stand-in for Utage's UguiNovelText: a UI Text whose rich-text tags (<color=..>, </color>, <size=..>, </size>,
// <dash=..>) are not shown, and of which only the first LengthOfView characters (the typewriter) are visible.
using System.Text.RegularExpressions;
using UnityEngine;

namespace Utage
{
	[RequireComponent(typeof(UguiNovelTextGenerator))]
	public class UguiNovelText : UnityEngine.UI.Text
	{
		static readonly Regex Tags = new Regex("<color=[^>]*>|</color>|<size=[^>]*>|</size>|<dash=[^>]*>");

		// The visible characters: tags removed, a <dash=..> drawn as one '—' (the game counts it as one character).
		public string VisibleText
		{
			get
			{
				string s = Tags.Replace(text ?? "", m => m.Value.StartsWith("<dash=") ? "\u2014" : "");
				UguiNovelTextGenerator generator = GetComponent<UguiNovelTextGenerator>();
				if (generator != null && generator.LengthOfView >= 0 && generator.LengthOfView < s.Length)
					s = s.Substring(0, generator.LengthOfView);
				return s;
			}
		}

		public override string Shown()
		{
			string t = VisibleText;
			return t.Length == 0 ? null : string.Format("text \"{0}\"{1}", t, color.a < 1 ? string.Format(" a={0:0.00}", color.a) : "");
		}
	}
}
