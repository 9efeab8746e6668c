/*
 * Drives scripted stories 94001 and 94002 through the test host and checks the audio objects the
 * managers create under Manager/Bgm and Manager/Se. Each test starts a story with NewGame,
 * advances simulated time with Host.Run or Host.Step, then reads AudioSource state through the
 * helpers. Time adds up across Run calls, so each assertion sits just after a timeline event.
 * Changing the volume options between runs shows that volume follows the option: 3 gives 0.3, 4
 * gives 0.4 and 10 gives 1. Most tests end with NoErrors.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// Music (BGM_START/VOL/STOP, the board's temporary BGM) and sounds (SE_START, MSG_*, LOOPVOICE_*, button sounds).
// Story 94001 at t seconds: 0 bgm00007 at once, 1 bgm00007 again, 2 bgm00008 over 2 s, 5 bgm00007 at once,
// 6 BGM_VOL over 2 s, 9 BGM_VOL at once, 10 BGM_STOP. Story 94002: 0 SE se00010 (1.5 s), message se00014 in slot 0,
// loop voice se00024 in slot 0 over 2 s; 1 MSG_VOL 0 at once, LOOPVOICE_VOL 0 over 2 s; 4 messages se00027 in
// slot 0 and se00007 in slot 1; 14 MSG_STOP both, LOOPVOICE_STOP 0.
public class SoundTests : GameTest
{
	static Manager_CommonData Options { get { return MonoSingleton<Manager_CommonData>.instance; } }
	/// <summary>
	/// Reads the manager's current BGM on each access, so after BGM_STOP it is null.
	/// </summary>
	static GameObject Bgm { get { return Story.manager_bgm._current_bgm; } }
	/// <summary>
	/// Lists the child names of the object at path in hierarchy order; GameObject.Find returns null
	/// for a missing path, so a missing path throws here rather than giving an empty array.
	/// </summary>
	static string[] Under(string path) { return GameObject.Find(path).transform.Cast<Transform>().Select(t => t.name).ToArray(); }
	static AudioSource Audio(GameObject go) { return go.GetComponent<AudioSource>(); }

	[Fact]
	public void MusicPlaysAtTheOptionVolumeChangesAndStops()
	{
		NewGame("94001");
		Assert.Equal(new[] { "bgm00007" }, Under("Manager/Bgm"));
		Assert.True(Audio(Bgm).isPlaying && Audio(Bgm).loop);
		Assert.Equal(0.7f, Audio(Bgm).volume, 3);
		// At t=8.6 the two-second BGM_VOL from t=6 has finished, so the option set next only takes
		// effect at the instant BGM_VOL at t=9, which the following 0.7 s reaches.
		Host.Run(8.6f);
		Options._volume_bgm = 3;
		Host.Run(0.7f);
		Assert.Equal(0.3f, Audio(Bgm).volume, 3);
		// t=10.3 is past BGM_STOP at t=10.
		Host.Run(1f);
		Assert.Null(Bgm);
		Assert.Empty(Under("Manager/Bgm"));
		NoErrors();
	}

	[Fact]
	public void TheSameNoKeepsTheBgmAndANewOneReplacesItAfterTheFade()
	{
		NewGame("94001");
		GameObject first = Bgm;
		// At t=1.4 the repeated bgm00007 from t=1 has left the same object playing at full option
		// volume.
		Host.Run(1.4f);
		Assert.Same(first, Bgm);
		Assert.Equal(0.7f, Audio(first).volume, 3);
		// t=2.9 is inside the crossfade begun at t=2, so both tracks exist and each is between its
		// start and end volume.
		Host.Run(1.5f);
		Assert.Equal(new[] { "bgm00007", "bgm00008" }, Under("Manager/Bgm"));
		Assert.Equal("bgm00008", Bgm.name);
		Assert.InRange(Audio(first).volume, 0.2f, 0.5f);
		Assert.InRange(Audio(Bgm).volume, 0.2f, 0.5f);
		Host.Run(1.4f);
		// Unity's overloaded == reports a destroyed object as equal to null, which Assert.Null
		// would not detect, so destroyed objects are checked this way here and below.
		Assert.True(first == null);
		Assert.Equal(new[] { "bgm00008" }, Under("Manager/Bgm"));
		Assert.Equal(0.7f, Audio(Bgm).volume, 3);
		NoErrors();
	}

	[Fact]
	public void FrameZeroSetsAtOnceWhereAFrameFades()
	{
		NewGame("94001");
		Host.Run(5.1f);
		Assert.Equal(new[] { "bgm00007" }, Under("Manager/Bgm"));
		Options._volume_bgm = 3;
		// t=7.0 is halfway through the fade begun at t=6, so the volume lies between 0.7 and the
		// new option's 0.3.
		Host.Run(1.9f);
		Assert.InRange(Audio(Bgm).volume, 0.4f, 0.6f);
		Host.Run(1.5f);
		Assert.Equal(0.3f, Audio(Bgm).volume, 3);
		Options._volume_bgm = 10;
		// t=9.1 is past the instant BGM_VOL at t=9, which picks up the option of 10 without a
		// fade.
		Host.Run(0.6f);
		Assert.Equal(1f, Audio(Bgm).volume, 3);
		NoErrors();
	}

	[Fact]
	public void TheBoardsBgmMutesTheCurrentOneAndGivesItBack()
	{
		NewGame("94001");
		GameObject story = Bgm;
		BGM_START start = Story.manager_bgm._bgm_start;
		GameObject board = start.CreateBGM_SaveOld("bgm00008", "128");
		// One step lets the board's BGM appear; the story BGM stays current but is muted.
		Host.Step();
		Assert.Same(story, Bgm);
		Assert.True(Audio(story).mute);
		Assert.Contains("bgm00008: clip bgm00008 vol=0.70", Host.Describe());
		start.DestroyBGM_PlayOld("bgm00008");
		Host.Step();
		Assert.True(board == null);
		Assert.False(Audio(story).mute);
		Assert.Equal(new[] { "bgm00007" }, Under("Manager/Bgm"));
		NoErrors();
	}

	[Fact]
	public void SoundsAndVoicesPlayInTheirSlotsAndStop()
	{
		NewGame("94002");
		Manager_SE se = Story.manager_se;
		Assert.Equal(new[] { "se00010", "se00014", "se00024" }, Under("Manager/Se"));
		Assert.Equal(0.7f, Audio(GameObject.Find("Manager/Se/se00010")).volume, 3);
		Assert.False(Audio(se.Get_msg_se(0)).loop);
		Assert.True(Audio(se.Get_loopvoice_se(0)).loop);
		// t=1.7 is past the end of the 1.5 s SE.
		Host.Run(1.7f);
		Assert.Null(GameObject.Find("Manager/Se/se00010"));
		// At t=13.5 the looping voice still plays, while the slot 1 message started at t=4 has
		// already ended because it does not loop.
		Host.Run(11.8f);
		Assert.True(Audio(se.Get_loopvoice_se(0)).isPlaying);
		Assert.False(Audio(se.Get_msg_se(1)).isPlaying);
		Host.Run(0.7f);
		Assert.Null(se.Get_msg_se(0));
		Assert.Null(se.Get_msg_se(1));
		Assert.Null(se.Get_loopvoice_se(0));
		Assert.Empty(Under("Manager/Se"));
		NoErrors();
	}

	[Fact]
	public void MsgVolChangesTheMessageNotTheLoopVoice()
	{
		NewGame("94002");
		Options._volume_se = 3;
		Host.Run(1.4f);
		Assert.Equal(0.3f, Audio(Story.manager_se.Get_msg_se(0)).volume, 3);
		Assert.InRange(Audio(Story.manager_se.Get_loopvoice_se(0)).volume, 0.32f, 0.37f);
		NoErrors();
	}

	[Fact]
	public void AMessageSlotStartedAgainDestroysItsOldSound()
	{
		NewGame("94002");
		GameObject old = Story.manager_se.Get_msg_se(0);
		Host.Run(4.4f);
		Assert.True(old == null);
		Assert.Equal("se00027", Story.manager_se.Get_msg_se(0).name);
		Assert.Equal("se00007", Story.manager_se.Get_msg_se(1).name);
		NoErrors();
	}

	[Fact]
	public void AButtonSoundPlaysOnceAtTheSeVolume()
	{
		NewGame("94001");
		Options._volume_se = 4;
		Host.Press("Manager/UI/MainButton/Auto");
		Assert.Contains("se00002(Clone): clip se00002 vol=0.40", Host.Describe());
		Host.Run(0.6f);
		Assert.Null(GameObject.Find("se00002(Clone)"));
		NoErrors();
	}
}
