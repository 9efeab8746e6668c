/*
 * Keeps a tk2dSprite's colour equal to the product of the listed Anim_Color values, set in Awake
 * and recomputed every FixedUpdate.
 */
using System.Collections.Generic;
using UnityEngine;

public class Anim_Color_Update : MonoBehaviour 
{
    [SerializeField]
    private tk2dSprite targetSprite;

	public tk2dSprite _targetSprite
    {
        get { return targetSprite; }
        set { targetSprite = value; }
    }
	public List<Anim_Color> color = new List<Anim_Color>();

	public void Awake()
	{
		targetSprite.color = Create_Color();
	}

	void FixedUpdate()
	{
		targetSprite.color = Create_Color();
	}

	/// <summary>
	/// Starts from white and multiplies component by component: white times (1, 0.5, 0.5, 1) times
	/// (0.5, 1, 1, 0.5) gives (0.5, 0.5, 0.5, 0.5). An empty list gives white.
	/// </summary>
	private Color Create_Color()
	{
		Color temp_result = Color.white;
		for(int i = 0; i < color.Count; i++)
		{
			temp_result *= color[i]._color;
		}
		return temp_result;
	}
}
