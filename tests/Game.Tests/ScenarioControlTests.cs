using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

// Scenario controls (name entry, review popup), the story clear, CALL_DEMO and WAIT_DEMO_ALL.
public class ScenarioControlTests : GameTest
{
	const string Menu = "Manager/UI/MainButton/Menu", Auto = "Manager/UI/MainButton/Auto";
	const string Popup = "Manager/Else/REVIEW_POPUP/YesNo_Parent";
	const string Names = "Manager/Dialog/EMBED_EDIT/Enter_Name(Clone)/";
	const string Result = "Manager/Else/NOVELCLEAR/Parent/Result(Clone)/";

	static Manager_Game Game { get { return MonoSingleton<Manager_Game>.instance; } }
	static Manager_Playerprefab Records { get { return MonoSingleton<Manager_Playerprefab>.instance; } }
	static bool Active(string path) { return GameObject.Find(path) != null; }
	static string Text(string path) { return GameObject.Find(path).GetComponent<TextMesh>().text; }
	static void Tap() { Host.Press("Manager/UI/MainButton/Play"); }
	static void TypeName(string button, string text) { Host.Press(Names + "Button_bot/" + button); Host.Type(text); Host.Step(); }
	static bool ToLobby()
	{
		return SceneManager.GetActiveScene().name == "01_Lobby" || Host.Lines.Contains("[error] Scene '01_Lobby' couldn't be loaded because it is not in the build");
	}
	static void NoExceptions() { Assert.DoesNotContain(Host.Lines, l => l.StartsWith("[exception]")); }

	[Fact]
	public void ScenarioControlsNameEntryAndReviewPopup()
	{
		NewGame("97001");
		// OPTWND 1 hides the menu, SUBMENU_CTL 1 the text window's buttons; after PAD_CTL 0 a tap does not skip FWAIT
		Assert.False(Active(Menu) || Active(Auto));
		Tap();
		Host.Run(0.1f);
		Assert.Equal(4, Story._current_Index);
		Host.Run(2f);
		Assert.Equal(8, Story._current_Index);
		Assert.False(Game._is_pad_ctl);
		Assert.True(Active(Menu) && Active(Auto));
		Host.Press(Auto);
		Assert.Equal(Enum_Game_Type.AUTO, Game._game_type);
		Host.Run(2.1f);
		// STOP_SKIP ends auto; EMBED_EDIT waits for the name entry's OK
		Assert.Equal(Enum_Game_Type.NONE, Game._game_type);
		Assert.Equal(10, Story._current_Index);
		TypeName("Family", "Kuroda");
		TypeName("name", "Rin");
		Host.Press(Names + "Button_bot/OK1");
		Host.Run(0.3f);
		Assert.Equal("Kuroda Rin", Story._Player_Name_Family + " " + Story._Player_Name_First);
		Assert.Contains("text \"Kuroda Rin\"", Host.Describe());
		// MOVIEPLAY asks; Yes opens the store page and is remembered, so the next MOVIEPLAY asks nothing
		Assert.True(Active(Popup));
		Host.Press(Popup + "/Line/Yes");
		Assert.Contains(Host.Lines, l => l.StartsWith("[url] https://play.google.com/"));
		Assert.Equal("true", PlayerPrefs.GetString("PopupYes"));
		Host.Run(0.6f);
		Assert.Equal(15, Story._current_Index);
		Assert.False(Active(Popup));
		NoExceptions();
	}

	[Fact]
	public void NameEntryGivesDefaultsForEmptyNamesAndCutsLongOnes()
	{
		NewGame("97002");
		TypeName("Family", "Kuroda");
		TypeName("Family", "");
		TypeName("name", "Alexandria");
		Assert.Equal("Hojo", Text(Names + "Text/Family"));
		Assert.Equal("Alexand", Text(Names + "Text/Name"));
		TypeName("name", "Abigail");
		Assert.Equal("Abigail", Text(Names + "Text/Name"));
		TypeName("name", "");
		Assert.Equal("Saki", Text(Names + "Text/Name"));
		NoExceptions();
	}

