/*
 * Runs stories through the test host to check control flow: scene changes, flags, params,
 * branches, WAIT and JUMP, and how action attributes are named. After advancing simulated time,
 * the tests read state through the GameTest helpers PlayFlag, SystemFlag and Params.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// Playing a story, flags and branches, WAIT and JUMP.
public class StoryTests : GameTest
{
	[Fact]
	public void NewGamePlaysStory10001ToItsLastLine()
	{
		NewGame("10001");
		Host.Run(3f);
		// Play starts the game scene after the logo; a second Play after the story's last line
		// returns to the lobby.
		Host.Press("Manager/UI/MainButton/Play");
		Host.Run(2f);
		Assert.Equal("02_Game", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.Equal("10001", Story._current_Story.name);
		Assert.Equal(10, Story._current_Index);
		Assert.Equal("true", PlayFlag("1001"));
		Assert.Equal(1, Params[0]);
		Host.Press("Manager/UI/MainButton/Play");
		Host.Run(0.5f);
		Assert.Equal("01_Lobby", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void FlagsParamsAndNestedBranches()
	{
		NewGame("90001");
		// The story waits at index 20 on a choice, and setting choiceNum answers it before time
		// runs.
		Assert.Equal(20, Story._current_Index);
		Story.manager_if._ifrv.choiceNum = 2;
		Host.Run(1.1f);
		Assert.Equal(27, Story._current_Index);
		Assert.Equal("true", SystemFlag("6500"));
		Assert.Equal("false", PlayFlag("6500"));
		Assert.Equal("true", PlayFlag("2001"));
		Assert.Equal("false", PlayFlag("2002"));
		// SUB 9 and ADD 150 capped at 7 and 100; ADD 5 then DEC 2
		Assert.Equal(new[] { 0, 3, 0, 0, 0, 0, 1, 1, 0, 0, 0, 0, 0, 0, 7, 100 }, Params);
		NoErrors();
		// 90005: system flag 6501 on, then off
		NewGame("90005");
		// Clearing a system flag after setting it leaves it reading "false".
		Assert.Equal("false", SystemFlag("6501"));
	}

	[Fact]
	public void EachIfparamComparison()
	{
		NewGame("90003");
		// p[1] = 3: LESS 4, LEQUAL 3, EQUAL 2, GEQUAL 4, GREATER 2, RANGE_IN 5±2, RANGE_OUT 5±3
		Assert.Equal(new[] { 1, 1, 0, 0, 1, 1, 0 }, Params.Skip(2).Take(7).ToArray());
		NoErrors();
	}

	[Fact]
	public void WaitHoldsTheStoryThenJumpPlaysAnotherFromItsStart()
	{
		NewGame("90004");
		Host.Run(1.8f);
		Assert.Equal(2, Story._current_Index);
		Assert.Equal(0, Params[0]);
		Host.Run(0.3f);
		Assert.Equal(1, Params[0]);
		Assert.Equal("90002", Story._current_Story.name);
		// The object of the story that was jumped from is gone, leaving only 90002 under Story.
		Assert.Equal(new[] { "90002" }, Story.transform.Cast<Transform>().Select(t => t.name));
		Assert.Equal(1, Params[9]);
		NoErrors();
	}

	[Fact]
	public void ActionsNameOnlyThePresentAttributes()
	{
		ActionElement e = new ActionElement { index = 1, category = EnumCategory.IF, state = "START", off = "12", on = "", text_eng = null };
		string named = Actions.Factory(e).ToString();
		// The empty on and the null text_eng are left out, and the names are sorted so the check
		// does not depend on their order.
		Assert.Equal(new[] { "off", "state" }, named.Split(' ').OrderBy(x => x));
		Assert.Null(Actions.Factory(e).ON);
		Assert.Equal("12", Actions.Factory(e).OFF);
	}

	[Fact]
	public void SystemFlagsOutliveTheProgramAndUnsetFlagsReadFalse()
	{
		NewGame("90001");
		// After Restart and a reload of the logo scene, system flags persist while play flags
		// reset, and a flag that was never set reads "false".
		Restart();
		Host.LoadScene("00_Logo");
		Assert.Equal("true", SystemFlag("6500"));
		Assert.Equal("false", PlayFlag("2001"));
		Assert.Equal("false", SystemFlag("6501"));
	}
}
