/*
 * Plays the devil-lord stages and the blue space from a fixed Random seed and checks what each
 * character met on the walk does: speech boards, fake boxes and mimics, priests, poison,
 * villagers, the fairy and the gold slime. The start helper readies a stronger hero and stops at
 * the first target. From there the tests press action buttons by index, or simply wait for
 * GameCtr.scene to reach a named state, and then read HP, score, the player's poison and the texts
 * on screen.
 */
using System;
using System.Linq;
using Game;
using UnityEngine;
using UnityPlayer;
using Xunit;

// The devil-lord stages and the blue space. The seed set just before the scene loads draws the map, so each case
// picks a run with the character it needs in front (e.g. blue space seed 54: a priest at step 1).
public class DevilLordTests
{
	// A stage on the run of that seed, at its first target; the hero has 60 HP and a long gauge against enemies.
	static Host start(GameCtr.StageType stage, int seed, Action<GameData> setup = null)
	{
		Host h = Play.home();
		CharacterBase c = Play.gd.getCharacterUsing();
		c.hp = 60;
		c.limit = 30;
		// setup runs before the seed is set, so nothing it does can shift the draws that make the
		// map.
		setup?.Invoke(Play.gd);
		Play.gd.selectStage = stage;
		UnityEngine.Random.InitState(seed);
		h.command("load game");
		until(h, "BUTTONWAIT");
		return h;
	}

	static void until(Host h, string scene)
	{
		Play.until(h, () => get(h, "scene") == scene);
	}

	static string get(Host h, string path) { return h.get("GameCtr", "GameCtr." + path); }

	static int hp(Host h) { return int.Parse(h.get("Player", "Player.hp")); }

	/// <summary>
	/// The index becomes the one argument of ActionButton.buttons, and one frame then runs.
	/// </summary>
	static void tap(Host h, int button) { h.command("call ActionButton ActionButton.buttons " + button); }

	// A line of the message or speech window.
	static bool says(string line) { return Host.texts().Values.Any(t => t.Split('\n').Contains(line)); }

