/*
 * These tests start the game through Play and a Host on a new folder, then check several things. A
 * first start creates a default save whose first character is usable, and a saved value survives a
 * restart. Stored prefs do not show plain text and read back only with the same key pair.
 * JsonMapper round-trips SaveData with its null entries, enums and lists. Data tables find rows by
 * the id in column zero rather than by row position.
 */
using System;
using System.IO;
using System.Linq;
using Game;
using UnityEngine;
using UnityPlayer;
using Xunit;

public class StartTests
{
	[Fact]
	public void firstStartWritesASaveThatTheNextStartReadsBack()
	{
		// A new folder holds no prefs yet, so this start must build the default save that the
		// chara[0] asserts check.
		string folder = Play.newFolder();
		Host h = Play.start(folder);
		Assert.Equal(CharacterBase.State.NORMAL, Play.gd.sd.chara[0].state);
		Assert.True(Play.gd.sd.chara[0].useCharacter);
		Assert.Equal("剣士", Play.gd.sd.chara[0].name);
		h.command("set GameData GameData.sd.meat 250");
		h.command("call GameData GameData.save");
		// The snapshot is taken after the save, so the second start must load exactly this state
		// rather than a fresh default.
		string saved = LitJson.JsonMapper.ToJson(Play.gd.sd);
		Assert.DoesNotContain("meat", File.ReadAllText(Path.Combine(folder, "PlayerPrefs.json")));

		// Starting again on the same folder reads the save back, and wait(5) gives the screen time
		// to show the meat count as "x250".
		h = Play.start(folder);
		h.wait(5);
		Assert.Equal(saved, LitJson.JsonMapper.ToJson(Play.gd.sd));
		Assert.Contains("x250", Host.texts().Values);
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void saveIsEncryptedAndOnlyTheSameKeyReadsItBack()
	{
		PlayerPrefs.folder = Play.newFolder();
		MyWork w = new MyWork();
		// Both keys are 32 characters long, and the second MyWork below differs only in the last
		// character of its first key.
		w.setAngo32("0123456789abcdef0123456789abcdef", "fedcba9876543210fedcba9876543210");
		string text = "{\"meat\":250,\"name\":\"ズバババ\"}";
		w.savePrefAngo("k", text);
		Assert.True(w.isSaveData("k"));
		Assert.DoesNotContain("meat", PlayerPrefs.GetString("k"));
		Assert.Equal(text, w.loadPrefAngo("k"));

		MyWork other = new MyWork();
		other.setAngo32("0123456789abcdef0123456789abcdeX", "fedcba9876543210fedcba9876543210");
		string wrong = null;
		// A wrong key may throw or return other text, and either way the original text must not
		// come back.
		try { wrong = other.loadPrefAngo("k"); } catch (Exception) { }
		Assert.NotEqual(text, wrong);
	}

	[Fact]
	public void mapperRoundTripsNullEntriesDatesEnumsAndFilledLists()
	{
		SaveData sd = new SaveData();
		sd.sleepMeatLastTime = new DateTime(2026, 12, 10, 11, 22, 33, 444);
		sd.volumeBgm = 0.25f;
		sd.results[3] = new ResultData { stage = GameCtr.StageType.CAVE, scene = GameCtr.Scene.CLEAR, time = 12.5f, score = 900, name = "a" };
		sd.chara[1] = new CharacterBase { ID = 2, state = CharacterBase.State.LOCK, limit = 2.5f };
		sd.chara[1].ability[1] = new CharacterBase.Ability { id = 4, lv = 2 };
		sd.rankData.rankData[5].rank = 7;

		SaveData back = LitJson.JsonMapper.ToObject<SaveData>(LitJson.JsonMapper.ToJson(sd));

		Assert.Equal(sd.sleepMeatLastTime, back.sleepMeatLastTime);
		Assert.Equal(0.25f, back.volumeBgm);
		// Entries that were never assigned, such as results[2] and chara[0], load back as null
		// rather than as default objects.
		Assert.Null(back.results[2]);
		Assert.Equal(GameCtr.Scene.CLEAR, back.results[3].scene);
		Assert.Equal(12.5f, back.results[3].time);
		Assert.Null(back.chara[0]);
		Assert.Equal(CharacterBase.State.LOCK, back.chara[1].state);
		Assert.Null(back.chara[1].ability[0]);
		Assert.Equal(2, back.chara[1].ability[1].lv);
		// The rank list keeps its length, and a rankingdata that was never set loads back as an
		// empty string.
		Assert.Equal(sd.rankData.rankData.Count, back.rankData.rankData.Count);
		Assert.Equal(7, back.rankData.rankData[5].rank);
		Assert.Equal(string.Empty, back.rankData.rankData[0].rankingdata);
	}

	[Fact]
	public void dataTablesAreLookedUpByTheIdInColumnZero()
	{
		// Rows are listed with id 5 first, so getS(2, 1) only finds "two" by matching column zero,
		// and the unknown id 9 gives an empty string.
		MyDataLib lib = new MyDataLib { data = new string[,] { { "5", "five", "1.5" }, { "2", "two", "3" } } };
		Assert.Equal("two", lib.getS(2, 1));
		Assert.Equal(3, lib.get(2, 2));
		Assert.Equal(1.5f, lib.getF(5, 2));
		Assert.Equal(string.Empty, lib.getS(9, 1));

		PlayerCharacterDataLib p = new PlayerCharacterDataLib();
		AbilityDataLib a = new AbilityDataLib();
		CharacterBase c = new CharacterBase();
		// The table row for id 4 yields state QUESTION, while id 2 below yields LOCK.
		c.setChara(4, p);
		Assert.Equal(p.getS(4, PlayerCharacterDataLib.Para.NAME_EN), c.nameEn);
		Assert.Equal(p.get(4, PlayerCharacterDataLib.Para.HP), c.hp);
		Assert.Equal(CharacterBase.State.QUESTION, c.state);
		// Every non-null ability id must name a row in AbilityDataLib.
		Assert.All(c.ability.Where(x => x != null), x => Assert.NotEqual(string.Empty, a.getS(x.id, AbilityDataLib.Para.NAME)));
		c.setChara(2, p);
		Assert.Equal(CharacterBase.State.LOCK, c.state);
	}
}
