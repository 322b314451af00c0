/*
 * Drives the player's Home screen through a Host, checking what the player sees. Host.command sets
 * or calls members by object and path. wait and frames advance game time, and Play.shown looks for
 * a text on screen. A restart with Play.start on the same save folder checks what was written to
 * disk. Process-wide statics such as Application.platform are changed only inside try/finally,
 * since every test shares one process. Most tests end by asserting that EngineHost.exceptions is
 * empty, so any exception the game logged during the run fails the test.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;

public class HomeTests
{
	/// <summary>
	/// Sets the answer the in-process medal shop gives to a purchase. The medal test sets 6 before
	/// buying and puts -1 back in its finally block, so later tests don't see that answer.
	/// </summary>
	[DllImport("__Internal")]
	static extern void medalShopSetAnswer(int n);

	/// <summary>
	/// Moves the stored sleep-meat time to hoursAgo before now, then saves it so the next
	/// Play.start on the same folder reads it. The round-trip "s" pattern with the invariant
	/// culture keeps the text the same on any machine.
	/// </summary>
	static void setLastTime(Host h, double hoursAgo)
	{
		h.command("set GameData GameData.sd.sleepMeatLastTime " + DateTime.Now.AddHours(-hoursAgo).ToString("s", CultureInfo.InvariantCulture));
		h.command("call GameData GameData.save");
	}

	[Fact]
	public void infoWindowShowsItsButtonsAndClosesOnBack()
	{
		Host h = Play.home();
		h.command("call MeatIcon Home.MeatIcon.button");
		h.wait(0.5f);
		Assert.True(Home.InfoWindow.isOpen());
		Assert.True(Play.shown("You can exchange a Medal for 500 meat."));
		Assert.True(Play.shown("Exchange"));
		// This window has a single Exchange button, so the second slot stays inactive.
		Assert.False(Host.find("infoWindow").transform.Find("buttons").Find("button2").gameObject.activeSelf);
		// While the window is open a tap on the character is ignored, and Home stays in "WAIT".
		h.command("tap chara1");
		Assert.Equal("WAIT", h.get("Home", "Home.Home.scene"));
		h.command("call infoWindow Home.InfoWindow.button_back");
		// Back first enables the frame's GOEffectSmallLost component. The window object only goes
		// away after the wait below.
		Assert.True(Host.find("infoWindow").transform.Find("frame").GetComponent<GOEffectSmallLost>().enabled);
		h.wait(0.5f);
		Assert.False(Home.InfoWindow.isOpen());
		// Host.find throws ArgumentException for a name no object has. The tests use this as the
		// check that a window is gone.
		Assert.Throws<ArgumentException>(() => Host.find("infoWindow"));
		// With the window closed, the same tap now moves Home to "CWINWAIT".
		h.command("tap chara1");
		Assert.Equal("CWINWAIT", h.get("Home", "Home.Home.scene"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void idleMeatAddsWholeHoursUpToTheBox()
	{
		string folder = Play.newFolder();
		Host h = Play.home(folder);
		// The first start has already stored a time, so the year is not 1900.
		Assert.NotEqual(1900, Play.gd.sd.sleepMeatLastTime.Year);
		setLastTime(h, 3.5);

		h = Play.start(folder);
		h.wait(0.5f);
		// Only whole hours count, one meat each: 3.5 hours gives 3.
		Assert.Equal(3, Play.gd.sd.meat);
		Assert.True(Play.shown("Get 3 Meat by sleep time!(Elapsed 3 hour)"));
		// The stored time moves forward by just the 3 counted hours, so the half hour left over is
		// kept. It now reads about 30 minutes ago, and 29 to 31 allows for run time.
		Assert.InRange((DateTime.Now - Play.gd.sd.sleepMeatLastTime).TotalMinutes, 29, 31);
		h.command("call infoWindow Home.InfoWindow.button_back");
		setLastTime(h, 100);

		h = Play.start(folder);
		h.wait(0.5f);
		// 100 hours would be 100 meat, but the box holds 24, so meat goes from 3 to 27.
		Assert.Equal(3 + 24, Play.gd.sd.meat);
		setLastTime(h, 0.5);

		h = Play.start(folder);
		h.wait(0.5f);
		// Half an hour is no whole hour, so meat stays at 27 and no notice window opens.
		Assert.Equal(27, Play.gd.sd.meat);
		Assert.Throws<ArgumentException>(() => Host.find("infoWindow"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void unlockNoticesShowOnceEachThenHomeGoesOn()
	{
		Host h = Play.home();
		// Three pending unlocks are set at once. Reloading Home shows one notice each, in the
		// order stage, story, password, and each back opens the next.
		h.command("set GameData GameData.unlockStage_now AORYU");
		h.command("set GameData GameData.unlockStory_now 3");
		h.command("set GameData GameData.unlockAngo_now 1");
		h.command("load Home");
		foreach (string notice in new string[] { "Unlocked secret stage!", "Added new story!", "Get Password [zubamao]" }) {
			h.wait(0.5f);
			Assert.True(Play.shown(notice), notice);
			h.command("call infoWindow Home.InfoWindow.button_back");
		}
		h.wait(0.5f);
		Assert.Equal("WAIT", h.get("Home", "Home.Home.scene"));
		// Once shown, the pending stage unlock is reset to "NONE", so the notice isn't repeated.
		Assert.Equal("NONE", h.get("GameData", "GameData.unlockStage_now"));

		h.command("call Home Home.Home.button_config");
		// Switches the game to Japanese through Config before the second round of notices.
		h.command("call Config Config.click_jap");
		h.command("call Config Config.backButton");
		// This round sets a stage unlock and password index 0, with no story. The stage notice's
		// back leads straight to the password notice, whose text follows the index.
		h.command("set GameData GameData.unlockStage_now PLAIN");
		h.command("set GameData GameData.unlockAngo_now 0");
		h.command("load Home");
		h.wait(0.5f);
		Assert.True(Play.shown("新しいステージが解放されました！"));
		h.command("call infoWindow Home.InfoWindow.button_back");
		h.wait(0.5f);
		Assert.True(Play.shown("暗号「バババズ」入手！"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void helpOpensOnTheFirstStartOnlyAndAgainFromConfig()
	{
		string folder = Play.newFolder();
		Host h = Play.start(folder);
		h.wait(1);
		// A new save opens the help by itself, at page 1/3.
		Assert.True(Play.shown("1/3"));
		h.command("call Help HelpCtr.button_back");
		// Back on the first page stays on page 1.
		Assert.True(Play.shown("1/3"));
		// Three nexts from page 1 stop at 3/3: the last page doesn't wrap.
		for (int i = 0; i < 3; i++) h.command("call Help HelpCtr.button_next");
		Assert.True(Play.shown("3/3"));
		Assert.True(Play.shown("Aim for the top of the ranking."));
		h.command("call Help HelpCtr.button_back");
		Assert.True(Play.shown("Power up your characters with meat."));
		h.command("call Help HelpCtr.button_end");
		h.wait(0.5f);
		// End sets firstHelp in the save, which is why the second start below opens no help.
		Assert.True(Play.gd.sd.firstHelp);

		h = Play.start(folder);
		h.wait(1);
		Assert.Throws<ArgumentException>(() => Host.find("Help"));
		h.command("call Home Home.Home.button_config");
		// From Config the help opens again at page 1, whatever firstHelp holds.
		h.command("call Config Config.button_help");
		h.wait(0.5f);
		Assert.True(Play.shown("1/3"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void meatCounterExchangesAMedalAndCountsUp()
	{
		Host h = Play.home();
		// The Home meat counter shows the idle rate and box of a new save, +1 with 24, the limits
		// the idle-meat test finds.
		Assert.True(Play.shown("+1(24)"));
		h.command("call MeatIcon Home.MeatIcon.button");
		h.wait(0.5f);
		// Button 1 is Exchange. With no medal it only gives a notice, and nothing is taken.
		h.command("call infoWindow Home.InfoWindow.button 1");
		h.wait(0.5f);
		Assert.True(Play.shown("You don't have medal!"));
		h.command("call infoWindow Home.InfoWindow.button_back");

		h.command("set GameData GameData.sd.medal 2");
		h.command("call MeatIcon Home.MeatIcon.button");
		h.wait(0.5f);
		h.command("call infoWindow Home.InfoWindow.button 1");
		h.wait(0.5f);
		Assert.True(Play.shown("Get 500 Meat!"));
		// One medal of the two is spent for 500 meat.
		Assert.Equal(500, Play.gd.sd.meat);
		Assert.Equal(1, Play.gd.sd.medal);
		// The counter doesn't jump to the new amount: it counts up and reads x500 after three
		// seconds.
		Assert.False(Play.shown("x500"));
		h.wait(3);
		Assert.Equal("x500", h.get("MeatIcon", "Home.MeatIcon.text.text"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void medalCounterUsesTheIPhoneShopOrSaysWhyNot()
	{
		string folder = Play.newFolder();
		Host h = Play.home(folder);
		h.command("call MedalIcon Home.MedalIcon.button");
		h.wait(0.5f);
		// On the test platform the medal counter opens no shop, only this notice.
		Assert.True(Play.shown("You can not use Medal shop, if you use iPhone."));
		h.command("call infoWindow Home.InfoWindow.button_back");
		// platform, internetReachability and the shop answer are process-wide. The finally block
		// puts them back even when an assert fails.
		try {
			Application.platform = RuntimePlatform.IPhonePlayer;
			// On iPhone with no network the shop is refused with the no-internet notice.
			Application.internetReachability = NetworkReachability.NotReachable;
			h.command("call MedalIcon Home.MedalIcon.button");
			h.wait(0.5f);
			Assert.True(Play.shown("You can not use this because no internet!"));
			h.command("call infoWindow Home.InfoWindow.button_back");

			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			h.command("call MedalIcon Home.MedalIcon.button");
			// With network the button puts the icon into its wait state. No answer has come, so
			// the medal count is still 0.
			Assert.True(Home.MedalIcon.isWait());
			Assert.False(Host.find("MedalIcon").transform.Find("tapban").gameObject.activeSelf);
			Assert.Equal(0, Play.gd.sd.medal);

			// Once the shop answers 6, the next tap goes on waiting, and after two seconds the
			// counter shows x6.
			medalShopSetAnswer(6);
			h.command("call MedalIcon Home.MedalIcon.button");
			Assert.True(Home.MedalIcon.isWait());
			h.wait(2);
			Assert.True(Play.shown("x6"));
		} finally {
			medalShopSetAnswer(-1);
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
		Play.start(folder);
		// The bought medals were saved: a restart on the same folder reads 6.
		Assert.Equal(6, Play.gd.sd.medal);
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void configSwitchesLanguageVolumesLiteModeAndSavesOnBack()
	{
		string folder = Play.newFolder();
		Host h = Play.home(folder);
		// Only the second password is known, so the list shows it in its slot and ????? for the
		// other four.
		Play.gd.sd.ango[1] = true;
		h.command("call Home Home.Home.button_config");
		Assert.True(Play.shown("?????    zubamao    ?????    ?????    ?????    "));
		// Japanese switches the button text and the password list at once. The chosen language's
		// button turns blue and the other grey.
		h.command("call Config Config.click_jap");
		Assert.True(Play.shown("もどる"));
		Assert.True(Play.shown("?????    ズバマオ    ?????    ?????    ?????    "));
		Assert.Equal(new Color(64f / 255f, 136f / 255f, 1f), Host.find("japanese").GetComponent<Image>().color);
		Assert.Equal(new Color(167f / 255f, 167f / 255f, 167f / 255f), Host.find("english").GetComponent<Image>().color);
		h.wait(1);
		// The Home text behind the window is in Japanese a second later.
		Assert.True(Play.shown("ステージ"));

		h.command("set Config Config.slider_bgm.value 0.25");
		// The slider value takes effect only through changeBgm or changeSe, which copy it to the
		// MySound sources.
		h.command("call Config Config.changeBgm");
		h.command("set Config Config.slider_se.value 0.5");
		h.command("call Config Config.changeSe");
		Assert.Equal("0.25", h.get("GameData", "MySound.source_bgm.volume"));
		Assert.Equal("0.5", h.get("GameData", "MySound.source_se.volume"));

		// Lite mode toggles between 30 and 60 frames a second, seen here as Time.deltaTime. The
		// third click leaves it on, which the restart checks as targetFrameRate 30.
		h.command("call Config Config.click_lite");
		Assert.Equal(1f / 30f, Time.deltaTime);
		h.command("call Config Config.click_lite");
		Assert.Equal(1f / 60f, Time.deltaTime);
		h.command("call Config Config.click_lite");

		h.command("call Config Config.button_qualaria");
		// The button opens a URL, recorded in Application.openedURLs instead of a browser.
		Assert.Contains("http://games.example/index.html", Application.openedURLs);

		// Back closes Config and saves. The restart below reads the volumes and lite mode back.
		h.command("call Config Config.backButton");
		h.wait(0.5f);
		Assert.Throws<ArgumentException>(() => Host.find("Config"));
		Assert.Equal("WAIT", h.get("Home", "Home.Home.scene"));

		h = Play.start(folder);
		Assert.Equal(0.25f, Play.gd.sd.volumeBgm);
		Assert.Equal(0.5f, Play.gd.sd.volumeSe);
		Assert.Equal(30, Application.targetFrameRate);
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void gameDataCallsForPasswordShopWindowAndSaveText()
	{
		Host h = Play.home();
		// Three password codes reach GameData directly, and together give 1 medal and 15 gp.
		h.command("call GameData GameData.passwordShop 1000");
		h.command("call GameData GameData.passwordShop 1001");
		h.command("call GameData GameData.passwordShop 1002");
		Assert.Equal(1, Play.gd.sd.medal);
		Assert.Equal(15, Play.gd.sd.gp);
		// getSaveDataStr is the LitJson text of the save data.
		Assert.Equal(LitJson.JsonMapper.ToJson(Play.gd.sd), Play.gd.getSaveDataStr());

		GameObject home = Host.find("Home");
		// passwordShopEnd destroys the Home object it is given and loads Home again. The old
		// reference then compares false as a destroyed object, while find returns the new one.
		Play.gd.passwordShopEnd(home);
		h.wait(0.5f);
		Assert.False(home);
		Assert.NotNull(Host.find("Home"));

		bool ok = false;
		// makeWindowOK takes the Japanese and English texts and an OK callback. The window appears
		// a frame later under BannerCanvas, showing the English pair, and OK runs the callback and
		// closes it.
		Play.gd.makeWindowOK("タイトル", "本文", "Title", "Text", () => ok = true);
		h.frames(1);
		Assert.Equal("BannerCanvas", Host.find("MyWindow").transform.parent.name);
		Assert.True(Play.shown("Title") && Play.shown("Text"));
		h.command("call MyWindow MyWindowCtr.button_ok");
		Assert.True(ok);
		Assert.Throws<ArgumentException>(() => Host.find("MyWindow"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void backgroundFollowsTheUnlockedStagesAndGameMainRuns()
	{
		string folder = Play.newFolder();
		Host h = Play.home(folder);
		// A new save, with only the first stage unlocked, shows texs0.
		Assert.Equal("texs0", h.get("Back", "Home.BackCtr.renderer.material.mainTexture.name"));
		// Stage 3 is unlocked alone, without stage 2, and after a restart the background reads
		// texs2.
		Play.gd.sd.stageUnlock[3] = true;
		h.command("call GameData GameData.save");

		h = Play.start(folder);
		// Two frames let the background's setup run before its texture is read.
		h.frames(2);
		Assert.Equal("texs2", h.get("Back", "Home.BackCtr.renderer.material.mainTexture.name"));
		Assert.Equal("True", h.get("Back", "Home.BackCtr.renderer.enabled"));
		Assert.NotNull(Host.find("Home").GetComponent<MyDraw>());
		Assert.Empty(EngineHost.exceptions);
	}
}