	[Fact]
	public void eachLevelAndTheBlueSpaceRunToTheirLastBossAndTheClearsUnlockThePasswords()
	{
		Host h = Play.home();
		GameData gd = Play.gd;
		// With auto-run on and a hero of 999 HP and 99 power, each run reaches CLEAR without
		// input.
		gd.autoRun = true;
		gd.getCharacterUsing().hp = 999;
		gd.getCharacterUsing().power = 99;
		var runs = new[] {
			(GameCtr.StageType.DEVIL_EASY, 3, new[] { "mao", "poison", "majo", "lastboss_mao" }),
			(GameCtr.StageType.DEVIL_NORMAL, 3, new[] { "mao", "poison", "majo", "lastboss_mao" }),
			(GameCtr.StageType.DEVIL_HARD, 4, new[] { "mao", "poison", "majo", "lastboss_mao3" }),
			(GameCtr.StageType.AORYU, 2, new[] { "aoryu", "lastboss_aoryu" }) };
		// For each stage, the walk bar holds one more entry than the boss count, and the first
		// AudioSource plays exactly that music list in order. The second AudioSource plays
		// warning1 once per boss and warning2 once.
		foreach (var (stage, bosses, bgm) in runs) {
			gd.selectStage = stage;
			UnityEngine.Random.InitState(1);
			h.command("load game");
			Assert.Equal(bosses + 1, int.Parse(h.get("WalkBar", "WalkBar.list_boss.Count")));
			until(h, "CLEAR");
			AudioSource[] so = GameObject.Find("GameCtr").GetComponents<AudioSource>();
			Assert.Equal(bgm.Select(n => "sound/bgm/game/" + n), so[0].played);
			Assert.Equal(bosses, so[1].played.Count(p => p == "sound/se/game/warning1"));
			Assert.Single(so[1].played, "sound/se/game/warning2");
		}
		// After these four clears the first three ango flags are set but not the fourth, and
		// stageUnlock[7] stays off.
		Assert.Equal(new[] { true, true, true, false }, gd.sd.ango.Take(4));
		Assert.False(gd.sd.stageUnlock[7]);

		// once the blue space is cleared, its rare last boss may come; enough play opens the secret stage on a clear
		gd.sd.stageClearNum[4] = gd.sd.stageClearNum[5] = 5;
		gd.sd.stageClearNum[6] = 3;
		gd.sd.stagePlayNum[1] = 100;
		gd.sd.chara[1].state = gd.sd.chara[2].state = CharacterBase.State.NORMAL;
		gd.selectStage = GameCtr.StageType.AORYU;
		// With these counts, seed 14 sets the field oaryu, which is checked right after loading.
		UnityEngine.Random.InitState(14);
		h.command("load game");
		Assert.Equal("True", get(h, "oaryu"));
		until(h, "CLEAR");
		Assert.True(gd.sd.ango[3] && gd.sd.stageUnlock[7]);
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void aBoardLeftWaitingSpeaksAndHitsForHalfTheHpAndAHitBlowsItAway()
	{
		Host h = start(GameCtr.StageType.DEVIL_EASY, 1);
		Assert.True(says("The Devil Lord's land") && says("Turn back while you can"));
		// Left waiting, the board strikes: 60 HP drops to 30.
		until(h, "AC_BOARD");
		Assert.True(says("Still reading?") && says("Got you!"));
		until(h, "TOFRONT");
		Assert.Equal(30, hp(h));

		h = start(GameCtr.StageType.DEVIL_EASY, 1);
		// Pressing button 1 at the board instead keeps all 60 HP, and the board never says Got
		// you!.
		tap(h, 1);
		until(h, "TOFRONT");
		Assert.Equal(60, hp(h));
		Assert.False(says("Got you!"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void aFakeBoxExplodesForHalfTheHpAndEndsTheComboAndAMimicTurnsIntoAnEnemy()
	{
		// seed 737: a blue ghost, a fake box, a mimic
		Host h = start(GameCtr.StageType.AORYU, 737, gd => gd.sd.combo = true);
		// Button 2 beats the ghost for one combo; the fake box then takes 30 of the 60 HP and
		// clears the combo.
		tap(h, 2);
		until(h, "BUTTONWAIT");
		Assert.True(Play.shown("1 Combo"));
		until(h, "TOFRONT");
		Assert.Equal(30, hp(h));
		Assert.False(Play.shown("1 Combo"));

		until(h, "BUTTONWAIT");
		// The mimic opens in AC_BOX and comes back to BUTTONWAIT as an enemy with 3 HP and a shown
		// weak icon.
		until(h, "AC_BOX");
		until(h, "BUTTONWAIT");
		Assert.True(says("This is Mimic!!"));
		Assert.Equal("Mimic", get(h, "targetChara.name"));
		Assert.Equal("True", get(h, "targetChara.mimic"));
		Assert.Equal("3", get(h, "targetChara.hp"));
		Assert.Equal("True", get(h, "targetChara.weakicon.gameObject.activeSelf"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void thePriestHealsAndCuresWorksAMiracleByChanceAndAsAZombieCurses()
	{
		Host h = start(GameCtr.StageType.AORYU, 54);
		// HP is set to 10 and poison to normal first, so both the heal back to 60 and the cure can
		// be seen.
		h.command("set Player Player.hp 10");
		h.command("set Player Player.poison NORMAL");
		tap(h, 0);
		h.wait(0.3f);
		Assert.True(says("Priest cast spell of recovery!"));
		Assert.Equal(60, hp(h));
		Assert.Equal("NONE", h.get("Player", "Player.poison"));

		h = start(GameCtr.StageType.AORYU, 54);
		h.command("set Player Player.hp 10");
		// Button 1, the miracle, heals and also raises the equipped power and guard to 1.
		tap(h, 1);
		h.wait(0.3f);
		Assert.True(says("Priest cast spell of miracle!"));
		Assert.Equal(60, hp(h));
		Assert.Equal("1", h.get("Player", "Player.equipPower"));
		Assert.Equal("1", h.get("Player", "Player.equipGuard"));

		// seed 12: a zombie priest
		h = start(GameCtr.StageType.AORYU, 12);
		// The zombie priest's spell halves HP, from 60 to 30.
		tap(h, 0);
		h.wait(0.3f);
		Assert.True(says("Priest cast spell of curse!"));
		Assert.Equal(30, hp(h));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void poisonHurtsEverySecondUntilItWearsOffAndBigPoisonHurtsMoreUntilTheEnd()
	{
		// seed 579: the priest's miracle fails
		Host h = start(GameCtr.StageType.AORYU, 579);
		tap(h, 1);
		h.wait(0.3f);
		Assert.True(says("Priest did'nt cast spell of miracle!"));
		Assert.Equal("NORMAL", h.get("Player", "Player.poison"));
		until(h, "BUTTONWAIT");
		// 3.5 s after the target comes back costs 3 HP, from 60 to 57; after 8 more seconds the
		// poison is gone and HP holds.
		h.wait(3.5f);
		Assert.Equal(57, hp(h));
		h.wait(8);
		Assert.Equal("NONE", h.get("Player", "Player.poison"));
		int left = hp(h);
		h.wait(2);
		Assert.Equal(left, hp(h));

		// seed 12: the zombie priest's big poison
		h = start(GameCtr.StageType.AORYU, 12);
		tap(h, 1);
		until(h, "BUTTONWAIT");
		Assert.Equal("BIG", h.get("Player", "Player.poison"));
		h.wait(3.5f);
		// The same 3.5 s of big poison leave 42 HP, and the big poison lasts until the game is
		// over.
		Assert.Equal(42, hp(h));
		until(h, "OVER");
		Assert.Equal("BIG", h.get("Player", "Player.poison"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void villagerQuestsBringAnEnemyPayForAFindTurnTheVillagerIntoAnEnemyAndWaitingGetsAHit()
	{
		// seed 63: a man asking for the thief or the treasure
		Host h = start(GameCtr.StageType.AORYU, 63);
		Assert.True(Play.shown("Defeat the thief") && Play.shown("Find the treasure") && Play.shown("50%"));
		tap(h, 0);
		until(h, "BUTTONWAIT");
		Assert.Equal("Thief", get(h, "targetChara.name"));
		Assert.Equal("True", get(h, "targetChara.eventEnemy"));

		h = start(GameCtr.StageType.AORYU, 63);
		until(h, "AC_EVENT");
		// Waiting at the villager without a choice costs 1 HP.
		Assert.Equal(59, hp(h));

		// seed 588: the treasure is found
		h = start(GameCtr.StageType.AORYU, 588);
		tap(h, 0);
		h.wait(0.3f);
		Assert.True(says("Succeed!!") && says("Get 3000 score!!"));
		// Seed 588's find pays 3000, the whole score so far.
		Assert.Equal("3000", get(h, "score"));

		// seed 424: a zombie man's treasure is a pitfall
		h = start(GameCtr.StageType.AORYU, 424);
		tap(h, 1);
		h.wait(0.3f);
		Assert.True(says("But fell into pitfalls. Big failure!!"));
		Assert.Equal(30, hp(h));

		// seed 218: the man fights
		h = start(GameCtr.StageType.AORYU, 218);
		tap(h, 1);
		until(h, "BUTTONWAIT");
		Assert.Equal("Villager", get(h, "targetChara.name"));
		Assert.Equal("True", get(h, "targetChara.weakicon.gameObject.activeSelf"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void theFairyOffersTwoOfHealScoreAndScoreRate()
	{
		Host h = start(GameCtr.StageType.AORYU, 26);
		Assert.True(Play.shown("回復") && Play.shown("150%") && Play.shown("スコア") && !Play.shown("ｽｺｱ倍率"));
		h.command("set Player Player.hp 10");
		tap(h, 0);
		h.wait(0.3f);
		Assert.Equal(60, hp(h));

		h = start(GameCtr.StageType.AORYU, 68);
		// Seed 68 offers the score-rate choice at x2.5; taking it raises the score bar's rate to
		// x3.5.
		Assert.True(Play.shown("ｽｺｱ倍率") && Play.shown("x2.5") && Play.shown("4500") && !Play.shown("回復"));
		tap(h, 0);
		h.wait(0.3f);
		Assert.Equal("x3.5", h.get("ScoreBar", "ScoreBar.text_per.text"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void theGoldSlimeTakesThreeHitsMissesSomeGivesItsBigScoreAndEscapesWhenTheGaugeRunsOut()
	{
		Host h = start(GameCtr.StageType.AORYU, 39, gd => gd.getCharacterUsing().power = 1);
		Assert.Equal("Gold slime", get(h, "targetChara.name"));
		// hp is read straight after each call's one frame, before the next wait for BUTTONWAIT,
		// giving 3, 2, 1 and then 0.
		int[] left = new int[4];
		for (int i = 0; i < 4; i++) {
			tap(h, 0);
			left[i] = int.Parse(get(h, "targetChara.hp"));
			until(h, "BUTTONWAIT");
		}
		Assert.Equal(new[] { 3, 2, 1, 0 }, left);
		Assert.True(int.Parse(get(h, "score")) >= 8000);

		// With a speed gauge of 1 the slime escapes before any tap: no score is gained and no HP
		// is lost.
		h = start(GameCtr.StageType.AORYU, 19, gd => gd.getCharacterUsing().limit = 1);
		until(h, "TOFRONT");
		Assert.True(says("Gold slime escaped!"));
		Assert.Equal("0", get(h, "score"));
		Assert.Equal(60, hp(h));
		Assert.Empty(EngineHost.exceptions);
	}
}
