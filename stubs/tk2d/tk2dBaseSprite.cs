// Stand-in for 2D Toolkit's tk2dBaseSprite: a sprite known by name, with a colour. `definition` (optional,
// inline in a prefab) gives its bounds; the current definition always carries the current sprite name. Shown: name,
// alpha and world position (when not the origin); nothing while its renderer is off.
using System.Globalization;
using UnityEngine;
using UnityEngine.StandIn;

public abstract class tk2dBaseSprite : MonoBehaviour, IShown
{
	[SerializeField] protected Color _color = Color.white;
	[SerializeField] protected string spriteName = "";
	[SerializeField] protected tk2dSpriteDefinition definition;

	public Color color { get { return _color; } set { _color = value; } }

	public tk2dSpriteDefinition CurrentSprite
	{
		get
		{
			if (definition == null) definition = new tk2dSpriteDefinition();
			if (definition.boundsData == null || definition.boundsData.Length < 2) definition.boundsData = tk2dSpriteDefinition.DefaultBounds();
			definition.name = spriteName;
			return definition;
		}
	}

	public tk2dSpriteDefinition GetCurrentSpriteDef() { return CurrentSprite; }

	public void SetSprite(string name) { spriteName = name; }

	public virtual string Shown()
	{
		Renderer r = GetComponent<Renderer>();
		if (r != null && !r.enabled) return null;
		Vector3 p = transform.position;
		return "sprite " + spriteName + " a=" + _color.a.ToString("0.00", CultureInfo.InvariantCulture)
			+ (p == Vector3.zero ? "" : string.Format(CultureInfo.InvariantCulture, " at {0:0.#},{1:0.#},{2:0.#}", p.x, p.y, p.z));
	}
}
