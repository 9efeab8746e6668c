/*
 * Fades the color tags inside a UguiNovelText's rich text by rewriting each tag's alpha byte in
 * timed steps. FadeStart sets the step count, adds an alpha byte to every <color=#...> tag, then
 * starts ChangeTextColor, which reschedules itself with Invoke until count_max steps have run. Set
 * _color_target and _frame before calling FadeStart, because the target's alpha picks the
 * direction.
 */
using UnityEngine;
using Utage;

public class UpdateTextAlpha : MonoBehaviour {

	[SerializeField]
	UguiNovelText uguiNovelText;

	[SerializeField]
	private float	refreshTime;
	[SerializeField]
	private Color color_target;

	[SerializeField]
	private	float	frame;

	[SerializeField]
	int		count_now;
	[SerializeField]
	int		count_max;


	public Color _color_target
	{
		set
		{
			color_target = value;
		}
	}

	public float _frame
	{
		set
		{
			frame = value;
		}
	}

	public void FadeStart()
	{	
		// For example, frame 1.0 and refreshTime 0.1 give 10 steps.
		count_max = (int)(frame / refreshTime);
		count_now = 0;
		
		if(IsContainColor())
		{
			AddAlpha();
			ChangeTextColor();
		}
	}

	private bool IsContainColor()
	{
		return uguiNovelText.text.Contains("</color>");
	}

	private void	AddColorText()
	{		
		Color color = uguiNovelText.color;
		
		string	r = System.Convert.ToString( (int)(color.r * 255) ,16 );
		string	g = System.Convert.ToString( (int)(color.g * 255) ,16 );
		string	b = System.Convert.ToString((int)( color.b * 255), 16);
		string	a = System.Convert.ToString( (int)(color.a * 255) ,16 );
		uguiNovelText.text = "<color=#"+r+g+b+a+">"+uguiNovelText.text+"</color>";
	}

	/// <summary>
	/// Appends "ff" to each color tag, turning #RRGGBB into #RRGGBBff. Splitting on both brackets
	/// and rebuilding keeps brackets only on color, dash and size tags.
	/// </summary>
	private void	AddAlpha()
	{
		string	str = uguiNovelText.text;
		char[] separator = {'<', '>'};
		string[] parts = str.Split(separator);
		string result = "";
		
			for(int j = 0; j <parts.Length; j++)
			{			
				string part = parts[j];
				if(part.Contains("color=#"))
				{
					result += "<"+part+"ff"+">";
				}
				else if(part.Contains("/color")
				||part.Contains("dash=")
				||part.Contains("size=")
				||part.Contains("/size"))
				{						
					result += "<"+part+">";
				}
				else
				{
					result += part;
				}
			}

		uguiNovelText.text = result;
	}

	private void	ChangeTextColor()
	{
		string	str = uguiNovelText.text;
		char[] separator = {'<', '>'};
		string[] parts = str.Split(separator);
		string result = string.Empty;
			for(int j = 0; j <parts.Length; j++)
			{			
				string part = parts[j];
				if(part.Contains("color=#"))
				{
					// Target alpha 0 fades out and 1 fades in; any other alpha rewrites the tags
					// unchanged.
					if(color_target.a == 0)
					{
						part = ChangeColorCode(part,false);
					}
					else if(color_target.a == 1)
					{
						part = ChangeColorCode(part,true);
					}

					result += "<"+part+">";
				}
				else if(part.Contains("/color")
				||part.Contains("dash=")
				||part.Contains("size=")
				||part.Contains("/size"))
				{						
					result += "<"+part+">";
				}
				else
				{
					result += part;
				}
			}
		Debug.Log(result);
		uguiNovelText.text = result;

		count_now++;
		if(count_max	>	count_now)
		{
			// Invoke names this method by string, so renaming it stops the loop.
			Invoke("ChangeTextColor",refreshTime);
		}
		else
		{
			Debug.Log("end");
		}
	}


	private string ChangeColorCode(string text ,bool isShow)
	{		
		string str = text.Replace("color=#",string.Empty);
		int alpha;

		if(isShow)
		{
			// With count_max 10 and count_now 3, 255f/10*3 is 76.5, which is cast to 76, hex "4c".
			alpha = (int)(255f/count_max*count_now);
		}
		else
		{
			alpha = (int)(255f/count_max*(count_max-count_now));
		}
		string	hex = System.Convert.ToString( alpha ,16 );
		if(hex.Length == 1)
		{
			hex = "0"+hex;
		}

		// Keeps the six RGB digits and replaces whatever follows with the new two-digit alpha.
		str = str.Remove(6) + hex;

		return "color=#"+str;
	}
}
