// Part of the stand-in of the Unity engine: the application (platform, language, frame rate, scene loading).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum SystemLanguage { English = 10, Japanese = 22 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		// The host and tests may set these.
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate = -1;
		// URLs that OpenURL was asked to open (printed, not opened).
		public static List<string> openedURLs = new List<string>();

		public static void LoadLevel(string name) { EngineHost.pendingLevel = name; }
		/// <summary>
		/// Only raises a flag that the host loop checks; Unity's Quit closes the player.
		/// </summary>
		public static void Quit() { EngineHost.quitRequested = true; }
		public static void OpenURL(string url)
		{
			openedURLs.Add(url);
			Console.WriteLine("OpenURL " + url);
		}
		internal static void reset() { targetFrameRate = -1; openedURLs.Clear(); }
	}
}
