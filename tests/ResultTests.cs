/*
 * Plays the plain stage by itself and checks the end of the stage. Each test then reads the saved
 * record, meat, play counts and the result window's lines and their marks. play sets the stage and
 * autoRun before loading the game, then runs an optional step during the stage. It plays until the
 * scene is CLEAR or OVER, then waits 8 seconds for every result line. One test runs a ranking
 * server on a free port so a rank comes back into the result. The last test uses the debug home.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Game;
using UnityEngine;
using UnityPlayer;
using Xunit;
using static Play;

// The end of a stage: the record saved, the result window, retry and back to Home; and the debug home.
public class ResultTests
{
	// The plain played by itself from Home, until every line of the result is out.
	static Host play(Host h, Action<Host> during = null)
	{
		// Both must be set before the load, since the game reads them when it starts.
		Play.gd.selectStage = GameCtr.StageType.PLAIN;
		Play.gd.autoRun = true;
		h.command("load game");
		if (during != null) during(h);
		until(h, () => scene(h) == "CLEAR" || scene(h) == "OVER");
		// The result lines come out one after another, and eight seconds covers them all.
		h.wait(8);
		return h;
	}

	// A line of the result window is out, and its mark ("new" or "up").
	static bool line(string name) { return Host.find("ResultWindow").transform.Find("frame").Find(name).gameObject.activeSelf; }
	static bool mark(string name, string m = "new") { return Host.find("ResultWindow").transform.Find("frame").Find(name).Find(m).gameObject.activeSelf; }

	[Fact]
	public void clearSavesTheRecordWithBonusesShowsItNewAndHomeTellsTheUnlock()
	{
		Host h = Play.home();
		int meat = Play.gd.sd.meat;
		play(h);
		ResultData rd = Play.gd.sd.results[1];
		// The saved score is the bar's score plus the 3000 no-miss and 5000 perfect bonuses.
		Assert.Equal(int.Parse(h.get("ScoreBar", "ScoreBar.text_score.text")) + 3000 + 5000, rd.score);
		// A clear adds 5*2*2 = 20 meat, the "Get 20 Meat!" shown.
		Assert.Equal(meat + 5 * 2 * 2, Play.gd.sd.meat);
		Assert.Equal(50, rd.sindo);
		Assert.True(rd.time > 0);
		Assert.Equal(1, Play.gd.sd.stagePlayNum[1]);
		Assert.Equal(1, Play.gd.sd.stageClearNum[1]);
		// Clearing stage 1 unlocks stage 2 and story 2.
		Assert.True(Play.gd.sd.stageUnlock[2] && Play.gd.sd.storyUnlock[2]);
		Assert.True(Play.shown("Plain") && Play.shown("STAGE CLEAR!") && Play.shown("Depth 50") && Play.shown("No Miss Bonus +3000")
			&& Play.shown("Perfect Bonus +5000") && Play.shown("Score " + rd.score) && Play.shown("Get 20 Meat!")
			&& Play.shown("Time " + h.get("TimeBar", "TimeBar.text_time.text")));
		Assert.True(mark("sindo") && mark("score") && mark("time"));
		// Offline no rank comes back, so both rank lines stay hidden.
		Assert.False(line("rank_score") || line("rank_time"));
		List<string> played = GameCtr.so.gameObject.GetComponents<AudioSource>()[1].played;
		// The second AudioSource records a line sound and a new sound for each of the five lines
		// that come out.
		Assert.Equal(5, played.Count(n => n.EndsWith("result_line")));
		Assert.Equal(5, played.Count(n => n.EndsWith("result_new")));

		h.command("call ResultWindow ResultWindow.button_end");
		// End loads Home, which then tells of the stage just unlocked.
		Assert.Equal("Home", EngineHost.loadedLevel);
		until(h, () => Play.shown("Unlocked new stage!"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void overBelowTheRecordKeepsItGivesMeatByDepthAndRetryPlaysAgain()
	{
		Host h = Play.home();
		// Low hp, so stopping the run ends in GAME OVER.
		Play.gd.getCharacterUsing().hp = 30;
		// A high earlier record, so nothing of this play counts as new and the record is kept.
		Play.gd.sd.results[1] = new ResultData { sindo = 50, maxcombo = 99, maxultracombo = 99, score = 99999, time = 10 };
		int meat = Play.gd.sd.meat;
		play(h, x => {
			// autoRun is turned off at position 20, so the stage ends at depth 20.
			until(x, () => x.get("GameCtr", "GameCtr.player.pos") == "20");
			x.command("set GameCtr GameCtr.autoRun False");
		});
		Assert.Equal("OVER", scene(h));
		ResultData rd = Play.gd.sd.results[1];
		Assert.Equal(99999, rd.score);
		Assert.Equal(10, rd.time);
		// Meat on OVER scales with depth: 5*0.5*(20/50) = 1 after the cast.
		Assert.Equal(meat + (int)(5 * 0.5 * (20 / 50.0)), Play.gd.sd.meat);
		Assert.Equal(1, Play.gd.sd.stagePlayNum[1]);
		Assert.Equal(0, Play.gd.sd.stageClearNum[1]);
		Assert.False(Play.gd.sd.stageUnlock[2]);
		Assert.True(Play.shown("GAME OVER") && Play.shown("Depth 20"));
		Assert.False(line("time") || line("bonus1") || line("bonus2"));
		Assert.False(mark("sindo") || mark("maxcombo") || mark("score"));

		// Retry loads the game again from position 0.
		h.command("call GameCtr GameCtr.button_retry");
		Assert.Equal("game", EngineHost.loadedLevel);
		h.wait(1);
		Assert.Equal("0", h.get("GameCtr", "GameCtr.player.pos"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void aNewRecordGoesToTheRankingServerAndItsRankComesBackIntoTheResult()
	{
		RankingServer.Server server = new RankingServer.Server();
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		server.start(port);
		try {
			SimpleRanking.url = "http://127.0.0.1:" + port;
			Host h = Play.start(netoff: false);
			h.frames(1);
			h.command("set SimpleRankingNameInputWindow SimpleRankingNameInputWindow.text_input.text Taro");
			h.command("call SimpleRankingNameInputWindow SimpleRankingNameInputWindow.button_ok");
			h.wait(2);
			h.command("call Help HelpCtr.button_end");
			h.wait(1);
			// The earlier score rank is set to 5. The new rank 1 is 4 places up, shown as "4UP".
			Play.gd.sd.rankData.rankData[3].rank = 5;
			play(h);
			ResultData rd = Play.gd.sd.results[1];
			Assert.Equal(1, rd.rank_score);
			Assert.Equal(4, rd.rank_score_up);
			Assert.Equal(1, Play.gd.sd.rankData.rankData[4].rank);
			Assert.Equal(1, Play.gd.sd.rankData.rankData[3].entryNum);
			Assert.True(Play.shown("Score Rank 1") && Play.shown("Time Rank 1"));
			// Only the score rank gets the up mark. The time rank had no earlier value set.
			Assert.True(mark("rank_score", "up") && !mark("rank_time", "up"));
			Assert.Equal("4UP", h.get("ResultWindow", "ResultWindow.text_rank_score_up.text"));
			Assert.Empty(EngineHost.exceptions);
		} finally {
			server.stop();
		}
	}

	[Fact]
	public void debugHomeSwitchesFpsAndAutoRunAndAStageButtonPlaysThatStage()
	{
		// The debug home starts at 60 FPS with autoRun off. Its buttons switch both, and a stage
		// button loads "test" on that stage.
		Host h = Play.start(scene: "testHome");
		Assert.True(Play.shown("60FPS") && Play.shown("オート走行オフ"));
		h.command("call testHome testHome.button_fps");
		Assert.True(Play.shown("30FPS"));
		Assert.Equal(30, Application.targetFrameRate);
		h.command("call testHome testHome.button_auto");
		Assert.True(Play.shown("オート走行オン"));

		h.command("call testHome testHome.button 2");
		Assert.Equal("test", EngineHost.loadedLevel);
		h.frames(1);
		Assert.Equal("FOREST", h.get("GameCtr", "GameCtr.stage"));
		until(h, () => h.get("GameCtr", "GameCtr.player.pos") == "5");
		Assert.Empty(EngineHost.exceptions);
	}
}
