using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

// The deduction board: LOGIC_MODE and the menu's Logic, the player's taps, CHOOSE_KEYWORD, LOGIC_GET_KEY,
// LOGIC_CTL, LOGIC_INFER, LOGIC_DRAW_MARK, ILCAMERA, ILZOOM.
public class LogicTests : GameTest
{
	const string Canvas = "Manager/Logic/LOGIC_MODE/Parent_Logic/Canvas/", Board = Canvas + "Scrollrect/Content/0(Clone)/";
	const string Buttons = "Manager/Logic/Parent_Button/Logic_Button/";
	static Manager_Logic Logic { get { return Story.manager_logic; } }
	static Manager_Game Game { get { return MonoSingleton<Manager_Game>.instance; } }
	static Transform Slot(string name) { return GameObject.Find(Board + "Parent_Slot/" + name).transform.GetChild(0); }
	static string[] Rows() { return Logic._Content1.transform.Cast<Transform>().Select(t => t.GetChild(0).GetComponent<Text>().text).ToArray(); }
	static void Tap(string path) { Assert.True(Host.Press(path), path); Host.Run(0.6f); }

	[Fact]
	public void StoryOpensTheBoardTakesKeywordsInfersAndReopensItWithTheSameSlots()
	{
		NewGame("96001");
		Story._Player_Name_Family = "Kimura";
		Assert.Contains("bgm00008: clip bgm00008", Host.Describe());
		Tap(Board + "Parent_Char/Char1");
		Assert.Equal("Kimura heard a crash.", GameObject.Find(Canvas + "Character/2").GetComponent<Text>().text);
		Tap(Buttons + "Logic_Free");
		Tap(Board + "Parent_Slot/1");
		Assert.Equal(360f, Logic._Content.transform.localPosition.x, 3);   // panned to the slot
		Tap(Canvas + "Slot/List/Content1/0");
		Assert.Equal("knife", Slot("1").GetComponent<TextMesh>().text);
		Tap(Buttons + "Logic_Free");
		Host.Run(2.2f);
		Assert.Equal(EnumCategory.CHOOSE_KEYWORD, Story._current_ActionElement.category);
		Assert.True(Host.Press(Canvas + "Slot/List/Content1/1"));
		Tap(Buttons + "Logic_Slot_OK");
		Assert.Contains("Mark01(Clone): sprite logic_mark01 a=1.00", Host.Describe());
		Host.Run(0.6f);
		Assert.Equal(EnumCategory.LOGIC_INFER, Story._current_ActionElement.category);
		Assert.Equal(new[] { 9611, 1 }, new[] { Params[2], Params[3] });   // LOGIC_GET_KEY, then the IFPARAM branch
		Assert.Equal(new Vector3(-100, 50, 0), Logic._Content.transform.localPosition);
		Assert.Equal(new Vector3(2, 2, 1), Logic._Content.transform.parent.localScale);
		Assert.DoesNotContain("Mark01", Host.Describe());
		Tap(Buttons + "Logic_Exit");
		Assert.Equal("1-9611-spare key%2-0-", Game._logicData);
		Assert.DoesNotContain("bgm00008", Host.Describe());
		Assert.Null(GameObject.Find(Board));
		Host.Run(1f);
		Assert.Equal("spare key", Slot("1").GetComponent<TextMesh>().text);
		Assert.Equal("9611", Slot("1").name);
		NoErrors();
	}

	[Fact]
	public void MenuLogicOpensTheBoardOverTheStoryWithTheSavedSlotsAndExitClosesIt()
	{
		NewGame("96003");
		Game._logicData = "1-9611-spare key%2-0-";
		MonoSingleton<Manager_UI>.instance.logic();
		Host.Run(0.1f);
		Assert.Equal("spare key", Slot("1").GetComponent<TextMesh>().text);
		Assert.Equal(-15000f, Logic._logic_mode.transform.localPosition.z);
		Assert.Contains("Logic_Exit: sprite", Host.Describe());
		Tap(Buttons + "Logic_Exit");
		Assert.Null(GameObject.Find(Board));
		Assert.DoesNotContain("bgm00008", Host.Describe());
		Assert.Equal(0f, Logic._logic_mode.transform.localPosition.z);
		Assert.Equal(2, Story._current_Index);
		NoErrors();
	}

