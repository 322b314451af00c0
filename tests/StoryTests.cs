/*
 * These tests drive the story feature through Host commands after opening home in a chosen system
 * language. Application.systemLanguage is static state, so Dispose puts it back to English after
 * each test. read opens a story with skip on, always takes the first choice, and collects each
 * info-window notice until Home returns to WAIT. The tests cover the story list, paging, balloons
 * and choices, skip, all eleven scripts, and the meat, unlock and password rewards of first reads,
 * including how they persist across a reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityPlayer;
using Xunit;

public class StoryTests : IDisposable
{
	/// <summary>
	/// xUnit disposes each test's instance after that test, so a language set by home never leaks
	/// into the next test.
	/// </summary>
	public void Dispose() { Application.systemLanguage = SystemLanguage.English; }

	// Home on a save of its own, past the first help, waiting for taps.
	static Host home(SystemLanguage lang, string folder = null)
	{
		// The language is set before Play.home, and each test then asserts texts in that language.
		Application.systemLanguage = lang;
		return Play.home(folder);
	}

	/// <summary>
	/// The list is rebuilt on every call, so it must be read again after each command to see new
	/// text.
	/// </summary>
	static List<string> texts() { return Host.texts().Values.ToList(); }

	// Plays a story from the story window with skip on, taking the first choice; returns the notices that follow.
	static List<string> read(Host h, int id)
	{
		h.command("call Home Home.button_story");
		h.command("call StoryWindow StoryWindowCtr.button_icon " + id);
		h.command("call Story Story.button_skip");
		// The loop is capped at 1000 frames, so a stuck story ends the loop and the WAIT assert
		// fails instead of hanging.
		for (int i = 0; i < 1000 && GameObject.Find("Story(Clone)") != null; i++) {
			if (GameObject.Find("select") != null) h.command("call TextWindow TextWindow.button_select 0");
			h.frames(1);
		}
		List<string> notices = new List<string>();
		// Each open info window's text is recorded and then closed, so notices come back in the
		// order shown, with at most 10 waits.
		for (int i = 0; i < 10 && h.get("Home", "Home.scene") != "WAIT"; i++) {
			h.wait(1);
			if (GameObject.Find("infoWindow(Clone)") == null) continue;
			notices.Add(h.get("infoWindow", "InfoWindow.text_text.text"));
			h.command("call infoWindow InfoWindow.button_back");
		}
		Assert.Equal("WAIT", h.get("Home", "Home.scene"));
		return notices;
	}

	[Fact]
	public void storyWindowShowsUnlockedTitlesAndNewMarksAndLockedOnesOnlyCancel()
	{
		Host h = home(SystemLanguage.Japanese);
		// Story 2 is both unlocked and read, so only one of the two shown titles carries "new",
		// and the nine "?" are the locked stories.
		Play.gd.sd.storyUnlock[2] = true;
		Play.gd.sd.storyRead[2] = true;
		h.command("call Home Home.button_story");
		h.frames(1);
		Assert.Contains("旅立ち", texts());
		Assert.Contains("姫の願い", texts());
		Assert.DoesNotContain("森の兵士", texts());
		Assert.Single(texts(), "new");
		Assert.Equal(9, texts().Count(t => t == "?"));

		// Icon 3 is locked, so the second AudioSource plays the cancel sound and no Story opens.
		h.command("call StoryWindow StoryWindowCtr.button_icon 3");
		Assert.Equal("sound/se/system/cancel", Play.gd.gameObject.GetComponents<AudioSource>()[1].played.Last());
		Assert.NotNull(GameObject.Find("StoryWindow(Clone)"));
		Assert.Null(GameObject.Find("Story(Clone)"));

		h.command("call StoryWindow StoryWindowCtr.button_back");
		h.wait(1);
		Assert.Null(GameObject.Find("StoryWindow(Clone)"));
		Assert.Equal("WAIT", h.get("Home", "Home.scene"));
		Assert.Equal(0, Play.gd.sd.meat);
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void storyPlayerPagesOnATapShowsFacesAndBalloonsAndJumpsToTheChosenLabel()
	{
		Host h = home(SystemLanguage.Japanese);
		h.command("call Home Home.button_story");
		h.command("call StoryWindow StoryWindowCtr.button_icon 1");
		// After the first message appear the speaker names and the page mark ▼, but no "!" balloon
		// yet.
		h.wait(3);
		Assert.Contains("勇者よ、よくぞ参った。", texts());
		Assert.Contains("王", texts());
		Assert.Contains("勇者", texts());
		Assert.Contains("▼", texts());
		Assert.DoesNotContain("!", texts());

		// A tap pages to the next message, whose "!" balloon then disappears again within three
		// more waits.
		h.command("tap TextWindow");
		h.wait(1);
		Assert.Contains("!", texts());
		Assert.Contains("魔王を倒してくれぬか？", texts());
		h.wait(3);
		Assert.DoesNotContain("!", texts());

		h.command("tap TextWindow");
		h.wait(1);
		Assert.Contains("ことわる", texts());
		Assert.Null(GameObject.Find("button3"));
		// Choice 1 jumps to its own label, so only its branch text and the "angry" face show, and
		// choice 0's line never appears.
		h.command("call TextWindow TextWindow.button_select 1");
		h.wait(1);
		Assert.Contains("そう言わずに頼む！", texts());
		Assert.Contains("angry", texts());
		Assert.DoesNotContain("まかせて！", texts());

		h.command("tap TextWindow");
		h.wait(2);
		Assert.Contains("こうして勇者は旅立った。", texts());
		Assert.DoesNotContain("頼もしい！肉を持っていけ。", texts());
		Assert.NotNull(GameObject.Find("Story(Clone)"));
		// The story stays open after its last message until one more tap closes it within three
		// frames.
		h.command("tap TextWindow");
		h.frames(3);
		Assert.Null(GameObject.Find("Story(Clone)"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void skipRunsMessagesMovesAndBalloonsWithoutWaitingForTaps()
	{
		Host h = home(SystemLanguage.English);
		h.command("call Home Home.button_story");
		h.command("call StoryWindow StoryWindowCtr.button_icon 1");
		// With skip on, the messages run through to the choice without ▼, but skip still stops at
		// the select; choice 0 then ends story 1 and gives 30 meat.
		h.command("call Story Story.button_skip");
		Assert.Contains("SkipOn", texts());
		h.wait(1);
		Assert.Contains("Will you defeat the Devil Lord?", texts());
		Assert.Contains("Leave it to me!", texts());
		Assert.DoesNotContain("▼", texts());
		h.command("call TextWindow TextWindow.button_select 0");
		h.wait(1);
		Assert.Null(GameObject.Find("Story(Clone)"));
		Assert.Equal(30, Play.gd.sd.meat);
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void everyStoryPlaysToItsEndAndTogetherTheyUseEveryCommand()
	{
		HashSet<string> used = new HashSet<string>();
		for (int id = 1; id <= 11; id++) {
			// Each script must end with "end", and every one of the twelve listed command names
			// must appear in at least one script.
			Story.Script s = new Story.Script("story/story" + id);
			used.UnionWith(s.list.Select(c => c.com));
			Assert.Equal("end", s.list.Last().com);
		}
		Assert.Subset(used, new HashSet<string> { "mes", "face", "face_move", "face_jump", "face_balloon", "select", "label", "goto", "bgm", "bgmstop", "se", "end" });

		Host h = home(SystemLanguage.English);
		for (int id = 1; id <= 11; id++) {
			Play.gd.sd.storyUnlock[id] = true;
			read(h, id);
		}
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void firstReadsGiveTheirMeatAndUnlockTheNextStoriesAndTheLastGivesThePassword()
	{
		string folder = Play.newFolder();
		Host h = home(SystemLanguage.Japanese, folder);
		// Stories 8, 10 and 11 stay locked so the test can check that earlier reads unlock them.
		for (int id = 2; id <= 7; id++) Play.gd.sd.storyUnlock[id] = true;
		Play.gd.sd.storyUnlock[9] = true;
		Assert.Equal(new[] { "肉x30入手！" }, read(h, 1));
		for (int id = 2; id <= 6; id++) read(h, id);
		Assert.False(Play.gd.sd.storyUnlock[8]);
		Assert.Equal(new[] { "肉x60入手！", "新しいストーリーが追加されました！" }, read(h, 7));
		Assert.True(Play.gd.sd.storyUnlock[8]);
		// A second read of the same story gives no notices, so each reward comes only on the first
		// read.
		Assert.Empty(read(h, 7));
		read(h, 8);
		Assert.False(Play.gd.sd.storyUnlock[10]);
		Assert.Equal(new[] { "肉x100入手！", "新しいストーリーが追加されました！" }, read(h, 9));
		Assert.True(Play.gd.sd.storyUnlock[10]);
		Assert.Equal(new[] { "肉x120入手！", "新しいストーリーが追加されました！" }, read(h, 10));
		Assert.True(Play.gd.sd.storyUnlock[11]);
		Assert.Empty(read(h, 10));
		Assert.False(Play.gd.sd.ango[4]);
		Assert.Equal(new[] { "肉x150入手！", "暗号「" + SaveData.angoJp[4] + "」入手！" }, read(h, 11));
		// The checked notices add up to 30+60+100+120+150 = 460, and the remaining 265 comes from
		// reading stories 2 to 6 and 8.
		Assert.Equal(725, Play.gd.sd.meat);
		Assert.Empty(EngineHost.exceptions);

		// Opening home again on the same folder reloads the save, which shows that the rewards
		// were stored without an explicit save call.
		home(SystemLanguage.Japanese, folder);
		Assert.True(Play.gd.sd.ango[4]);
		Assert.True(Play.gd.sd.storyRead[11]);
		Assert.Equal(725, Play.gd.sd.meat);
	}
}
