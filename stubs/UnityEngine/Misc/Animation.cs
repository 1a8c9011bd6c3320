// Stand-in for Unity's engine (UnityEngine): Animator and Animation; a played animation is at its end when asked.
namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal string name;

		// Past the end of the clip: it has played through.
		public float normalizedTime { get { return name == null ? 0f : 1.01f; } }
		public bool IsName(string name) { return this.name == name; }
	}

	public class Animator : Behaviour
	{
		string played;
		int playedFrame = -1;

		// Play takes effect at the animator's next update, as in Unity: during the next frame the state
		// has played through (normalizedTime past 1); after that frame the animator has left it.
		public void Play(string stateName)
		{
			played = stateName;
			playedFrame = Time.frameCount;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { name = Time.frameCount == playedFrame + 1 ? played : null };
		}

		public bool IsInTransition(int layerIndex) { return false; }
	}

	public class Animation : Behaviour
	{
		public bool Play(string animation) { return true; }
		public bool IsPlaying(string name) { return false; }
		public void Stop() { }
	}
}
