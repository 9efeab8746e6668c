using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the stand-in engine afresh, with its own PlayerPrefs file and the tests' own stories
// (Data/Resources) after the game's resources.
public abstract class GameTest : IDisposable
{
	protected readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".xml");

	protected GameTest()
	{
		Host.ResourceFolders = new List<string> {
			Path.Combine(AppContext.BaseDirectory, "Assets", "Resources"),
			Path.Combine(AppContext.BaseDirectory, "Data", "Resources") };
		Host.SceneFolder = Path.Combine(AppContext.BaseDirectory, "Scenes");
		Host.Output = TextWriter.Null;
		Restart();
	}

	// A new start of the program on the same PlayerPrefs file.
	protected void Restart()
	{
		Host.PrefsFile = prefs;
		Host.Reset();
	}

	public void Dispose() { File.Delete(prefs); }

	// Enters 02_Game as the lobby's new game does (Manager_Lobby.InvokeStart) and runs a few frames.
	protected void NewGame(string story)
	{
		Host.LoadScene("00_Logo");
		Manager_LoadScene load = MonoSingleton<Manager_LoadScene>.instance;
		load._isLoadGame = false;
		load._data._XML_Name = story;
		load._data._XML_Index = "0";
		load._data._Player_Name_First = "Saki";
		load._data._Player_Name_Family = "Hojo";
		for (int i = 0; i < load._data._Parem.Length; i++) load._data._Parem[i] = 0;
		load.ChangeScene("02_Game");
		Host.Run(0.1f);
	}

	// Taps the screen each second until the game has gone back to the lobby.
	protected static void TapToTheLobby()
	{
		for (int i = 0; i < 20 && UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "02_Game"; i++) {
			Host.Press("Manager/UI/MainButton/Play");
			Host.Run(1f);
		}
	}

	protected static Manager_Story Story { get { return MonoSingleton<Manager_Story>.instance; } }
	protected static int[] Params { get { return Story.manager_if._param.param_point; } }
	protected static string PlayFlag(string id)
	{
		Manager_Flag f = MonoSingleton<Manager_Flag>.instance;
		return f.GetDictionaryValue(f._Dictionary_Flag_Play, id);
	}
	protected static string SystemFlag(string id)
	{
		Manager_Flag f = MonoSingleton<Manager_Flag>.instance;
		return f.GetDictionaryValue(f._Dictionary_Flag_System, id);
	}
	protected static void NoErrors()
	{
		Assert.DoesNotContain(Host.Lines, l => l.StartsWith("[exception]") || l.StartsWith("[error]"));
	}
}
