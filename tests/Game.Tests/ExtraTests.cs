using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

// The lobby's Extra (CG gallery, ending list, rumour files, after stories), the DATABASE banner
// and the in-game menu's Database entry.
public class ExtraTests : GameTest
{
	static Manager_Playerprefab Records { get { return MonoSingleton<Manager_Playerprefab>.instance; } }
	static bool Active(string path) { return GameObject.Find(path) != null; }
	static string Text(string path) { return GameObject.Find(path).GetComponent<TextMesh>().text; }
	static string Sprite(string path) { return GameObject.Find(path).GetComponent<tk2dSprite>().CurrentSprite.name; }
	static float Alpha(string path) { return GameObject.Find(path).GetComponent<tk2dSprite>().color.a; }
	static void Press(string path) { Assert.True(Host.Press(path), path); }

	// The lobby of a player who has cleared the story once (system flag 6500), with the Extra screen open.
	static void Extra(System.Action records)
	{
		Host.LoadScene("00_Logo");
		Manager_Flag f = MonoSingleton<Manager_Flag>.instance;
		f.AddDictionary(f._Dictionary_Flag_System, "6500", "true");
		// This runs after the flag is set and before the first frame.
		records();
		Host.Run(22.2f);
		Press("Manager_Lobby/Button/110_Title_ANM_190(Clone)/Anim/Sprite/Extra");
		Host.Run(1.1f);
	}
	static void Open(string button) { Press("Manager_Extra(Clone)/Button/" + button); Host.Run(0.6f); }

	[Fact]
	public void CgGalleryOpensAThumbnailOnlyOnceItsFirstBackgroundIsSeen()
	{
		const string CG = "Manager_CG(Clone)/Button/", Show = "Manager_Show_CG(Clone)/";
		Extra(() => Records._flag_background = "bg002");
		Open("CG");
		Assert.True(Active(CG + "1/Cover") && Active(CG + "2/Cover"));
		// With only bg002 recorded, both thumbnails stay covered and no count is shown.
		Assert.False(Active(CG + "1/Count"));
		Press("Manager_CG(Clone)/Button_bot/Back");
		// The record changes while the gallery is closed, and reopening it shows the change.
		Records._flag_background = "bg001";
		Host.Run(0.6f);
		Open("CG");
		Assert.False(Active(CG + "1/Cover"));
		Assert.Equal("2/2", Text(CG + "1/Count"));
		Press(CG + "1");
		Host.Run(0.6f);
		// The viewer opens on bg001 (alpha 1, bg002 at 0); Next swaps the two alphas.
		Assert.Equal((1f, 0f), (Alpha(Show + "Images/bg001/sprite"), Alpha(Show + "Images/bg002/sprite")));
		Press(Show + "Button_bot/Next");
		Host.Run(0.6f);
		Assert.Equal((0f, 1f), (Alpha(Show + "Images/bg001/sprite"), Alpha(Show + "Images/bg002/sprite")));
		// A tap on the image hides the bottom buttons, and a second tap brings them back so Back
		// can be pressed.
		Press(Show + "Images/bg002/sprite");
		Assert.False(Active(Show + "Button_bot"));
		Press(Show + "Images/bg002/sprite");
		Press(Show + "Button_bot/Back");
		Host.Run(0.6f);
		Assert.False(Active(Show));
		Assert.True(Active(CG + "1"));
		NoErrors();
	}

	[Fact]
	public void EndingListShowsTheRankAndTheEndingsReachedOthersAsQuestionMarks()
	{
		const string E = "Manager_Ending(Clone)/";
		Extra(() => { Records._flag_Rank = "A"; Records._flag_endgind = "End_1"; });
		Open("Ending_List");
		Assert.Equal("END_appreciate_Vita_13", Sprite(E + "BackSprite/Rank"));
		// Reached endings show a cut name ending in '…'; others show ???.
		Assert.Equal(("01. Endin…", "02. ???"), (Text(E + "Button/01"), Text(E + "Button/02")));
		// The comment keeps its rich-text tags, since TextMesh text is compared raw.
		Assert.Equal("<size=22><color=#ff0000ff>Ending 1</color></size>\nThe lie is told.\nNobody knows.", Text(E + "BackSprite/Comment"));
		Press(E + "Button/02");
		Assert.Equal("??????", Text(E + "BackSprite/Comment"));
		Press(E + "Button_bot/Back");
		Host.Run(0.6f);
		Assert.False(Active(E));
		NoErrors();
	}

