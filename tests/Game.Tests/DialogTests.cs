using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.StandIn;
using Utage;
using Xunit;

// The text window, auto and skip, and their rules.
public class DialogTests : GameTest
{
	static Manager_Dialog Dialog { get { return Story.manager_dialog; } }
	static Manager_CommonData Options { get { return MonoSingleton<Manager_CommonData>.instance; } }
	static Manager_Game Game { get { return MonoSingleton<Manager_Game>.instance; } }
	/// <summary>
	/// The visible part only, so a line still being typed is shorter than its text.
	/// </summary>
	static string Line(int n) { return Dialog.Get_text_field(n).GetComponent<UguiNovelText>().VisibleText; }
	static string Button(string name) { return GameObject.Find("Manager/UI/MainButton/" + name).GetComponent<tk2dSprite>().CurrentSprite.name; }
	/// <summary>
	/// The Press result is ignored, so a refused tap shows up only in later asserts.
	/// </summary>
	static void Tap() { Host.Press("Manager/UI/MainButton/Play"); }

	[Fact]
	public void NewGameTypesALineWithItsSpeakerAndTapsMoveOn()
	{
		NewGame("10001");
		Host.Run(1.3f);
		Assert.Equal(EnumCategory.DIALOG, Story._current_ActionElement.category);
		Assert.StartsWith("Did you", Line(1));
		// 1.3 s (78 frames) is too short to type the whole line, so it starts right but is not yet
		// complete.
		Assert.NotEqual("Did you hear the rumour about the old school?", Line(1));
		Assert.Equal("Yuki", Dialog._speaker._current_text.GetComponent<UguiNovelText>().text);
		Tap();
		Host.Run(0.1f);
		// The tap completes the line at once; the six frames after it only let the index reach 8.
		Assert.Equal("Did you hear the rumour about the old school?", Line(1));
		Assert.Equal(8, Story._current_Index);
		Assert.Contains("Cursor: sprite Cursor_01", Host.Describe());
		Tap();
		Host.Run(2f);
		Assert.Equal("They say a voice answers after dark.", Line(2));
		Assert.Equal(10, Story._current_Index);
		Tap();
		// The third tap ends the page: Single requires exactly one backlog page, holding the
		// speaker and both lines, with an empty third slot.
		Log_Data page = Dialog._page._Log_List.Single();
		Assert.Equal("Yuki", page._text_name);
		Assert.Equal(new[] { "Did you hear the rumour about the old school?", "They say a voice answers after dark.", "" }, page._text.Take(3));
		Assert.Equal(0, Dialog.Get_Text_Count());
		Assert.Null(Dialog._speaker._current_text);
		NoErrors();
	}

	[Fact]
	public void AutoGoesOnAloneAfterTheOptionDelay()
	{
		NewGame("10001");
		Host.Run(3f);
		Assert.Equal(8, Story._current_Index);
		Host.Press("Manager/UI/MainButton/Auto");
		Assert.Equal("Auto_02", Button("Auto"));
		// No Run follows the press, so turning Auto on moves the index from 8 to 9 within the tap
		// itself.
		Assert.Equal(9, Story._current_Index);
		Host.Run(3f);
		Assert.Equal(10, Story._current_Index);
		Host.Run(0.5f);
		Assert.Equal(14, PlayerPrefs.GetInt("PlayIndex10001"));
	}

	[Fact]
	public void TypingSpeedsMspeedAndTagsNotCounted()
	{
		foreach (var speed in new[] { (Enum_Typing_Speed.SLOW, 7), (Enum_Typing_Speed.NORMAL, 15), (Enum_Typing_Speed.FAST, 30) })
		{
			Restart();
			NewGame("92001");
			Options._typing_speed = speed.Item1;
			int before = Line(1).Length;
			Host.Run(0.5f);
			Assert.InRange(Line(1).Length - before, speed.Item2 - 1, speed.Item2 + 1);
		}
		Options._typing_speed = Enum_Typing_Speed.MAX;
		Host.Step();
		// MAX with one frame types the whole line, and the dash tag counts as a single '—'.
		Assert.Equal("Tagged\u2014 words typed one by one at the speed chosen in the options.", Line(1));
		// _TextLength matches the visible length, so the tags are not counted.
		Assert.Equal(Line(1).Length, Dialog._TextLength);
		Assert.Equal(30f, Dialog.Get_text_field(1).GetComponent<RectTransform>().sizeDelta.y);
		// MSPEED 0 (4/60 s a character) outruns the option
		Tap();
		Host.Run(0.5f);
		// 30 frames at 4 frames a character is 7.5 characters, hence 7 to 9.
		Assert.InRange(Line(2).Length, 7, 9);
		Assert.Equal(8f, Dialog.Get_text_field(2).GetComponent<RectTransform>().sizeDelta.y);
		NoErrors();
	}

	[Fact]
	public void BreaksWaitOnlyWithBwf1AndFwaitHasTwoModes()
	{
		NewGame("92002");
		// 0.2 s is 12 frames.
		Host.Run(0.2f);
		Assert.Equal(5, Story._current_Index);
		Assert.Equal(new[] { "a", "b" }, new[] { Line(1), Line(2) });
		Tap();
		Host.Run(0.2f);
		Assert.Equal(9, Story._current_Index);
		Assert.Equal(new[] { "c", "d" }, new[] { Line(3), Line(4) });
		Tap();
		Tap();
		// Two back-to-back taps move the index by only one, from 9 to 10.
		Assert.Equal(10, Story._current_Index);
		Host.Run(1.1f);
		Tap();
		Assert.Equal(11, Story._current_Index);
		Host.Run(1.1f);
		// Here the index goes from 11 to 12 over 1.1 s (66 frames) with no tap, then a tap takes
		// it to 13.
		Assert.Equal(12, Story._current_Index);
		Tap();
		Assert.Equal(13, Story._current_Index);
		NoErrors();
	}

