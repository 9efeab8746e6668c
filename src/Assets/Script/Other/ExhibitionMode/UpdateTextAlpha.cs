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

	private void	AddAlpha()
	{
		string	str = uguiNovelText.text;
		char[] separator = {'<', '>'};
		string[] a = str.Split(separator);
		string str2 = "";
		
			for(int j = 0; j <a.Length; j++)
			{			
				string test = a[j];
				if(test.Contains("color=#"))
				{
					str2 += "<"+test+"ff"+">";
				}
				else if(test.Contains("/color")
				||test.Contains("dash=")
				||test.Contains("size=")
				||test.Contains("/size"))
				{						
					str2 += "<"+test+">";
				}
				else
				{
					str2 += test;
				}
			}

		uguiNovelText.text = str2;
	}

	private void	ChangeTextColor()
	{
		string	str = uguiNovelText.text;
		char[] separator = {'<', '>'};
		string[] a = str.Split(separator);
		string str2 = string.Empty;
			for(int j = 0; j <a.Length; j++)
			{			
				string test = a[j];
				if(test.Contains("color=#"))
				{
					if(color_target.a == 0)
					{
						test = ChangeColorCode(test,false);
					}
					else if(color_target.a == 1)
					{
						test = ChangeColorCode(test,true);
					}

					str2 += "<"+test+">";
				}
				else if(test.Contains("/color")
				||test.Contains("dash=")
				||test.Contains("size=")
				||test.Contains("/size"))
				{						
					str2 += "<"+test+">";
				}
				else
				{
					str2 += test;
				}
			}
		Debug.Log(str2);
		uguiNovelText.text = str2;

		count_now++;
		if(count_max	>	count_now)
		{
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
		int num;

		if(isShow)
		{
			num = (int)(255f/count_max*count_now);
		}
		else
		{
			num = (int)(255f/count_max*(count_max-count_now));
		}
		string	a = System.Convert.ToString( num ,16 );
		if(a.Length == 1)
		{
			a = "0"+a;
		}

		str = str.Remove(6) + a;

		return "color=#"+str;
	}
}
