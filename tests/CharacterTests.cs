/*
 * Drives the home screen through the Host: swipes turn the Ground, taps open a character's info or
 * status window, and calls press that window's buttons. The tests then read each CharacterHome,
 * the window texts from Host.texts() and the save data in Play.gd. Two tests start home again on
 * the same save folder to check that unlocks, the character in use and raised stats were kept.
 */
using System.Linq;
using UnityEngine;
using UnityPlayer;
using Xunit;

public class CharacterTests
{
	// Home past the first help, the characters shown.
	static GameObject chara(int id) { return GameObject.Find("chara" + id); }

	/// <summary>
	/// Index of the first active object in CharacterHome.obs, or -1 when none is active; by the
	/// asserts below, index 1 goes with LOCK and index 2 with QUESTION.
	/// </summary>
	static int shown(int id) { return System.Array.FindIndex(chara(id).GetComponent<Home.CharacterHome>().obs, o => o.activeSelf); }

	/// <summary>
	/// A character counts as facing when its z position is past 1. With the ground at 0 degrees
	/// that is chara1; at 90 degrees it is chara4.
	/// </summary>
	static bool facing(int id) { return chara(id).transform.position.z > 1; }

	/// <summary>
	/// Runs each line and then waits one second (60 frames when no target frame rate is set), so
	/// fades and window changes settle before the next line or assert.
	/// </summary>
	static void run(Host h, params string[] lines)
	{
		foreach (string l in lines) {
			h.command(l);
			h.wait(1);
		}
	}

