// Part of the stand-in of the Unity engine: input, fed by the host (keys, mouse buttons, the pointer).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27,
		Alpha1 = 49, Alpha2 = 50, Alpha3 = 51,
		Keypad1 = 257, Keypad2 = 258, Keypad3 = 259
	}

	public static class Input
	{
		static HashSet<KeyCode> down = new HashSet<KeyCode>();
		static bool[] mouseDown = new bool[3], mouseUp = new bool[3];

		public static Vector3 mousePosition { get; set; }
		// The object under the host's pointer: what Physics.Raycast hits.
		public static GameObject pointerTarget;

		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
		public static bool GetKey(KeyCode k) { return down.Contains(k); }
		public static bool GetMouseButtonDown(int b) { return mouseDown[b]; }
		public static bool GetMouseButtonUp(int b) { return mouseUp[b]; }

		// The host's side: a key pressed for the next frame; the mouse button going down or up in the next frame.
		public static void pressKey(KeyCode k) { down.Add(k); }
		public static void mouseButtonDown(int b) { mouseDown[b] = true; }
		public static void mouseButtonUp(int b) { mouseUp[b] = true; }

		internal static void endFrame()
		{
			down.Clear();
			mouseDown = new bool[3];
			mouseUp = new bool[3];
		}
		internal static void reset()
		{
			endFrame();
			pointerTarget = null;
			mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		}
	}
}
