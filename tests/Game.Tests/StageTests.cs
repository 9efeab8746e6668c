/*
 * Plays stories 93001-93007 and checks what the stage managers place under Manager/Background,
 * Character, Cutin, Animation and Commend: slot contents, local positions, scales, sprite alpha
 * and the story's _current_Index. Each test starts a story, advances simulated time, and compares
 * the results with the values its lines set. Frame zero sets a value at once; other frames tween
 * it. The index shows where the story waits: it stays on a line while that line's tween or group
 * is unfinished and moves on once it ends. Destroyed objects are compared with == null because
 * Unity treats a destroyed object as equal to null.
 */
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// Backgrounds, characters, cut-ins, animations and screen effects, stories 93001-93007.
public class StageTests : GameTest
{
	static GameObject At(string path) { return GameObject.Find(path); }
	/// <summary>
	/// Reads the tk2dSprite on a named child, "Sprite" by default; the animation tests pass
	/// numbered children such as "1".
	/// </summary>
	static tk2dSprite Sprite(GameObject go, string child = "Sprite") { return go.transform.Find(child).GetComponent<tk2dSprite>(); }
	static float Alpha(GameObject go) { return Sprite(go).color.a; }
	static Vector3 Pos(GameObject go) { return go.transform.localPosition; }
	static Manager_Background Bg { get { return Story.manager_background; } }

	[Fact]
	public void BackgroundsAreShownMovedSizedFadedAndRemovedBySlot()
	{
		NewGame("93001");
		GameObject bg = Bg.get_slot(0);
		Assert.Equal(At("Manager/Background/BG_START/bg93001"), bg);
		Assert.Equal(new Vector3(75, -30.4f, 10), Pos(bg));
		Assert.Equal(new Vector3(0.5f, 0.5f, 1), bg.transform.localScale);
		// Index 5 means the first lines ran at once and the story is now waiting on a timed one.
		Assert.Equal(5, Story._current_Index);
		// Showing a background also records its name in the player's background flags.
		Assert.Contains("bg93001", MonoSingleton<Manager_Playerprefab>.instance._flag_background);
		Host.Run(3f);
		Assert.Equal(0f, Alpha(bg));
		GameObject other = Bg.get_slot(1);
		Assert.Equal(new Vector3(-75, 0, 5), Pos(other));
		Assert.Equal(new Vector3(2, 2, 1), other.transform.localScale);
		Host.Run(1.1f);
		// Removing the background destroys it and also clears its slot.
		Assert.True(bg == null && Bg.get_slot(0) == null);
		Assert.Equal(13, Story._current_Index);
		NoErrors();
	}

	[Fact]
	public void FrameZeroSetsAtOnceAnyOtherFrameTweens()
	{
		NewGame("93001");
		Assert.Equal(1f, Alpha(Bg.get_slot(0)));
		// Slot 1 has just started its fade from zero, so its alpha is small but not zero, while
		// slot 0 was set at frame zero.
		Assert.InRange(Alpha(Bg.get_slot(1)), 0.01f, 0.2f);
		Host.Run(1f);
		Assert.Equal(1f, Alpha(Bg.get_slot(1)));
	}

	[Fact]
	public void TheSameNoInTheSameSlotIsKeptAnotherReplacesIt()
	{
		NewGame("93001");
		GameObject kept = Bg.get_slot(0), replaced = Bg.get_slot(1);
		Host.Run(2f);
		Assert.Same(kept, Bg.get_slot(0));
		Assert.Equal(new Vector3(75, -30.4f, 10), Pos(kept));
		Assert.True(replaced == null);
		Assert.Equal("bg93001", Bg.get_slot(1).name);
		// Only two children remain under BG_START, so the replaced background was destroyed rather
		// than left beside the new one.
		Assert.Equal(2, At("Manager/Background/BG_START").transform.childCount);

		// A second NewGame starts over with story 93005 to check the same rule for animation
		// slots.
		NewGame("93005");
		GameObject anim = Story.manager_animation.get_slot(0);
		Host.Run(1.4f);
		Assert.Same(anim, Story.manager_animation.get_slot(0));
		Assert.Equal(0.5f, anim.GetComponent<Anim_Color>()._color.a);
		Assert.Equal(1, At("Manager/Animation/ANIMATION_START").transform.childCount);
	}