	[Fact]
	public void RumourFilesShowTheUnlockedFilesOnPagesOfSix()
	{
		const string F = "Manager_FOAF(Clone)/";
		Extra(() => { Manager_Flag f = MonoSingleton<Manager_Flag>.instance; f.AddDictionary(f._Dictionary_Flag_System, "7001", "true"); });
		Open("FOAF");
		Assert.Equal("File No.001 - The Voice…", Text(F + "Button/btn_1/Text"));
		Assert.Equal("File No.002 - ??????", Text(F + "Button/btn_2/Text"));
		Assert.False(Active(F + "BackSprite/Title"));
		// Tapping the locked file leaves the title hidden.
		Press(F + "Button/btn_2");
		Assert.False(Active(F + "BackSprite/Title"));
		Press(F + "Button/btn_1");
		Assert.Equal(("back03_on", "FOAF_Title_001"), (Sprite(F + "Button/btn_1"), Sprite(F + "BackSprite/Title")));
		Assert.Equal("A voice answers\nwhen you call after dark.", GameObject.Find(F + "Canvas/Scroll_Logic/Viewport/Content/Text").GetComponent<UnityEngine.UI.Text>().text);
		Press(F + "Button_bot/2");
		// Page 2 starts at File No.007, so a page holds six files; its second slot is empty.
		Assert.Equal(("File No.007 - ??????", ""), (Text(F + "Button/btn_1/Text"), Text(F + "Button/btn_2/Text")));
		Assert.Equal(("number01_00", "number02_01"), (Sprite(F + "Button_bot/1"), Sprite(F + "Button_bot/2")));
		Press(F + "Button_bot/Back");
		Host.Run(0.6f);
		Assert.False(Active(F));
		NoErrors();
	}

	[Fact]
	public void MenuDatabaseOpensTheRumourFilesInTheGameAndBackClosesThem()
	{
		NewGame("99001");
		// the menu's Database button calls Manager_UI.Foaf after its fade
		MonoSingleton<Manager_UI>.instance.Foaf();
		Host.Run(0.1f);
		Assert.Equal("File No.001 - The Voice…", Text("Manager/UI/Manager_FOAF(Clone)/Button/btn_1/Text"));
		Press("Manager/UI/Manager_FOAF(Clone)/Button_bot/Back");
		// Back leaves a Fade clone at once, and the screen is gone 12 frames later.
		Assert.NotNull(GameObject.Find("Manager/UI/Fade(Clone)"));
		Host.Run(0.2f);
		Assert.False(Active("Manager/UI/Manager_FOAF(Clone)"));
		NoErrors();
	}

	[Fact]
	public void AfterStoryForTheRankPlaysInTheGame()
	{
		Extra(() => Records._flag_Rank = "B");
		Open("Story_Later");
		Press("Manager_Later(Clone)/Button/0");
		Host.Run(0.6f);
		Assert.Equal("9001", Story._current_Story.name);
		TapToTheLobby();
		// After TapToTheLobby the lobby scene is active and 9001 is stored in the scene record.
		Assert.Equal("01_Lobby", SceneManager.GetActiveScene().name);
		Assert.Contains("9001", Records._flag_scene);
		NoErrors();
	}

	[Fact]
	public void EachRankUnlocksItsAfterStoriesOnEveryPage()
	{
		const string L = "Manager_Later(Clone)/";
		Extra(() => { });
		// the best rank is kept, so each rank set here replaces the one before
		foreach ((string rank, int unlocked) in new[] { ("", 0), ("B", 1), ("A", 2), ("S", 4) })
		{
			Records._flag_Rank = rank;
			Open("Story_Later");
			for (int page = 0; page < 4; page++)
			{
				// Traced for rank A (2 unlocked): pages 0 and 1 are uncovered and show their own
				// Image, while pages 2 and 3 are covered and show none.
				Assert.Equal(page >= unlocked, Active(L + "Button/" + page + "/Cover"));
				Assert.Equal(Enumerable.Range(0, 4).Where(i => i == page && i < unlocked), Enumerable.Range(0, 4).Where(i => Active(L + "Image/" + i)));
				// Host.Press is used unchecked, so the down arrow on the last page need not be
				// taken.
				Host.Press(L + "Button_Arrow/down");
			}
			Press(L + "Button_bot/Back");
			Host.Run(0.6f);
		}
		NoErrors();
	}

	[Fact]
	public void DatabaseBannerSlidesInOncePerFileWithItsTitleCut()
	{
		NewGame("99001");
		Assert.Equal("true", SystemFlag("7001"));
		Assert.Equal(("The Voice After D…", "The Red Umbrella"), (Text("01/Sprite/Text"), Text("02/Sprite/Text")));
		// Splitting on the clip name and subtracting one counts its occurrences: the clip se00010
		// appears twice in the dump.
		Assert.Equal(2, Host.Describe().Split("clip se00010").Length - 1);
		Host.Run(0.5f);
		Assert.Equal(new Vector3(0, -46, 104), GameObject.Find("02").transform.localPosition);
		Host.Run(1f);
		Assert.False(Active("03"));
		Host.Run(2f);
		// By 3.5 s both banners are gone, and a third never appeared.
		Assert.False(Active("01") || Active("02"));
		NoErrors();
	}
}
