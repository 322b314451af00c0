using System.IO;
using UnityEngine;
using UnityPlayer;
using Xunit;

// The game's statics and the engine's world are one per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the player as a user would: on a save folder of its own, Home first.
static class Play
{
	public static string newFolder() { return Directory.CreateTempSubdirectory("save").FullName; }

	public static Host start(string folder = null, string scene = "Home")
	{
		GameData.NETOFF = true;
		Home.InfoWindow.active = false;
		Home.Home.story_select = -1;
		PlayerPrefs.folder = folder ?? newFolder();
		Host h = new Host { output = TextWriter.Null };
		h.start(scene);
		return h;
	}

	public static GameData gd { get { return GameObject.Find("GameData").GetComponent<GameData>(); } }
}
