/*
 * Drives story and tutorial scenes with Start.Scene and scripted Start.Run steps ("wait" seconds,
 * "tap", "call" an object's method), then checks what each beat shows and what it saved. Each Run
 * takes its steps in order, so every assertion reads the state left by all the steps before it.
 * PlayerPrefs and GlobalParam are read afterwards to check the saves.
 */
using UnityEngine;
using Xunit;

public class EventTests
{
	static string Level() { return Application.loadedLevelName; }

	[Fact]
	public void StoryTapsThroughItsLinesThenSavesAndGoesToBattle()
	{
		// Segment 1 with a saved NextEventID of 5: the backdrop materials and MissionID 3 are
		// already set before any time passes.
		Start.Scene("Event", 1, "NextEventID=5");
		Assert.Equal("BG_2", Start.Get<MeshRenderer>("Sky").material.name);
		Assert.Equal("Grand_2", Start.Get<MeshRenderer>("Ground").material.name);
		Assert.False(Start.Shown("HomeBG"));
		Assert.Equal(3, GlobalParam.MissionID);
		// At 1.4 s the first bubble does not yet hold its line; the tap that follows fills it.
		Start.Run("wait 1.4");
		Assert.NotEqual("Enemy ship in sight!", Start.Text("Bubble0Text"));
		Start.Run("tap");
		Assert.Equal("Enemy ship in sight!", Start.Text("Bubble0Text"));
		Assert.True(Start.Shown("ch003(Clone)"));
		Start.Run("wait 0.5", "tap", "wait 1");
		Assert.False(Start.Shown("Bubble0"));
		Assert.Equal("Stay calm. Ready the cannons.", Start.Text("Bubble1Text"));
		Start.Run("wait 1", "tap");
		Assert.True(Start.Shown("Flash"));
		// After the last beat the level is still Event for a moment. Half a second later it is
		// Battle, CurrentEvent holds the saved NextEventID 5 and NextEventID reads 0.
		Start.Run("wait 2", "tap", "wait 2", "tap", "wait 2");
		Assert.Equal("Event", Level());
		Start.Run("wait 0.5");
		Assert.Equal("Battle", Level());
		Assert.Equal(5, PlayerPrefs.GetInt("CurrentEvent"));
		Assert.Equal(0, PlayerPrefs.GetInt("NextEventID"));
	}

	[Fact]
	public void JapaneseStoryChangesMusicAndSkipGoesHome()
	{
		Start.Scene("Event", 0, "NextEventID=2", japanese: true);
		Assert.Equal("Event_BG_1", Start.Get<MeshRenderer>("HomeBG").material.name);
		Assert.False(Start.Shown("BattleBG"));
		Start.Run("wait 2", "tap", "wait 1");
		Assert.Equal("よし、まずは兵士を集めよう。", Start.Text("Bubble1Text"));
		Assert.True(Start.Shown("ch002(Clone)"));
		Assert.Equal("bgm1", Start.Get<AudioSource>("BGM").clip.name);
		// Skipping from segment 0 loads Home within 1.3 s and still stores NextEventID 2 as
		// CurrentEvent.
		Start.Run("call Event SkipButton", "wait 1.3");
		Assert.Equal("Home", Level());
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentEvent"));
	}

	[Fact]
	public void LastStoryShowsTheSocialWindowAndSavesNothing()
	{
		Start.Scene("Event", 2, "NextEventID=3");
		Start.Run("wait 3", "tap", "wait 2");
		Assert.True(Start.Shown("ch001(Clone)"));
		Start.Run("tap", "wait 2");
		Assert.False(Start.Shown("ch001(Clone)"));
		Assert.False(Start.Shown("SocialWindow"));
		Start.Run("tap", "wait 1");
		Assert.True(Start.Shown("SocialWindow"));
		// On the last segment, skipping keeps the Event level and writes no CurrentEvent key.
		Start.Run("call Event SkipButton", "wait 3");
		Assert.Equal("Event", Level());
		Assert.False(PlayerPrefs.HasKey("CurrentEvent"));
	}

	[Fact]
	public void HomeTutorialPlaysItsSegmentAndSavesTheNext()
	{
		Start.Scene("Home");
		Start.Run("call Home CallTyutoreal", "wait 1.1");
		Assert.NotEqual("Welcome, Captain!", Start.Text("Bubble0Text"));
		Start.Run("tap");
		Assert.Equal("Welcome, Captain!", Start.Text("Bubble0Text"));
		Start.Run("wait 1", "tap", "wait 2");
		Assert.Equal("This is a slime, your first companion.", Start.Text("Bubble0Text"));
		Assert.True(Start.Shown("ch001(Clone)"));
		Start.Run("tap");
		Assert.True(Start.Shown("TyutorealHand0"));
		Start.Run("wait 2", "tap");
		Assert.False(Start.Shown("TyutorealPanel"));
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg"));
	}

	[Fact]
	public void BattleSegmentsEndAsTheirNumberSays()
	{
		// Segments 1 and 10 run the same way, and each ends with TrainingTyutorealFlg at its
		// number plus one, so 1 saves 2 and 10 saves 11.
		foreach (int n in new[] { 1, 10 })
		{
			Start.Scene("Battle", n);
			Start.Run("wait 1.2", "tap");
			Assert.Equal(TyutorealData.eventTextEn[TyutorealData.eventCntorrolData[n, 0], 0], Start.Text("Bubble0Text"));
			Start.Run("wait 4", "tap", "wait 4", "tap");
			Assert.False(Start.Shown("TyutorealPanel"));
			Assert.Equal("Battle start!", Start.Text("GameText"));
			Assert.Equal(n + 1, PlayerPrefs.GetInt("TrainingTyutorealFlg"));
		}
		// Skipping segment 2 with flag 2 leaves the flag at 2 and sets TrainingTyutorealFlg_Cassle
		// to 1.
		Start.Scene("Battle", 2, "TrainingTyutorealFlg=2");
		Start.Run("call TyutorealPanel SkipButton");
		Assert.False(Start.Shown("TyutorealPanel"));
		Assert.Equal(2, PlayerPrefs.GetInt("TrainingTyutorealFlg"));
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg_Cassle"));
	}
}
