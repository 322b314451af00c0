/*
 * Checks Home's stage window and shop through Host commands. The stage window shows an icon per
 * stage and loads an unlocked one, and a locked stage opens for a medal only when the one before
 * it is open. It also holds the syura and auto switches. Shop lines are bought with meat or a
 * medal, Shiro's talk changes, and passwords give rewards. PasswordShopLib's table is checked
 * directly. Restarts on the same folder confirm what was saved.
 */
using System.Linq;
using Game;
using UnityEngine;
using UnityPlayer;
using Xunit;

public class StageShopTests
{
	[Fact]
	public void stageWindowShowsTheIconsAndAnUnlockedStageLoadsTheGame()
	{
		Host h = Play.home();
		// Stage 2 open with counts: one stage is marked NEW, four locked ones show ???, and a
		// locked stage 7 hides its name.
		Play.gd.sd.stageUnlock[2] = true;
		Play.gd.sd.stagePlayNum[2] = 3;
		Play.gd.sd.stageClearNum[2] = 2;
		h.command("call Home Home.button_stage");
		h.wait(1);
		Assert.True(Play.shown("Plain") && Play.shown("Forest") && Play.shown("Play 3") && Play.shown("Clear 2"));
		Assert.Single(Host.texts().Values, "NEW");
		Assert.Equal(4, Host.texts().Values.Count(t => t == "???"));
		Assert.False(Play.shown("BlueSpace"));

		// An unlocked icon loads the game and sets the chosen stage.
		h.command("call StageWindow StageCtr.button_icon 2");
		Assert.Equal("game", EngineHost.loadedLevel);
		Assert.Equal(GameCtr.StageType.FOREST, Play.gd.selectStage);
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void aLockedStageOpensForAMedalOnlyNextToAnUnlockedOne()
	{
		string folder = Play.newFolder();
		Host h = Play.home(folder);
		h.command("call Home Home.button_stage");
		h.wait(1);
		// Stage 3 can't open while stage 2 is still locked, so only the notice comes.
		h.command("call StageWindow StageCtr.button_icon 3");
		h.wait(1);
		Assert.True(Play.shown("You can Unlock this stage, If you unlock left stage."));
		h.command("call infoWindow InfoWindow.button_back");

		h.command("call StageWindow StageCtr.button_icon 2");
		h.wait(1);
		// Button 1 is the medal unlock. With no medal nothing changes.
		h.command("call infoWindow InfoWindow.button 1");
		h.wait(1);
		Assert.True(Play.shown("You don't have Medal!"));
		Assert.False(Play.gd.sd.stageUnlock[2]);
		h.command("call infoWindow InfoWindow.button_back");

		h.command("set GameData GameData.sd.medal 1");
		h.command("call StageWindow StageCtr.button_icon 2");
		h.wait(1);
		h.command("call infoWindow InfoWindow.button 1");
		h.wait(1);
		// With one medal, stage 2 opens.
		Assert.True(Play.shown("Unlocked this stage! ") && Play.shown("Forest"));

		h = Play.home(folder);
		// The unlock and the spent medal were saved.
		Assert.True(Play.gd.sd.stageUnlock[2]);
		Assert.Equal(0, Play.gd.sd.medal);
		// Unlocking stage 7 shows its name in the window.
		Play.gd.sd.stageUnlock[7] = true;
		h.command("call Home Home.button_stage");
		h.wait(1);
		Assert.True(Play.shown("BlueSpace"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void syuraShowsOnlyWhenBoughtAutoRunFlipsAndBackReturnsHome()
	{
		Host h = Play.home();
		h.command("call Home Home.button_stage");
		h.wait(1);
		// No syura switch is shown until syura is bought.
		Assert.Null(GameObject.Find("syura"));
		Assert.True(Play.shown("オート走行オフ"));
		h.command("call StageWindow StageCtr.button_auto");
		Assert.True(Play.gd.autoRun && Play.shown("オート走行オン"));
		h.command("call StageWindow StageCtr.button_back");
		h.wait(1);
		Assert.Equal("WAIT", h.get("Home", "Home.scene"));
		Assert.False(Play.shown("Plain"));

		Play.gd.sd.syura = true;
		h.command("call Home Home.button_stage");
		h.wait(1);
		Assert.True(Play.shown("Syura mode OFF"));
		h.command("call StageWindow StageCtr.button_syura");
		// The switch sets syuraOn and shows its new state.
		Assert.True(Play.gd.sd.syuraOn && Play.shown("Syura mode ON"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void aShopLineExchangedForMeatSetsItsEffectSavesAndSellsOut()
	{
		string folder = Play.newFolder();
		Host h = Play.home(folder);
		h.command("set GameData GameData.sd.meat 600");
		h.command("call Home Home.button_shop");
		h.wait(1);
		Assert.True(Play.shown("Combo") && Play.shown("Stock 1") && Play.shown("x500"));
		h.command("call Shop ShopCtr.button_line 1");
		h.wait(1);
		h.command("call infoWindow InfoWindow.button 1");
		h.wait(1);
		Assert.True(Play.shown("SOLD OUT"));
		// 600 - 500 leaves 100, and the line is sold out.
		Assert.Equal(100, Play.gd.sd.meat);
		h.command("call Shop ShopCtr.button_line 1");
		h.wait(1);
		// A sold-out line opens no window.
		Assert.Null(GameObject.Find("infoWindow(Clone)"));

		Play.home(folder);
		// The bought effect and the buy count were saved.
		Assert.True(Play.gd.sd.combo);
		Assert.Equal(1, Play.gd.sd.shopBuyNum[1]);
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void eachLineSetsItsOwnEffectAndWithoutMeatOrMedalNothingChanges()
	{
		Host h = Play.home();
		h.command("call Home Home.button_shop");
		h.wait(1);
		h.command("call Shop ShopCtr.button_line 2");
		h.wait(1);
		h.command("call infoWindow InfoWindow.button 1");
		h.wait(1);
		// Button 1 pays with meat and button 2 with a medal. With neither, the line's effect and
		// count stay unchanged.
		Assert.True(Play.shown("You don't have Meat!"));
		h.command("call infoWindow InfoWindow.button_back");
		h.command("call Shop ShopCtr.button_line 2");
		h.wait(1);
		h.command("call infoWindow InfoWindow.button 2");
		h.wait(1);
		Assert.True(Play.shown("You don't have Medal!"));
		h.command("call infoWindow InfoWindow.button_back");
		Assert.False(Play.gd.sd.comboUltra);
		Assert.Equal(0, Play.gd.sd.shopBuyNum[2]);

		h.command("set GameData GameData.sd.medal 4");
		for (int type = 2; type <= 5; type++) {
			h.command("call Shop ShopCtr.button_line " + type);
			h.wait(1);
			h.command("call infoWindow InfoWindow.button 2");
			h.wait(1);
		}
		SaveData sd = Play.gd.sd;
		Assert.True(sd.comboUltra && sd.syura);
		// Idle meat now reads 2 with a box of 48, against the +1 and 24 on a new save's counter.
		Assert.Equal(2, sd.sleepMeat_num);
		Assert.Equal(48, sd.sleepMeat_box);
		Assert.Equal(0, sd.medal);
		Assert.Equal(0, sd.meat);
		Assert.True(Play.shown("Stock 3") && Play.shown("Stock 5"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void shiroTalksOnEveryFiveSecondsAndOnATap()
	{
		Host h = Play.home();
		h.command("call Home Home.button_shop");
		Assert.True(Play.shown("I am Shiro."));
		// Shiro's next line comes after five seconds, and another on a tap.
		h.wait(5.1f);
		Assert.True(Play.shown("I give you rare item if you have Medal or Meat."));
		h.command("call Shop ShopCtr.button_shiro");
		Assert.True(Play.shown("I give you Medal or Meat if You know password."));
	}

	[Fact]
	public void aPasswordGivesItsRewardOnceAndAWrongOneNothing()
	{
		string folder = Play.newFolder();
		Host h = Play.home(folder);
		h.command("call Home Home.button_shop");
		h.command("set Shop ShopCtr.text_pass.text zabanooaryu");
		h.command("call Shop ShopCtr.button_ok");
		h.wait(1);
		Assert.True(Play.shown("Give you 1 Medal!"));
		// Entering the same password again only says it was exchanged, and the medal count stays
		// 1.
		h.command("call Shop ShopCtr.button_ok");
		h.wait(1);
		Assert.True(Play.shown("The password was exchanged."));
		Assert.Equal(1, Play.gd.sd.medal);
		h.command("set Shop ShopCtr.text_pass.text ズバノアオリュウ");
		h.command("call Shop ShopCtr.button_ok");
		h.wait(1);
		// The Japanese-script entry gets the failure notice while the game is in English.
		Assert.True(Play.shown("That's too bad."));

		// In Japanese mode the Japanese password is accepted, and its reward is 150 meat.
		SaveData.english = false;
		h.command("set Shop ShopCtr.text_pass.text バババズ");
		h.command("call Shop ShopCtr.button_ok");
		h.wait(1);
		Assert.True(Play.shown("肉x150をプレゼント！"));

		Play.home(folder);
		Assert.Equal(150, Play.gd.sd.meat);
		Assert.Equal(1, Play.gd.sd.medal);
		// Both exchanged passwords are saved by their index in passwordShop.
		Assert.True(Play.gd.sd.passwordShop[1] && Play.gd.sd.passwordShop[4]);
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void theTableHoldsTheGamesPasswordsAndEveryRewardKind()
	{
		PasswordShopLib lib = new PasswordShopLib();
		for (int i = 0; i < 5; i++) {
			// check takes the text and the language. Each of the five passwords has a positive
			// entry, the same for its Japanese and English forms.
			Assert.True(lib.check(SaveData.angoJp[i], false) > 0);
			Assert.Equal(lib.check(SaveData.angoJp[i], false), lib.check(SaveData.angoEn[i], true));
		}
		// Column 0 of every row is a number from 1 to 199.
		for (int i = 0; i < lib.data.GetLength(0); i++) Assert.InRange(int.Parse(lib.data[i, 0]), 1, 199);
		// Every letter of "SABCDEFG" appears in column 3 of some row.
		Assert.All("SABCDEFG", r => Assert.Contains(Enumerable.Range(0, lib.data.GetLength(0)), i => lib.data[i, 3] == r.ToString()));
	}
}
