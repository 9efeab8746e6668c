using UnityEngine;

// Kept across scenes: which story this build plays (set on the object in the first scene).
public class Manager_ControllStroy : MonoSingleton<Manager_ControllStroy>
{
	[SerializeField]
	Enum_Game_StoryKind kind;

	public Enum_Game_StoryKind _kind
	{
		get { return kind; }
		set { kind = value; }
	}

	void Awake()
	{
		// Survives scene loads so that later scenes read the story set in the first scene.
		DontDestroyOnLoad(this.gameObject);
	}

	//the folder of the story in the prefab paths, e.g. 09_MENU/03_ENG/BLIND/Menu
	public string Get_Kind()
	{
		return kind.ToString();
	}
}