	[Fact]
	public void GroupEndPlaysItsLinesTogether()
	{
		NewGame("93002");
		GameObject bg = Bg.get_slot(0), ci = Story.manager_cutin.get_slot(4);
		Assert.Equal(9, Story._current_Index);
		// Both managers hold their queued lines while a group is open, so neither the background
		// nor the cut-in has moved yet.
		Assert.True(Bg._Is_group_start && Story.manager_cutin._Is_group_start);
		Assert.Equal(1f, Alpha(bg));
		Assert.Equal(new Vector3(0, 0, 100), Pos(ci));
		Host.Run(1.5f);
		Assert.Equal(12, Story._current_Index);
		Assert.False(Bg._Is_group_start || Story.manager_cutin._Is_group_start);
		Assert.InRange(Alpha(bg), 0.4f, 0.6f);
		Assert.Equal(Alpha(bg), Alpha(ci));
		// Background and cut-in share one tween clock: with the background at x=37.5 of its 75,
		// the cut-in is at 50 of its 100, both 0.5.
		Assert.Equal(Pos(bg).x / 75, Pos(ci).x / 100, 3);
		Host.Run(1f);
		Assert.Equal(new Vector3(75, 0, 0), Pos(bg));
		Assert.Equal(new Vector3(100, 0, 100), Pos(ci));
		Assert.Equal(0f, Alpha(ci));
		NoErrors();
	}

	// 93007: moves, sizes and fades on slots that hold nothing, and groups ended with nothing queued, pass on
	[Fact]
	public void ActionsOnEmptySlotsAndEmptyGroupsPassOn()
	{
		NewGame("93007");
		Assert.Equal(13, Story._current_Index);
		Assert.False(Bg._Is_group_start || Story.manager_cutin._Is_group_start);
		NoErrors();
	}

	[Fact]
	public void CharactersStandFadeInMoveAndLeave()
	{
		NewGame("93003");
		Manager_Character mc = Story.manager_character;
		Assert.Equal(new Vector3(-240, 0, 1600), Pos(mc.get_slot(0)));
		Assert.Equal(1f, Alpha(mc.get_slot(0)));
		// The second character stands one unit nearer in z than the first.
		Assert.Equal(new Vector3(100, 0, 1599), Pos(mc.get_slot(1)));
		Assert.InRange(Alpha(mc.get_slot(1)), 0.01f, 0.2f);
		Assert.Equal(2, Story._current_Index);
		Host.Run(1.4f);
		Assert.Equal(5, Story._current_Index);
		Assert.Equal(new Vector3(240, 0, 1600), Pos(mc.get_slot(0)));
		// All_Out removes every character, and one step is enough for BU_START to empty.
		mc.All_Out();
		Host.Step();
		Assert.Equal(0, At("Manager/Character/BU_START").transform.childCount);
	}

	[Fact]
	public void BuEndWaitsForItsFadeThenRemovesTheCharacter()
	{
		NewGame("93003");
		Host.Run(2.4f);
		GameObject leaving = At("Manager/Character/BU_START/bu93001");
		Assert.Equal(6, Story._current_Index);
		Assert.Null(Story.manager_character.get_slot(0));
		Assert.InRange(Alpha(leaving), 0.3f, 0.7f);
		Assert.Equal(0.5f, Alpha(Story.manager_character.get_slot(1)));
		Host.Run(0.7f);
		Assert.True(leaving == null);
		Assert.Equal(8, Story._current_Index);
		Assert.Equal(0, At("Manager/Character/BU_START").transform.childCount);
		NoErrors();
	}

	[Fact]
	public void CutinsFadeInThenMoveSizeFadeAndStop()
	{
		NewGame("93004");
		GameObject ci = Story.manager_cutin.get_slot(4);
		Assert.Equal(1, Story._current_Index);
		Assert.Equal(new Vector3(100, -50, 100), Pos(ci));
		Assert.InRange(Alpha(ci), 0.01f, 0.2f);
		Host.Run(1.4f);
		Assert.Equal(5, Story._current_Index);
		Assert.Equal(new Vector3(0, 0, 100), Pos(ci));
		Assert.Equal(new Vector3(2, 2, 1), ci.transform.localScale);
		Assert.Equal(0.5f, Alpha(ci));
		Host.Run(1f);
		// Stopping the cut-in destroys it and clears slot 4.
		Assert.True(ci == null && Story.manager_cutin.get_slot(4) == null);
		NoErrors();
	}

	[Fact]
	public void AnimationsStartMoveFadeAndStop()
	{
		NewGame("93005");
		GameObject anim = Story.manager_animation.get_slot(0);
		Assert.Equal("200_Sparks_100(Clone)", anim.name);
		// Animations are instantiated from a prefab, hence the (Clone) suffix, and parented to
		// ANIMATION_START.
		Assert.Equal(At("Manager/Animation/ANIMATION_START").transform, anim.transform.parent);
		Assert.Equal(1f, anim.GetComponent<Anim_Color>()._color.a);
		Host.Run(0.5f);
		Assert.Equal(new Vector3(0, -20, 30), Pos(anim));
		Host.Run(2f);
		Assert.InRange(anim.GetComponent<Anim_Color>()._color.a, 0.2f, 0.3f);
		// The fade reaches both the Anim_Color value and the child sprites.
		Assert.InRange(Sprite(anim, "1").color.a, 0.2f, 0.3f);
		Host.Run(1.5f);
		Assert.True(anim == null && Story.manager_animation.get_slot(0) == null);
		NoErrors();
	}

