// Part of the stand-in of the Unity engine: time. Each frame is one step of 1 / Application.targetFrameRate
// (1/60 when it is -1), so runs are repeatable.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }

		internal static void reset() { time = 0; deltaTime = 1f / 60f; }
		internal static void beginFrame()
		{
			int fps = Application.targetFrameRate;
			deltaTime = 1f / (fps > 0 ? fps : 60);
		}
		internal static void endFrame() { time += deltaTime; }
	}
}
