// Part of the stand-in of the Unity engine: input, fed by the host (keys, mouse buttons, the pointer).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52,
		Keypad0 = 256, Keypad1 = 257, Keypad2 = 258, Keypad3 = 259,
		Mouse0 = 323
	}

	public static class Input
	{
		static HashSet<KeyCode> down = new HashSet<KeyCode>();
		static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static bool[] mouseDown = new bool[3], mouseUp = new bool[3], mouseHeld = new bool[3];

		public static Vector3 mousePosition { get; set; }
		// The object under the host's pointer: what Physics.Raycast hits.
		public static GameObject pointerTarget;

		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
		public static bool GetKey(KeyCode k) { return held.Contains(k); }
		public static bool GetMouseButtonDown(int b) { return mouseDown[b]; }
		public static bool GetMouseButtonUp(int b) { return mouseUp[b]; }
		public static bool GetMouseButton(int b) { return mouseHeld[b]; }

		// The host's side: a key pressed for the next frame; the mouse button going down or up in the next frame.
		public static void pressKey(KeyCode k) { down.Add(k); held.Add(k); }
		public static void mouseButtonDown(int b) { mouseDown[b] = true; mouseHeld[b] = true; }
		public static void mouseButtonUp(int b) { mouseUp[b] = true; mouseHeld[b] = false; }

		internal static void endFrame()
		{
			foreach (KeyCode k in down) held.Remove(k);
			down.Clear();
			mouseDown = new bool[3];
			mouseUp = new bool[3];
		}
		internal static void reset()
		{
			endFrame();
			held.Clear();
			mouseHeld = new bool[3];
			pointerTarget = null;
			mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		}
	}
}