	[Fact]
	public void SpeakerNamesAndTheBacklogKeepsFiftyPages()
	{
		NewGame("92003");
		Host.Run(1f);
		var pages = Dialog._page._Log_List;
		Assert.Equal(new[] { "Teacher", "Teacher", "Hojo Saki" }, pages.Take(3).Select(p => p._text_name));
		Assert.Equal(new[] { "One", "Two", "Three" }, pages.Take(3).Select(p => p._text[0]));
		Host.Run(10f);
		// After ten more seconds the backlog holds exactly 50 pages.
		Assert.Equal(50, pages.Count);
		NoErrors();
	}

	[Fact]
	public void EmbedKeywordIconNbrAndTextFade()
	{
		NewGame("92004");
		Options._typing_speed = Enum_Typing_Speed.MAX;
		Host.Run(0.7f);
		Assert.Equal(10, Story._current_Index);
		// The keyword is embedded in brackets, and reaching it sets play flag 3001.
		Assert.Equal("Hojo Saki heard a [Rumour]", Line(1));
		Assert.Equal("true", PlayFlag("3001"));
		Assert.Equal(0f, Dialog.Get_text_field(1).GetComponent<UguiNovelText>().color.a);
		Assert.Contains("Keyword_ANM_01", Host.Describe());
		Host.Run(0.5f);
		Assert.DoesNotContain("Keyword_ANM_01", Host.Describe());
		NoErrors();
	}

	// 92005: TEXT_FADE to alpha 0.5 before the first page; after its PBR, PAGE END and TEXT_FADE to alpha 1, which finds
	// no lines (the tap's page end has destroyed them) and so colours the next page's.
	[Fact]
	public void TextFadeAfterATappedPageEndColoursTheNextPage()
	{
		NewGame("92005");
		Options._typing_speed = Enum_Typing_Speed.MAX;
		Host.Run(0.5f);
		Assert.Equal(0.5f, Dialog.Get_text_field(1).GetComponent<UguiNovelText>().color.a);
		Tap();
		Host.Run(0.5f);
		Assert.Equal(9, Story._current_Index);
		Assert.Equal("Two", Line(1));
		Assert.Equal(1f, Dialog.Get_text_field(1).GetComponent<UguiNovelText>().color.a);
		NoErrors();
	}

	// 92006: a red tag faded out over 1 s (59 steps) twice; each fade steps its alpha down from ff
	[Fact]
	public void TextFadeStepsTheColourTagFromOpaqueEachTime()
	{
		// Reads the two hex digits after #ff0000 in the red colour tag, the alpha of an #RRGGBBAA
		// colour.
		string Alpha() { return Regex.Match(Dialog.Get_text_field(1).GetComponent<UguiNovelText>().text, "<color=#ff0000(.*?)>").Groups[1].Value; }
		// Single frames until the index is reached, capped at 600 frames (10 s), so a story that
		// never gets there ends the loop and the next assert fails.
		void StepTo(int index) { for (int i = 0; i < 600 && Story._current_Index < index; i++) Host.Step(); }
		NewGame("92006");
		Options._typing_speed = Enum_Typing_Speed.MAX;
		StepTo(4);
		Assert.Equal("ff", Alpha());
		Host.Run(1.2f);
		// 1.2 s (72 frames) outlasts the 1 s fade, which leaves 04 rather than 00.
		Assert.Equal("04", Alpha());
		StepTo(6);
		// The second fade restarts the tag at ff.
		Assert.Equal("ff", Alpha());
		NoErrors();
	}

	[Fact]
	public void SkipStopsAtTheFirstUnreadLineUnlessTheOptionAllows()
	{
		NewGame("10001");
		Host.Run(3f);
		Host.Press("Manager/UI/MainButton/Skip");
		// After 3 s the skip is refused: the button shows Skip_03 and the game type stays NONE.
		Assert.Equal("Skip_03", Button("Skip"));
		Assert.Equal(Enum_Game_Type.NONE, Game._game_type);
		Restart();
		NewGame("10001");
		Host.Run(1.1f);
		Host.Press("Manager/UI/MainButton/Skip");
		Assert.Equal("Skip_02", Button("Skip"));
		// Earlier in the story skip starts: Skip_02 and a time scale of 5.
		Assert.Equal(5f, Time.timeScale);
		Host.Run(1f);
		Assert.Equal(9, Story._current_Index);
		Assert.Equal(Enum_Game_Type.NONE, Game._game_type);
		Assert.Equal(1f, Time.timeScale);
		// Skip ends on its own by index 9 (the first unread line), restoring time scale 1 and
		// Skip_03.
		Assert.Equal("Skip_03", Button("Skip"));
		// With the option set, skip runs on until the story stores PlayIndex 14.
		Options._isCanSkip = true;
		Host.Press("Manager/UI/MainButton/Skip");
		Host.Run(1f);
		Assert.Equal(14, PlayerPrefs.GetInt("PlayIndex10001"));
	}

	[Fact]
	public void ATapEndsAuto()
	{
		NewGame("10001");
		Host.Run(3f);
		Host.Press("Manager/UI/MainButton/Auto");
		Host.Run(1.5f);
		Tap();
		Assert.Equal(Enum_Game_Type.NONE, Game._game_type);
		// A tap during auto returns the game type to NONE and the button to Auto_01; 3 s later the
		// index has reached only 10.
		Assert.Equal("Auto_01", Button("Auto"));
		Host.Run(3f);
		Assert.Equal(10, Story._current_Index);
	}
}