	[Fact]
	public void AnimationFrameSwapsSpritesAndMakesNestedSequences()
	{
		NewGame("93005");
		GameObject anim = Story.manager_animation.get_slot(0);
		Assert.Equal("spark_a_1_0", Sprite(anim, "1").CurrentSprite.name);
		// Child "2" starts with its renderer off; later it holds a nested sequence.
		Assert.False(anim.transform.Find("2").GetComponent<MeshRenderer>().enabled);
		Host.Run(0.5f);
		Assert.Equal("spark_a_1_30", Sprite(anim, "1").CurrentSprite.name);
		// After 0.5 s child "2" holds a nested animation cloned from another prefab, with its own
		// sprite frames.
		GameObject nested = anim.transform.Find("2").GetChild(0).gameObject;
		Assert.Equal("200_Sparks_110(Clone)", nested.name);
		Assert.Equal("ember_b_1_0", Sprite(nested, "1").CurrentSprite.name);
		Host.Run(0.3f);
		Assert.Equal("ember_b_1_45", Sprite(nested, "1").CurrentSprite.name);
		Host.Run(0.7f);
		// the loop made a new nested sequence; the kept animation is at half alpha, and so is its nested sprite
		Assert.True(nested == null);
		nested = anim.transform.Find("2").GetChild(0).gameObject;
		Assert.Equal(0.5f, Sprite(nested, "1").color.a);
		NoErrors();
	}

	[Fact]
	public void ScreenFadePhrasesAndTheTextWindow()
	{
		NewGame("93006");
		GameObject[] buttons = Story.manager_else._button;
		Assert.InRange(Sprite(At("Manager/Commend/SCR_FADE"), "Fade").color.a, 0.8f, 0.95f);
		Assert.Equal("Who lied?", At("Manager/Else/Phrase/1").GetComponent<TextMesh>().text);
		Assert.Equal(9, Story._current_Index);
		// While the screen fade and phrase run, the main buttons are disabled and the Auto press
		// is refused.
		Assert.False(buttons[0].GetComponent<tk2dButton>().enabled || buttons[4].GetComponent<BoxCollider>().enabled);
		Assert.False(Host.Press("Manager/UI/MainButton/Auto"));
		Host.Run(1f);
		// Partway through, the text window and the buttons are hidden.
		Assert.Equal(0f, Story.manager_else._textWindow.GetComponent<tk2dSprite>().color.a);
		Assert.Equal(0f, buttons[1].GetComponent<tk2dSprite>().color.a);
		Host.Run(1f);
		Assert.Equal(12, Story._current_Index);
		Assert.Equal(1f, At("Manager/Else/Phrase/1").GetComponent<TextMesh>().color.a);
		Assert.Equal(1f, Story.manager_else._textWindow.GetComponent<tk2dSprite>().color.a);
		// Once the sequence finishes, the window returns and the buttons are enabled again.
		Assert.True(buttons[0].GetComponent<tk2dButton>().enabled && buttons[4].GetComponent<BoxCollider>().enabled);
		NoErrors();
	}

	[Fact]
	public void TheShakeSwingsItsTargetsTogetherThenReturnsToRest()
	{
		NewGame("93006");
		string[] targets = { "Manager/Background/BG_START", "Manager/Character/BU_START", "Manager/Cutin/CI_START", "Manager/Animation/ANIMATION_START" };
		// Both arrays start at zero, so the rest position always lies inside the recorded range.
		float[] min = new float[4], max = new float[4];
		// Twenty-four single steps sample the shake, and each step reads the x of all four roots.
		for (int i = 0; i < 24; i++)
		{
			Host.Step();
			for (int t = 0; t < 4; t++)
			{
				min[t] = Mathf.Min(min[t], Pos(At(targets[t])).x);
				max[t] = Mathf.Max(max[t], Pos(At(targets[t])).x);
			}
		}
		// LEVEL 3 x levelScale 2, one way then the other
		Assert.All(max, m => Assert.InRange(m, 5f, 6f));
		Assert.All(min, m => Assert.InRange(m, -6f, -5f));
		Host.Run(0.2f);
		// After the shake ends, every root is back exactly at the origin.
		foreach (string t in targets) Assert.Equal(Vector3.zero, Pos(At(t)));
	}

	[Fact]
	public void Extend16DarkensTheOverlayAnd31SwitchesTheChoiceTutorial()
	{
		NewGame("93006");
		GameObject param16 = At("Manager/Commend/EXTEND/Param16");
		Assert.Equal(new Vector3(480, -272, -100), Pos(param16));
		Assert.InRange(param16.GetComponent<tk2dSprite>().color.a, 0.1f, 0.3f);
		Assert.True(Story.manager_si._is_tutorial);
		Host.Run(0.5f);
		// The overlay tweens from partial alpha to opaque black within half a second.
		Assert.Equal(Color.black, param16.GetComponent<tk2dSprite>().color);
	}
}
