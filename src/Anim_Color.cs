/*
 * Holds one Inspector-set colour that Anim_Color_Update multiplies into its sprite's colour.
 */
using UnityEngine;

public class Anim_Color : MonoBehaviour 
{
    [SerializeField]
    private Color color;
	public Color _color { get { return color; } set { color = value; } }
}
