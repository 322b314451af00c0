using System;
using Game;
using UnityEngine;
using UnityPlayer;
using Xunit;
using static Play;

// The cave: a box left to open gives score, the merchant sells, and striking him down costs score.
public class CaveTests
{
	// The cave on a known map (seed 1): a box at 11, a merchant at 15.
	static Host cave()
	{
		// The seed goes in after home and right before the load, because the load draws the map
		// from it.
		Host h = Play.home();
		Play.gd.selectStage = GameCtr.StageType.CAVE;
		UnityEngine.Random.InitState(1);
		h.command("load game");
		return h;
	}

	/// <summary>
	/// The component sits on an object of the same name, hence the "GameCtr." prefix on every path.
	/// </summary>
	static string get(Host h, string path) { return h.get("GameCtr", "GameCtr." + path); }

	// Beats the enemies on the way at their (hidden) weak point and lets boxes open, up to the character at pos.
	static void walkTo(Host h, int pos)
	{
		while (true) {
			until(h, () => get(h, "scene") == "BUTTONWAIT");
			// Stops while the player is one step short, so walkTo(h, 11) returns with player.pos
			// at 10 and the box at 11 as the target.
			if (get(h, "player.pos") == (pos - 1).ToString()) return;
			// A target that is not an enemy is left alone until the scene moves on, which lets a
			// box open by itself.
			if (get(h, "targetType") != "ENEMY") {
				until(h, () => get(h, "scene") != "BUTTONWAIT");
				continue;
			}
			// The button index is the integer value of the target's Weak member, whose name is
			// what get returns.
			h.command("call ActionButton ActionButton.buttons " + (int)Enum.Parse<GameCtr.Weak>(get(h, "targetChara.weak")));
		}
	}

	static string log(Host h) { return h.get("TextWindow", "TextWindow.text.text"); }

	[Fact]
	public void aBoxLeftToOpenGivesScoreAndTheMerchantSellsASword()
	{
		Host h = cave();
		walkTo(h, 11);
		Assert.Equal("BOX", get(h, "targetType"));
		// The name is read now so the box can still be looked up by name after it is gone.
		string box = get(h, "targetChara.gameObject.name");
		// the box keeps swinging from side to side, also past its turn below zero degrees
		h.wait(1);
		string turn = get(h, "targetChara.anim.transform.eulerAngles.y");
		h.wait(0.25f);
		Assert.NotEqual(turn, get(h, "targetChara.anim.transform.eulerAngles.y"));
		// Read before the log line appears, so the difference is exactly the 2000 the box gives.
		int score = int.Parse(get(h, "score"));
		until(h, () => log(h).Contains("Get 2000 score!!"));
		Assert.Equal(score + 2000, int.Parse(get(h, "score")));
		h.wait(1);
		Assert.Null(GameObject.Find(box));

		walkTo(h, 15);
		Assert.True(Play.shown("Red grass") && Play.shown("Wooden sword") && Play.shown("+1"));
		h.command("call ActionButton ActionButton.buttons 1");
		until(h, () => log(h).Contains("Bought Wooden sword!\nUp power 1!"));
		Assert.Equal("1", get(h, "player.equipPower"));
		Assert.Empty(EngineHost.exceptions);
	}

	[Fact]
	public void strikingTheMerchantWithMagicCosts2000ScoreAndBlowsHimAway()
	{
		Host h = cave();
		walkTo(h, 15);
		Assert.Equal("EVENT", get(h, "targetType"));
		string merchant = get(h, "targetChara.gameObject.name");
		int score = int.Parse(get(h, "score"));
		// The box at 11, passed on the way, gives the score here; with more than 2000, the drop
		// below is a full 2000 and stays above zero.
		Assert.True(score > 2000);
		h.command("call ActionButton ActionButton.buttons 2");
		until(h, () => log(h).Contains("You killed except monster!!\nMinus 2000 score!"));
		Assert.Equal(score - 2000, int.Parse(get(h, "score")));
		h.wait(1.1F);
		Assert.Null(GameObject.Find(merchant));
		Assert.Empty(EngineHost.exceptions);
	}
}