	// Saved board data with fewer entries than slots, or an entry of fewer than three parts, fills what it holds
	[Fact]
	public void SavedSlotsShortOfTheBoardFillWhatTheyHold()
	{
		foreach (string saved in new[] { "1-9611-spare key", "1-9611-spare key%2" })
		{
			Restart();
			Host.LoadScene("00_Logo");
			MonoSingleton<Manager_LoadScene>.instance._data._logic_data = saved;
			NewGame("96002");
			Assert.Equal("spare key", Slot("1").GetComponent<TextMesh>().text);
			Assert.Equal("", Slot("2").GetComponent<TextMesh>().text);
			Assert.Equal(5, Story._current_Index);
			NoErrors();
		}
	}

	[Fact]
	public void SlotListsOnlyKeywordsWhosePlayFlagIsSetSixRowsThenAnArrow()
	{
		NewGame("96002");
		Tap(Board + "Parent_Slot/1");
		Assert.Equal(new[] { "knife", "spare key" }, Rows());
		Tap(Buttons + "Logic_Free");
		Tap(Board + "Parent_Slot/2");
		Assert.Equal(6, Rows().Length);
		Assert.Null(GameObject.Find(Canvas + "Slot/Arrow"));
		Manager_Flag flag = MonoSingleton<Manager_Flag>.instance;
		flag.AddDictionary(flag._Dictionary_Flag_Play, "9613", "true");
		Tap(Buttons + "Logic_Free");
		Tap(Board + "Parent_Slot/2");
		Assert.Equal("Saki", Rows()[6]);
		Assert.NotNull(GameObject.Find(Canvas + "Slot/Arrow"));
	}

	[Fact]
	public void LogicCtlTurnsTheBoardButtonsAndRaycasterOnThenOff()
	{
		NewGame("96002");
		Assert.True(Logic._Logic_raycaster.enabled);
		Assert.False(Game._game_raycaster.enabled);
		Host.Run(5.2f);
		Assert.False(Logic._Logic_raycaster.enabled);
		Assert.True(Game._game_raycaster.enabled);
		Assert.False(Host.Press(Board + "Parent_Slot/1"));
		Assert.False(Host.Press(Board + "Parent_Char/Char1"));
	}

	// The board's zoom buttons, wired to Manager_Logic.ScaleUp/ScaleDown in the scene.
	[Fact]
	public void ZoomButtonsScaleTheBoardWithinTheZoomBounds()
	{
		NewGame("96002");
		Transform scale = Logic._Content.transform.parent, character = GameObject.Find(Board + "Parent_Char/Char1").transform;
		void Zoom(string button, int taps) { for (int i = 0; i < taps; i++) Assert.True(Host.Press(Canvas + button)); }
		Assert.Equal(new Vector3(-180, 160, 0), character.position);
		Zoom("ScaleUp", 1);
		Assert.Equal(1f, scale.localScale.x);
		Zoom("ScaleDown", 4);
		Assert.Equal(-144f, character.position.x, 3);
		Assert.Equal(128f, character.position.y, 3);
		Zoom("ScaleDown", 20);
		Assert.Equal(0.4f, scale.localScale.x, 3);
		Zoom("ScaleUp", 20);
		Assert.Equal(1f, scale.localScale.x, 3);
		Host.Run(5.2f);   // LOGIC_CTL FALSE: the board's raycaster is off
		Assert.False(Host.Press(Canvas + "ScaleDown"));
		Assert.Equal(1f, scale.localScale.x, 3);
	}
}
