/*
 * Plays the plain stage from home with a setup action and checks the action buttons, the limit
 * gauge and the bars. weak() turns the gauge's weak-point icon into a button index, and tapNext
 * presses a button and then waits for the next BUTTONWAIT, so each tap in the tests is one
 * finished exchange.
 */
using System;
using Game;
using UnityEngine;
using UnityPlayer;
using Xunit;
using static Play;

// The game scene played through the player: the action buttons, the limit gauge and the bars.
public class GameTests
{
	/// <summary>
	/// The order matches the button indices 0 to 2; a sprite not listed gives -1.
	/// </summary>
	static string[] WEAK_ICONS = { "weak/zan", "weak/tuki", "weak/magic" };

	/// <summary>
	/// No Random seed is set here, so each case reads the weak point from the gauge rather than
	/// expecting a fixed one.
	/// </summary>
	static Host start(Action<GameData> setup)
	{
		Host h = Play.home();
		Play.gd.selectStage = GameCtr.StageType.PLAIN;
		setup(Play.gd);
		h.command("load game");
		until(h, () => scene(h) == "BUTTONWAIT");
		return h;
	}

	// The button of the weak point the limit gauge shows.
	static int weak(Host h) { return Array.IndexOf(WEAK_ICONS, h.get("LimitGauge", "LimitGauge.weakIcon.img_icon.sprite.name")); }

	static void tapNext(Host h, int button)
	{
		h.command("call ActionButton ActionButton.buttons " + button);
		until(h, () => scene(h) == "BUTTONWAIT");
	}

	static string text(Host h, string bar, string path) { return h.get(bar, bar + "." + path + ".text"); }

	[Fact]
	public void theWeakPointKillsAWrongTapIsHitAndATimeOutHitsHardInRedUntilTheGrave()
	{
		Host h = start(gd => gd.getCharacterUsing().hp = 60);
		Assert.True(Play.shown("Slash") && Play.shown("Prod") && Play.shown("Magic") && Play.shown("Remaining 50"));
		Assert.Equal("60", text(h, "ParaBar", "hpGauge.num.text"));

		tapNext(h, weak(h));
		Assert.True(Play.shown("Remaining 49"));
		Assert.True(int.Parse(text(h, "ScoreBar", "text_score")) > 0);
		Assert.False(Play.shown("1 Combo"));

		// (weak + 1) % 3 is always another button; for example, weak 2 gives 0. The wrong tap
		// takes HP from 60 to 58, puts the score back to 0 and leaves the count at 49.
		tapNext(h, (weak(h) + 1) % 3);
		Assert.Equal("58", text(h, "ParaBar", "hpGauge.num.text"));
		Assert.Equal("0", text(h, "ScoreBar", "text_score"));
		Assert.True(Play.shown("Remaining 49"));

		// the gauge runs out: a heavy hit, then the gauge runs again in red
		until(h, () => h.get("LimitGauge", "LimitGauge.ef_red.enabled") == "True");
		// The time-out hit takes HP from 58 to 20.
		Assert.Equal("20", text(h, "ParaBar", "hpGauge.num.text"));
		until(h, () => scene(h) == "BUTTONWAIT");
		tapNext(h, weak(h));
		Assert.True(Play.shown("Remaining 48"));
		Assert.Equal("False", h.get("LimitGauge", "LimitGauge.ef_red.enabled"));

		until(h, () => scene(h) == "OVER");
		Assert.Equal("0", text(h, "ParaBar", "hpGauge.num.text"));
		h.wait(1);
		Assert.NotNull(GameObject.Find("grave(Clone)"));
		Assert.Null(GameObject.Find("Player"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void theGaugeRunsThePlainsTimeAndTheSwordsmansSmallExtraBeforeTheHeavyHit()
	{
		Host h = start(gd => gd.getCharacterUsing().hp = 60);
		// 1.7 s is 102 frames at 60 fps and 0.2 s is 12 more, so the first hit lands between those
		// two points.
		h.wait(1.7f);
		Assert.Equal("60", text(h, "ParaBar", "hpGauge.num.text"));
		h.wait(0.2f);
		Assert.NotEqual("60", text(h, "ParaBar", "hpGauge.num.text"));
	}

	[Fact]
	public void quickHitsCountCombosAndUltraCombosRaiseTheRateAndPowerAndAMissEndsThem()
	{
		Host h = start(gd => { gd.sd.combo = true; gd.sd.comboUltra = true; gd.getCharacterUsing().hp = 60; });
		for (int i = 0; i < 5; i++) tapNext(h, weak(h));
		Assert.True(Play.shown("5 Combo") && Play.shown("5 Ultra Combo") && Play.shown("Power +2"));
		// Five weak-point hits in a row raise the shown rate to x2.17; one miss drops it back to
		// x1.0.
		Assert.Equal("x2.17", text(h, "ScoreBar", "text_per"));

		tapNext(h, (weak(h) + 1) % 3);
		Assert.False(Play.shown("5 Combo") || Play.shown("5 Ultra Combo") || Play.shown("Power +2"));
		Assert.Equal("x1.0", text(h, "ScoreBar", "text_per"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void autoRunWalksThePlainToTheEnd()
	{
		Host h = start(gd => gd.autoRun = true);
		until(h, () => scene(h) == "CLEAR");
		Assert.True(Play.shown("Arrived!!"));
		string time = text(h, "TimeBar", "text_time");
		h.wait(1);
		// After the clear the time text stays the same for a second.
		Assert.Equal(time, text(h, "TimeBar", "text_time"));
		Assert.Empty(EngineHost.exceptions);
	}
}
