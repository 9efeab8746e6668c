using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// Choices (SI, SI_ID, YES_NO_DLG) and Liar's Art, with their rules.
public class ChoiceTests : GameTest
{
	const string SI = "Manager/SI/Parent_Button/", LA = "Manager/Liarsart/Parent_Button/";
	static string Text(string choice) { return GameObject.Find(choice).transform.Find("text").GetComponent<TextMesh>().text; }
	static Manager_Liarsart Liar { get { return Story.manager_liarsart; } }
	static int Courage { get { return MonoSingleton<Manager_Game>.instance._courage_point; } }

	[Fact]
	public void ChoiceOfThreeSpendsCourageSetsItsFlagAndBranchesThenShowsTheSeenMarkNextTime()
	{
		NewGame("95001");
		// Run(1f) is Math.Round(1 / (1/60)) = 60 frames; Run(0.5f) is 30 and Run(1.5f) is 90.
		Host.Run(1f);
		Assert.Equal(new[] { "Ask about the key", "Call her a liar", "Say nothing" }, new[] { "Choice1", "Choice2", "Choice3" }.Select(c => Text(SI + c)));
		// Contains matches a prefix of the line, so any " at x,y,z" position that Shown appends
		// after the alpha is ignored.
		Assert.Contains("060_CourageMeter_120(Clone): sprite 060_CourageMeter_120 a=1.00", Host.Describe());
		// Press is true only when nothing covers the button and a pressable component takes the
		// tap; the tap also flushes destroyed objects before the next frame.
		Assert.True(Host.Press(SI + "Choice2"));
		Host.Run(0.5f);
		Assert.Equal(1, Courage);
		Assert.Contains("060_CourageMeter_210(Clone)", Host.Describe());
		Assert.Contains("220_ChoiceEffect_110(Clone)", Host.Describe());
		Assert.Equal("true", SystemFlag("95012"));
		Host.Run(1.5f);
		// For SI, Choice2 gives choiceNum 1 here, while Choice1 gives 0 in the grey-choice test
		// below.
		Assert.Equal(new[] { 1, 2, 1 }, new[] { Story.manager_if._ifrv.choiceNum, Params[15], Params[0] });
		Assert.Equal(10, Story._current_Index);
		Assert.Equal("", Text(SI + "Choice2"));
		Assert.DoesNotContain("060_CourageMeter", Host.Describe());
		// Restart followed by the same story checks what survives a restart: the seen mark appears
		// only under the choice picked in the first run.
		Restart();
		NewGame("95001");
		Host.Run(1f);
		Assert.Equal(new[] { false, true, false }, new[] { "Choice1", "Choice2", "Choice3" }.Select(c => GameObject.Find(SI + c + "/mark") != null));
		Assert.Contains("mark: sprite choice_mark a=1.00", Host.Describe());
		NoErrors();
	}

	[Fact]
	public void LiarsArtRoundAnsweredThenOneTimedOutThenTheArrowAndTheCouragePoints()
	{
		NewGame("95002");
		// 3.2 s is 192 frames.
		Host.Run(3.2f);
		Assert.False(MonoSingleton<Manager_UI>.instance._menu.activeSelf);
		Assert.Contains("bgm00007", Host.Describe());
		Assert.Equal("She was never there.", Text(LA + "Choice2"));
		Assert.True(Host.Press(LA + "Choice2"));
		Host.Run(0.1f);
		// In Liar's Art, Choice2 gives choiceNum 2, unlike SI; the lie meter count and Params[13]
		// both read 1 and courage is still 0.
		Assert.Equal(new[] { 2, 1, 1, 0 }, new[] { Story.manager_if._ifrv.choiceNum, Liar._liarsart_demoend._count, Params[13], Courage });
		Assert.Equal("true", SystemFlag("95102"));
		Assert.Contains("060_CourageMeter_200(Clone)", Host.Describe());
		Host.Run(2.5f);
		Assert.Contains("150_Liar'sArt_demo_110(Clone)", Host.Describe());
		Host.Run(1.2f);
		Assert.Contains("Default_Next(Clone): sprite LA_Next", Host.Describe());
		Assert.Contains("se00027", Host.Describe());
		Host.Run(2f);
		Assert.DoesNotContain("Default_Next", Host.Describe());
		Assert.Equal(0.5f, GameObject.Find(LA + "Choice2/text").GetComponent<TextMesh>().color.r);
		Assert.NotNull(GameObject.Find(LA + "Choice2/mark"));
		// Once the round is answered, the chosen text's red channel is 0.5, its mark exists, and a
		// second tap on it is refused.
		Assert.False(Host.Press(LA + "Choice2"));
		// With no tap for 4 s the next round passes unanswered: choiceNum returns to 0 while the
		// meter count stays 1.
		Host.Run(4f);
		Assert.Equal(new[] { 0, 1 }, new[] { Story.manager_if._ifrv.choiceNum, Liar._liarsart_demoend._count });
		Host.Run(1.5f);
		Assert.DoesNotContain("150_Liar'sArt_demo_110(Clone)", Host.Describe());
		Host.Run(4.5f);
		Assert.Equal(new[] { 2, -2 }, new[] { Courage, Params[15] });
		Assert.True(MonoSingleton<Manager_UI>.instance._menu.activeSelf);
		Assert.Equal(9, Story._current_Index);
		NoErrors();
	}

