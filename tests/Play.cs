using System;
using System.IO;
using UnityEngine;
using UnityPlayer;
using Xunit;

// The game's statics and the engine's world are one per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the player as a user would: on a save folder of its own, Home first.
static class Play
{
	/// <summary>
	/// A new empty folder is a first start: help, and the name entry when online.
	/// </summary>
	public static string newFolder() { return Directory.CreateTempSubdirectory("save").FullName; }

	public static Host start(string folder = null, string scene = "Home", bool netoff = true)
	{
		// These statics outlive a scene and a Host, so each start sets them again.
		GameData.NETOFF = netoff;
		Home.InfoWindow.active = false;
		Home.Home.story_select = -1;
		PlayerPrefs.folder = folder ?? newFolder();
		Host h = new Host { output = TextWriter.Null };
		h.start(scene);
		return h;
	}

	// Home past the first start's help, waiting for taps.
	public static Host home(string folder = null)
	{
		Host h = start(folder);
		h.wait(1);
		if (GameObject.Find("Help") != null) h.command("call Help HelpCtr.button_end");
		h.wait(1);
		Assert.Equal("WAIT", h.get("Home", "Home.scene"));
		return h;
	}

	// Frames until the condition holds.
	public static void until(Host h, Func<bool> c)
	{
		// The 20000-frame cap turns a condition that never holds into a failed assert instead of a
		// hang.
		for (int i = 0; i < 20000 && !c(); i++) h.frames(1);
		Assert.True(c());
	}

	public static string scene(Host h) { return h.get("GameCtr", "GameCtr.scene"); }

	public static bool shown(string text) { return Host.texts().ContainsValue(text); }

	/// <summary>
	/// Looked up on every use, never kept across starts.
	/// </summary>
	public static GameData gd { get { return GameObject.Find("GameData").GetComponent<GameData>(); } }
}