	[Fact]
	public void DemoCallsHideAndBringBackTheHudAndWaitDemoAllWaitsForTheTransitions()
	{
		NewGame("97003");
		// 6000 hides the menu and buttons and blocks taps; WAIT_DEMO_ALL waits 2.25 s for transition 100 (8100)
		Assert.False(Active(Menu) || Active(Auto));
		Assert.True(Game._is_pad_ctl);
		Assert.True(Active("Manager/Scene/CALL_DEMO/140_ScreenTransition_100(Clone)"));
		Host.Run(2f);
		Assert.Equal(3, Story._current_Index);
		Host.Run(0.3f);
		// 6001 brings them back; 8101 plays transition 110 for 1 s
		Assert.Equal(6, Story._current_Index);
		Assert.True(Active(Menu) && Active(Auto));
		Assert.False(Game._is_pad_ctl);
		Assert.True(Active("Manager/Scene/CALL_DEMO/140_ScreenTransition_110(Clone)"));
		Host.Run(1.1f);
		Assert.Equal(7, Story._current_Index);
		Assert.Equal(0, GameObject.Find("Manager/Scene/CALL_DEMO").transform.childCount);
		NoExceptions();
	}

	[Fact]
	public void StoryClearShowsTheResultRecordsTheEndingAndGoesToTheLobby()
	{
		NewGame("97004");
		Host.Run(2f);
		Assert.False(Active(Menu));
		string screen = Host.Describe();
		Assert.Contains("Background: sprite RESULT_BG02_Vita_1_0", screen);
		Assert.Contains("Rank: sprite RESULT_Parts_Vita_11 a=1.00", screen);
		Assert.Equal("1", Text(Result + "Text"));
		Assert.Equal("Ending 1", Text(Result + "Index"));
		Assert.Equal("S", Records._flag_Rank);
		Assert.Equal("End_1", Records._flag_endgind);
		Tap();
		Host.Run(1.1f);
		Assert.Contains("Continue: sprite Continue a=1.00", Host.Describe());
		Tap();
		Host.Run(0.6f);
		// the first ending has no earlier rank, so no notice: the review popup asks, Yes goes to the lobby
		Assert.False(Active(Result));
		Assert.True(Active(Popup));
		Host.Press(Popup + "/Line/Yes");
		Host.Step();
		Assert.Contains(Host.Lines, l => l.StartsWith("[url] "));
		Assert.True(ToLobby());
		NoExceptions();
	}

	[Fact]
	public void EndingNumberFollowsTheStoryKind()
	{
		foreach ((Enum_Game_StoryKind kind, string shown) in new[] {
			(Enum_Game_StoryKind.BLIND, "30"), (Enum_Game_StoryKind.GHOST, "21"), (Enum_Game_StoryKind.PANDEMIC, "1") })
		{
			Restart();
			NewGame("97011");
			MonoSingleton<Manager_ControllStroy>.instance._kind = kind;
			Host.Run(1f);
			Assert.Equal(shown, Text(Result + "Text"));
		}
		Assert.Equal("End_30,End_21,End_1", Records._flag_endgind);
	}

	[Fact]
	public void RankIsKeptOrImprovedAndABetterOneShowsItsReleaseNotices()
	{
		NewGame("97005");
		Host.Run(2f);
		Assert.Equal("D", Records._flag_Rank);
		// B after D: notices 100 and 150, one tap each, then the review popup
		Restart();
		NewGame("97006");
		Host.Run(2f);
		Assert.Equal("B", Records._flag_Rank);
		Tap();
		Host.Run(1.1f);
		Tap();
		Host.Run(0.6f);
		Assert.Contains("sprite 270_ReleaseNotification_100 a=1.00", Host.Describe());
		Host.Run(1f);
		Tap();
		Host.Run(0.6f);
		Assert.Contains("sprite 270_ReleaseNotification_150 a=1.00", Host.Describe());
		Host.Run(1f);
		Tap();
		Host.Run(0.6f);
		Assert.True(Active(Popup));
		Host.Press(Popup + "/Line/No");
		Host.Step();
		Tap();
		Host.Run(1f);
		Assert.False(Active(Popup));
		// a plain ending ("D") keeps the better rank
		Restart();
		NewGame("97005");
		Host.Run(2f);
		Assert.Equal("B", Records._flag_Rank);
		NoExceptions();
	}
}
