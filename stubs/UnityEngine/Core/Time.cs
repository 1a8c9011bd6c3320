// Stand-in for Unity's engine (UnityEngine): simulated time; every frame is 1/60 s (times timeScale).
namespace UnityEngine
{
	public static class Time
	{
		const float Step = 1f / 60f;
		static float scale = 1f;

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale
		{
			get { return scale; }
			set { scale = value < 0f ? 0f : value; }
		}

		internal static void Advance()
		{
			frameCount++;
			unscaledDeltaTime = Step;
			deltaTime = Step * scale;
			time += deltaTime;
		}
	}
}
