/*
 * Runs the game's ranking client against RankingServer.Server, in-process on a loopback port.
 * xUnit builds a new instance for each test, so each test starts a server of its own in the
 * constructor and stops it in Dispose. The player is started with netoff false and
 * SimpleRanking.url set first, so it goes online to that server. Other players' entries are posted
 * over HTTP the way the game posts them. The tests check name entry, a server that isn't there,
 * direct client calls, and Home's ranking windows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Game;
using UnityEngine;
using UnityPlayer;
using Xunit;

// The online ranking against the ranking server stand-in, run in-process on a free port of 127.0.0.1.
public class RankingTests : IDisposable
{
	/// <summary>
	/// The name window's prompt. Its absence is how the tests see the window closed.
	/// </summary>
	const string ENTRY = "Enter your name for the ranking";
	RankingServer.Server server = new RankingServer.Server();
	string url;

	public RankingTests()
	{
		int port = freePort();
		server.start(port);
		url = "http://127.0.0.1:" + port;
	}

	public void Dispose() { server.stop(); }

	/// <summary>
	/// Port 0 lets the system pick a free loopback port, which is read and released. The server
	/// test binds it afterwards, and the server-down test leaves it unbound so the connection
	/// fails.
	/// </summary>
	static int freePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	// The player on line, with the ranking server at that URL.
	static Host start(string folder, string url)
	{
		// The URL is static and read by the client, so it must be set before the player starts.
		SimpleRanking.url = url;
		return Play.start(folder, "Home", false);
	}

	static void enterName(Host h, string name)
	{
		// The set command takes the text after the path as the new value. The first test sends
		// none, for an empty name.
		h.command("set SimpleRankingNameInputWindow SimpleRankingNameInputWindow.text_input.text " + name);
		h.command("call SimpleRankingNameInputWindow SimpleRankingNameInputWindow.button_ok");
		h.wait(1);
	}

	// Home after the name entry and the first start's help: the tap wait.
	static Host ready(string url, string name)
	{
		Host h = start(null, url);
		// One frame lets the name window appear. After the name, the first start's help opens and
		// is ended.
		h.frames(1);
		enterName(h, name);
		h.wait(1);
		h.command("call Help HelpCtr.button_end");
		h.wait(0.5f);
		return h;
	}

	[Fact]
	public void nameEntryShakesOnAnEmptyNameRegistersTheNameAndLaterStartsSkipIt()
	{
		string folder = Play.newFolder();
		Host h = start(folder, url);
		h.frames(1);
		Assert.True(Play.shown(ENTRY));
		// Keeps the window's component so its shake and button can be read after the commands.
		SimpleRankingNameInputWindow win = Host.find("SimpleRankingNameInputWindow").GetComponent<SimpleRankingNameInputWindow>();
		h.command("set SimpleRankingNameInputWindow SimpleRankingNameInputWindow.text_input.text");
		h.command("call SimpleRankingNameInputWindow SimpleRankingNameInputWindow.button_ok");
		h.frames(1);
		// An empty name only shakes the window: nothing is registered and userID stays empty.
		Assert.True(win.ef_shake.enabled);
		Assert.Equal(string.Empty, Play.gd.sd.userID);

		h.command("set SimpleRankingNameInputWindow SimpleRankingNameInputWindow.text_input.text Taro");
		h.command("call SimpleRankingNameInputWindow SimpleRankingNameInputWindow.button_ok");
		// The button is disabled at once, while the registration is under way.
		Assert.False(win.button.interactable);
		h.wait(1);
		Assert.False(Play.shown(ENTRY));
		Assert.Equal("Taro", Play.gd.sd.rankData.userName);
		// Registration stores both a user id and a password from the server.
		string id = Play.gd.sd.userID;
		Assert.NotEqual(string.Empty, id);
		Assert.NotEqual(string.Empty, Play.gd.sd.userPass);
		Assert.Empty(EngineHost.exceptions);

		// A restart on the same folder skips the name window and keeps the same id.
		h = start(folder, url);
		h.wait(1);
		Assert.False(Play.shown(ENTRY));
		Assert.Equal(id, Play.gd.sd.userID);
		Assert.Equal("Taro", Play.gd.sd.rankData.userName);
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void serverDownGivesNoticesAndHomeGoesOn()
	{
		// A fresh free port with nothing bound to it, so every request fails.
		Host h = start(null, "http://127.0.0.1:" + freePort());
		h.frames(1);
		enterName(h, "Taro");
		Assert.True(Play.shown("Could not connect to the ranking server. Your name will be entered at the next start."));
		Assert.Equal(string.Empty, Play.gd.sd.userID);
		h.command("call infoWindow Home.InfoWindow.button_back");
		h.wait(1);
		h.command("call Help HelpCtr.button_end");
		h.wait(0.5f);
		// Home's ranking button then refuses with the no-internet notice and opens no select
		// window.
		h.command("call Home Home.button_ranking");
		h.wait(0.5f);
		Assert.True(Play.shown("You can not use this because no internet!"));
		Assert.Throws<ArgumentException>(() => Host.find("RankingSelectWindow"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void clientSendsResultsThatComeBackInDataParaOrderAndAWrongPasswordIsAnError()
	{
		Host h = ready(url, "Taro");
		ResultData rd = new ResultData { score = 500, time = 83.52f, sindo = 7, maxcombo = 12, maxultracombo = 3, playNum = 4, clearNum = 2, useCharaID = 3, syura = true };
		SimpleRanking r = new SimpleRanking();
		r.init(Play.gd, Play.gd.sd.rankData, null);
		// Sends the result to index 5. checkEnd reports OK, and the reply's rank is 1, since the
		// entry is alone there.
		r.rankingScoreAdd(5, rd);
		Assert.Equal(SimpleRanking.Result.OK, r.checkEnd());
		Assert.Equal(1, r.getDownData().getInt("rank"));
		r.rankingInfoGet(5, -9, 11);
		Assert.Equal(SimpleRanking.Result.OK, r.checkEnd());
		// The row comes back tab-separated in a fixed order: name, user id, today's date, rank 1,
		// 500 twice, then the time 83.52 s as 8352 hundredths, depth 7, combos 12 and 3, counts 4
		// and 2, character 3, and syura as 1.
		Assert.Equal("Taro\t" + Play.gd.sd.userID + "\t" + DateTime.Now.ToString("yyyyMMdd") + "\t1\t500\t500\t8352\t7\t12\t3\t4\t2\t3\t1", r.getDownData().getStr("top"));
		r.rankingGetRank(7);
		Assert.Equal(SimpleRanking.Result.OK, r.checkEnd());
		// Index 7 has no entry from this player, so the rank read back is 0.
		Assert.Equal(0, r.getDownData().getInt("rank"));
		// With a password the server didn't issue, the check ends in ERROR.
		Play.gd.sd.userPass = "x";
		r.rankingCheckResult();
		Assert.Equal(SimpleRanking.Result.ERROR, r.checkEnd());
	}

	// Another player's entry, sent as the game does.
	void other(string name, int index, int score, int time)
	{
		using (HttpClient c = new HttpClient()) {
			// Registers a new user by name and reads its userid and pass from the JSON reply. It
			// then posts one score with fixed combo 5 and character 2. The blocking .Result keeps
			// the test synchronous.
			Json j = new Json(c.PostAsync(url + "/regist", new FormUrlEncodedContent(new Dictionary<string, string> { { "name", name } })).Result.Content.ReadAsStringAsync().Result);
			c.PostAsync(url + "/scoreadd", new FormUrlEncodedContent(new Dictionary<string, string> {
				{ "userid", j.getStr("userid") }, { "pass", j.getStr("pass") }, { "index", string.Empty + index },
				{ "score", string.Empty + score }, { "time", string.Empty + time }, { "combo", "5" }, { "usecharaid", "2" } })).Result.Dispose();
		}
	}

	// The player's records of the 7 stages, sent as a played stage sends them.
	static void records(Host h)
	{
		// Stage s sends to indexes 3+(s-1)*2 and one more: stage 1 goes to 3 and 4, stage 7 to 15
		// and 16. Scores are 1000*s, times 60+s+0.25 seconds.
		for (int s = 1; s <= 7; s++) {
			ResultData rd = new ResultData { stage = (GameCtr.StageType)s, score = 1000 * s, time = 60 + s + 0.25f, maxcombo = 12, maxultracombo = 3, playNum = 4, clearNum = 2, useCharaID = 1 };
			Play.gd.sd.results[s] = rd;
			for (int t = 0; t < 2; t++) {
				SimpleRanking r = new SimpleRanking();
				r.init(Play.gd, Play.gd.sd.rankData, null);
				r.rankingScoreAdd(3 + (s - 1) * 2 + t, rd);
				Assert.Equal(SimpleRanking.Result.OK, r.checkEnd());
			}
		}
		Play.gd.save();
	}

	[Fact]
	public void rankingSelectFetchesRanksSendsTotalsAndGrantsTheRewardOnceADay()
	{
		// Index 3 gets one other score of 9000. Index 4 gets 29 others, all with time 9000, so the
		// player's 61.25 s ranks first of 30.
		other("Bob", 3, 9000, 9000);
		other("Ann", 4, 100, 9000);
		for (int i = 0; i < 28; i++) other("P" + i, 4, 100, 9000);
		Host h = ready(url, "Taro");
		records(h);
		int meat = Play.gd.sd.meat;
		h.command("call Home Home.button_ranking");
		h.wait(2);
		SimpleRankingData.RankingData stage1 = Play.gd.sd.rankData.rankData[3];
		// Stage 1's score entry is index 3: second of 2, behind the 9000.
		Assert.Equal(2, stage1.rank);
		Assert.Equal(2, stage1.entryNum);
		Assert.Equal(1000, stage1.score);
		Assert.Equal(1, Play.gd.sd.rankData.rankData[4].rank);
		Assert.Equal(1, Play.gd.sd.rankData.rankData[1].rank);
		// The totals add every stage's score: 1000+2000+...+7000 = 28000.
		Assert.Equal(28000, Play.gd.sd.rankData.rankData[1].score);
		Assert.Equal(1, Play.gd.sd.rankData.rankData[2].rank);
		Assert.Equal(1, Play.gd.sd.rankData.rankData[0].score);
		Assert.True(Play.shown("Score 2"));
		Assert.True(Play.shown("Time 1"));
		Assert.True(Play.shown("28000"));
		// the best: first of 30 in the stage-1 time, the first place's 400 meat for 30 of 500 entrants
		Assert.Equal(meat + 24, Play.gd.sd.meat);
		Assert.Contains(Host.texts().Values, t => t.StartsWith("Get daily Ranking reward! Get 24Meat!") && t.EndsWith(":Entry 30:Rank 1)"));
		// The reward day is stored as today's date. That is what blocks a second reward below.
		Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), Play.gd.sd.rankData.limit_lastday);
		Assert.Throws<ArgumentException>(() => Host.find("nowloading"));

		h.command("call infoWindow Home.InfoWindow.button_back");
		h.command("call RankingSelectWindow Home.RankingSelectWindow.button_cancel");
		h.wait(1);
		h.command("call Home Home.button_ranking");
		h.wait(2);
		// Opening the ranking again on the same day gives no more meat, though the ranks still
		// show.
		Assert.Equal(meat + 24, Play.gd.sd.meat);
		Assert.True(Play.shown("Score 2"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void rankingWindowShowsTheTopLinesMarksThePlayerAndATapShowsTheCounts()
	{
		// One other score, 9000 at index 3, puts the player's 1000 second.
		other("Bob", 3, 9000, 9000);
		Host h = ready(url, "Taro");
		records(h);
		h.command("call Home Home.button_ranking");
		h.wait(2);
		h.command("call infoWindow Home.InfoWindow.button_back");
		h.command("call RankingSelectWindow Home.RankingSelectWindow.button_rank 3");
		h.wait(2);
		Assert.True(Play.shown("ScoreRanking"));
		Assert.True(Play.shown("Rank2"));
		Assert.True(Play.shown("Bob"));
		Assert.True(Play.shown("9000"));
		// line_top1 is the player's second-place line, with its own highlight colour, unlike the
		// first line's.
		Home.RankingWindowLine mine = Host.find("line_top1").GetComponent<Home.RankingWindowLine>();
		Assert.Equal("Taro", mine.text_name.text);
		Assert.Equal("1000", mine.text_score.text);
		Assert.Equal(new Color(139.0f / 255.0f, 207.0f / 255.0f, 1.0f, 0.68235296f), mine.img_back.color);
		Assert.NotEqual(mine.img_back.color, Host.find("line_top0").GetComponent<Home.RankingWindowLine>().img_back.color);
		Assert.Equal("Taro", Host.find("line_my1").GetComponent<Home.RankingWindowLine>().text_name.text);

		// A tap on a line shows that entry's counts. The posted entry has combo 5 and zeros, while
		// the player's has the records' 12, 3, 4 and 2.
		h.command("call line_top0 Home.RankingWindowLine.button");
		h.wait(0.5f);
		Assert.True(Play.shown("Combo:5   UltraCombo:0   StagePlay:0   StageClear:0"));
		h.command("call infoWindow Home.InfoWindow.button_back");
		h.command("call line_top1 Home.RankingWindowLine.button");
		h.wait(0.5f);
		Assert.True(Play.shown("Combo:12   UltraCombo:3   StagePlay:4   StageClear:2"));
		Assert.Empty(EngineHost.exceptions);
	}
}