	[Fact]
	public void groundShowsEachStateAndTheIconAndSnapsToAQuarterTurnAfterASwipe()
	{
		Host h = Play.home(null);
		// Ids 1 to 4 map to the obs index each one shows: chara1 at 0, chara2 at 1, and chara3 and
		// chara4 at 2.
		Assert.Equal(new[] { 0, 1, 2, 2 }, new[] { 1, 2, 3, 4 }.Select(shown));
		Assert.Equal(new[] { true, false, false, false }, new[] { 1, 2, 3, 4 }.Select(i => chara(i).GetComponent<Home.CharacterHome>().icon_playchara.activeSelf));
		Assert.Equal(new[] { true, false, false, false }, new[] { 1, 2, 3, 4 }.Select(facing));

		// A drag of -120 pixels spread over 11 swipeTap calls; the second of waiting lets the
		// ground settle, and the angle is compared to one decimal place.
		h.command("swipe Ground Home.Ground.swipeTap -120");
		h.wait(1);
		Assert.Equal(90, GameObject.Find("Ground").transform.eulerAngles.y, 1);
		Assert.Equal(new[] { false, false, false, true }, new[] { 1, 2, 3, 4 }.Select(facing));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void questionIsRevealedByAMedalLockIsShownThenBoughtWithMeatAndTheNewOneIsUsed()
	{
		// A fresh save folder, reused at the end to start home again and check what was stored.
		string folder = Play.newFolder();
		Host h = Play.home(folder);
		h.command("set GameData GameData.sd.medal 1");
		h.command("swipe Ground Home.Ground.swipeTap -240");
		h.wait(1);
		Assert.True(facing(3));
		// Button 2 spends the one medal: QUESTION becomes LOCK and obs index 1 shows.
		run(h, "tap chara3", "call infoWindow InfoWindow.button 2");
		Assert.Equal(CharacterBase.State.LOCK, Play.gd.sd.chara[2].state);
		Assert.Equal(1, shown(3));
		Assert.Equal(0, Play.gd.sd.medal);

		h.command("set GameData GameData.sd.english False");
		run(h, "tap chara3");
		Assert.Contains("魔法使い Hp5 速度時間0.35 力4 守1 スコアアップ [体は弱いが力が強い]", Host.texts().Values);
		// 2500 meat against a price of 2000 leaves 500 once button 1 unlocks the character.
		run(h, "call infoWindow InfoWindow.button_back", "set GameData GameData.sd.meat 2500");
		Assert.Contains("肉x2000", Host.texts().Values);
		run(h, "call infoWindow InfoWindow.button 1");
		Assert.Equal(CharacterBase.State.NORMAL, Play.gd.sd.chara[2].state);
		Assert.Equal(500, Play.gd.sd.meat);

		run(h, "tap chara3", "call CharaStatusWindow CharaStatusWindow.button_use");
		Assert.Contains("このｷｬﾗを使用中", Host.texts().Values);
		Assert.False(chara(1).GetComponent<Home.CharacterHome>().icon_playchara.activeSelf);
		Assert.True(chara(3).GetComponent<Home.CharacterHome>().icon_playchara.activeSelf);
		Assert.Empty(EngineHost.exceptions);

		h = Play.home(folder);
		Assert.Equal(new[] { false, false, true, false }, Play.gd.sd.chara.Take(4).Select(c => c.useCharacter));
		Assert.Equal(CharacterBase.State.NORMAL, Play.gd.sd.chara[2].state);
		Assert.Equal(new[] { false, false, true, false }, new[] { 1, 2, 3, 4 }.Select(facing));
	}

	[Fact]
	public void statusWindowFadesInRaisesHpSpeedAndAbilityForMeatAndFadesOut()
	{
		string folder = Play.newFolder();
		Host h = Play.home(folder);
		h.command("set GameData GameData.sd.meat 1000");
		h.command("tap chara1");
		h.wait(0.15f);
		// 0.15 s is 9 frames at 60 fps, so the window is caught partway through its fade-in.
		Assert.InRange(GameObject.Find("CharaStatusWindow").GetComponent<CanvasGroup>().alpha, 0.2f, 0.8f);
		h.wait(1);
		Assert.Equal(1, GameObject.Find("CharaStatusWindow").GetComponent<CanvasGroup>().alpha);
		Assert.Subset(Host.texts().Values.ToHashSet(), new[] { "Swordsman", "8", "+0.3", "Recover Up", "-----", "A well-balanced sword fighter", "Using this character" }.ToHashSet());

		// Each raise opens the info window, and its button 1 confirms the purchase.
		run(h, "call CharaStatusWindow CharaStatusWindow.button_hp", "call infoWindow InfoWindow.button 1");
		run(h, "call CharaStatusWindow CharaStatusWindow.button_limit");
		Assert.Contains("You can up Speed gauge by meat.(Max 0.44)", Host.texts().Values);
		run(h, "call infoWindow InfoWindow.button 1");
		run(h, "call CharaStatusWindow CharaStatusWindow.button_ability 1", "call infoWindow InfoWindow.button 1");
		CharacterBase c = Play.gd.sd.chara[0];
		Assert.Equal(new[] { 9, 9 }, new[] { c.hp, c.hpmax });
		Assert.Equal(0.31f, c.limit, 4);
		Assert.Equal(1, c.ability[0].lv);
		// The three raises cost 28 (HP 8 to 9), 311 (speed gauge 0.3 to 0.31) and 280 (ability
		// level to 1), which leaves 381 of the 1000 meat.
		Assert.Equal(1000 - 28 - 311 - 280, Play.gd.sd.meat);
		Assert.Subset(Host.texts().Values.ToHashSet(), new[] { "9", "+0.31", "Recover UpLv1" }.ToHashSet());

		run(h, "call CharaStatusWindow CharaStatusWindow.button_back");
		Assert.Null(GameObject.Find("CharaStatusWindow"));
		Assert.Empty(EngineHost.exceptions);
		h = Play.home(folder);
		Assert.Equal(1, Play.gd.sd.chara[0].ability[0].lv);
		Assert.Equal(9, Play.gd.sd.chara[0].hp);
	}

	[Fact]
	public void withoutMeatOrMedalsOrAtTheMaximumNothingChanges()
	{
		Host h = Play.home(null);
		h.command("swipe Ground Home.Ground.swipeTap -240");
		h.wait(1);
		run(h, "tap chara3", "call infoWindow InfoWindow.button 1");
		Assert.Contains("You don't have Meat.", Host.texts().Values);
		run(h, "call infoWindow InfoWindow.button_back", "tap chara3", "call infoWindow InfoWindow.button 2");
		Assert.Contains("You don't have Medal.", Host.texts().Values);
		Assert.Equal(CharacterBase.State.QUESTION, Play.gd.sd.chara[2].state);

		// while the notice is open, and in the top-left menu corner, a tap does nothing
		run(h, "tap chara3");
		// The notice from the refused medal is still open here, so tapping chara3 must not bring
		// up the unlock info.
		Assert.DoesNotContain("You can unlock info of this character by Meat or Medal", Host.texts().Values);
		run(h, "call infoWindow InfoWindow.button_back");
		// Host.tap always presses at the screen centre, so this corner press is built by hand from
		// the same steps, with chara3 as the ray target.
		Input.pointerTarget = chara(3);
		Input.mousePosition = new Vector3(100, 1136 - 150, 0);
		Input.mouseButtonDown(0);
		h.frames(1);
		Input.mouseButtonUp(0);
		h.wait(1);
		Assert.DoesNotContain("You can unlock info of this character by Meat or Medal", Host.texts().Values);

		h.command("swipe Ground Home.Ground.swipeTap 240");
		h.wait(1);
		CharacterBase c = Play.gd.sd.chara[0];
		run(h, "tap chara1", "call CharaStatusWindow CharaStatusWindow.button_hp", "call infoWindow InfoWindow.button 1");
		Assert.Contains("You don't have Meat.", Host.texts().Values);
		Assert.Equal(8, c.hp);
		// These set HP, speed gauge and ability level straight to their maximums, 0.44 being the
		// max the speed text names, so each raise below shows its max notice.
		c.hp = 20;
		c.limit = 0.3f + 0.14f;
		c.ability[0].lv = 5;
		run(h, "call infoWindow InfoWindow.button_back", "call CharaStatusWindow CharaStatusWindow.button_hp");
		Assert.Contains("This HP is max.", Host.texts().Values);
		run(h, "call infoWindow InfoWindow.button_back", "call CharaStatusWindow CharaStatusWindow.button_limit");
		Assert.Contains("This Speed gauge is max.", Host.texts().Values);
		run(h, "call infoWindow InfoWindow.button_back", "call CharaStatusWindow CharaStatusWindow.button_ability 1");
		Assert.Contains("This Level is max.", Host.texts().Values);
		run(h, "call infoWindow InfoWindow.button_back");
		Assert.Empty(EngineHost.exceptions);
	}
}
