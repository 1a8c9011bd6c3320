// Stand-in for Unity's engine (UnityEngine): ParticleSystem; it keeps its settings and plays until stopped.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		bool playing;

		public float startRotation { get; set; }
		public int maxParticles { get; set; } = 1000;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}
}