	[Fact]
	public void WithoutCourageTheChoiceNeedingItIsGreyAndCannotBePressed()
	{
		NewGame("95003");
		Host.Run(1f);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), GameObject.Find(SI + "Choice2/text").GetComponent<TextMesh>().color);
		// The grey choice refuses the tap while courage is 0, but Choice1 is still taken.
		Assert.False(Host.Press(SI + "Choice2"));
		Assert.True(Host.Press(SI + "Choice1"));
		Host.Run(2f);
		Assert.Equal(new[] { 0, 0, 5 }, new[] { Courage, Story.manager_if._ifrv.choiceNum, Story._current_Index });
		NoErrors();
	}

	[Fact]
	public void TutorialChoicesSetNoFlagsAndTheTutorialLiarsArtLeavesChoiceAndMeter()
	{
		NewGame("95004");
		Host.Run(1f);
		Assert.True(Host.Press(SI + "Choice1"));
		Host.Run(5.2f);
		Assert.Equal(0, Story.manager_if._ifrv.choiceNum);
		Assert.True(Host.Press(LA + "Choice3"));
		Host.Run(0.1f);
		Assert.Equal(new[] { 0, 0 }, new[] { Story.manager_if._ifrv.choiceNum, Liar._liarsart_demoend._count });
		// Both flags read "false", so the tutorial choices set neither.
		Assert.Equal(new[] { "false", "false" }, new[] { SystemFlag("95011"), SystemFlag("95103") });
		NoErrors();
	}

	[Fact]
	public void LieMeterStaysWithinFourEitherWay()
	{
		NewGame("95005");
		Host.Run(3.2f);
		// The count is forced to the edge before pressing, so the press would push it past 4 if
		// nothing held it there.
		Liar._liarsart_demoend._count = 4;
		Assert.True(Host.Press(LA + "Choice3"));
		Host.Run(2.6f);
		Assert.Equal(new[] { 4, 4 }, new[] { Liar._liarsart_demoend._count, Params[13] });
		Liar._liarsart_demoend._count = -4;
		Assert.True(Host.Press(LA + "Choice1"));
		// No Run comes between this press and the assert, so the count and Params[13] are checked
		// as the tap handler leaves them.
		Assert.Equal(new[] { -4, -4 }, new[] { Liar._liarsart_demoend._count, Params[13] });
		NoErrors();
	}

	[Fact]
	public void EndGivesOneTwoOrThreeCouragePointsByTheLieMeterUpToSeven()
	{
		NewGame("95006");
		// Traced: count -3 gives 0→1 courage, count 0 gives 1→3, and count 3 from 5 would reach 8
		// but stops at 7; Params[15] goes -5, then -7, and stays -7.
		Liar._liarsart_demoend._count = -3;
		Host.Run(3.4f);
		Assert.Equal(new[] { 1, -5 }, new[] { Courage, Params[15] });
		Liar._liarsart_demoend._count = 0;
		Host.Run(5f);
		Assert.Equal(new[] { 3, -7 }, new[] { Courage, Params[15] });
		Liar._liarsart_demoend._count = 3;
		MonoSingleton<Manager_Game>.instance._courage_point = 5;
		Host.Run(5f);
		Assert.Equal(new[] { 7, -7 }, new[] { Courage, Params[15] });
		Assert.Equal(6, Story._current_Index);
		NoErrors();
	}

	[Fact]
	public void YesNoDialogGivesZeroForNoAndOneForYesWhichAlsoTurnsTheBoardOff()
	{
		NewGame("95007");
		// No Run precedes this, so the dialog text is already on screen when NewGame returns.
		Assert.Contains("Text: text \"Was it the key?\"", Host.Describe());
		Assert.True(Host.Press("Manager/Else/YES_NO_DLG/YesNo_Parent/Line/No"));
		Host.Run(1f);
		// No gives choiceNum 0 and sets Params[0] to 1; the "Sure?" text then shows.
		Assert.Equal(new[] { 0, 1 }, new[] { Story.manager_if._ifrv.choiceNum, Params[0] });
		Assert.Contains("Sure?", Host.Describe());
		BoxCollider board = GameObject.Find("Manager/Logic/LOGIC_MODE/Parent_Logic/Canvas/Scrollrect/Content/0(Clone)/Parent_Char/Char1").GetComponent<BoxCollider>();
		Assert.True(board.enabled);
		Assert.True(Host.Press("Manager/Else/YES_NO_DLG/YesNo_Parent/Line/Yes"));
		Host.Run(0.1f);
		Assert.Equal(1, Story.manager_if._ifrv.choiceNum);
		Assert.DoesNotContain("Sure?", Host.Describe());
		// Yes gives choiceNum 1 and disables the board's BoxCollider, which stayed enabled after
		// No.
		Assert.False(board.enabled);
		Assert.Equal(8, Story._current_Index);
		NoErrors();
	}
}
