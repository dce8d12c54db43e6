// Stand-in for the game engine's Time: each frame is a fixed step of game time (a thirtieth of a
// second, scaled by timeScale); realtimeSinceStartup is the wall clock.
using System.Diagnostics;

namespace UnityEngine
{
	public static class Time
	{
		private const float FRAME = 1f / 30f;
		private static readonly Stopwatch s_clock = Stopwatch.StartNew();

		public static float timeScale { get; set; } = 1f;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float timeSinceLevelLoad { get { return time - LevelLoadTime; } }
		public static int frameCount { get; private set; }
		public static float realtimeSinceStartup { get { return (float)s_clock.Elapsed.TotalSeconds; } }
		internal static float LevelLoadTime;

		internal static void Advance()
		{
			frameCount++;
			unscaledDeltaTime = FRAME;
			deltaTime = FRAME * timeScale;
			unscaledTime += unscaledDeltaTime;
			time += deltaTime;
		}
	}
}
