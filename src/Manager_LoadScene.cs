using UnityEngine;
using UnityEngine.SceneManagement;

// Kept across scenes: which game the "02_Game" scene starts (new, loaded save, backlog entry) and the scene changes.
public class Manager_LoadScene : MonoSingleton<Manager_LoadScene>
{
	//true while a save or backlog entry is replayed fast up to _data._XML_Index
	[SerializeField]
	bool isLoadGame;
	[SerializeField]
	SaveLoadData data = new SaveLoadData();

	/// <summary>
	/// Set to false by the lobby's new-game path before 02_Game is loaded.
	/// </summary>
	public bool _isLoadGame
	{
		get { return isLoadGame; }
		set { isLoadGame = value; }
	}
	public SaveLoadData _data
	{
		get
		{
			// Recreated on demand so _data never returns null.
			if (data == null) {
				data = new SaveLoadData();
			}
			return data;
		}
	}

	void Awake()
	{
		// Persists across scene loads so values set in the lobby are still there when 02_Game
		// starts.
		DontDestroyOnLoad(this.gameObject);
	}

	public void ChangeScene(string sceneName)
	{
		SceneManager.LoadScene(sceneName);
	}
}
