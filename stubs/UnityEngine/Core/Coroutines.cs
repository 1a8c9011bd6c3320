// Stand-in for Unity's engine (UnityEngine): coroutines and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator root;
		internal readonly string methodName;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waitFor;
		float resumeAt;
		int yieldFrame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator root, string methodName)
		{
			this.owner = owner;
			this.root = root;
			this.methodName = methodName;
			stack.Push(root);
		}

		internal void Stop()
		{
			done = true;
			owner.coroutines.Remove(this);
		}

		// Runs the routine until it yields something to wait for, or ends.
		internal void Step()
		{
			while (!done)
			{
				if (stack.Count == 0) { Stop(); return; }
				var e = stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex)
				{
					Debug.LogException(ex);
					Stop();
					return;
				}
				if (done) return;
				if (!more) { stack.Pop(); continue; }
				var y = e.Current;
				if (y is IEnumerator nested)
				{
					stack.Push(nested);
					continue;
				}
				waitFor = y;
				yieldFrame = Time.frameCount;
				if (y is WaitForSeconds w) resumeAt = Time.time + w.seconds;
				return;
			}
		}

		// Called twice a frame: after Update (endOfFrame false) and at the end of the frame.
		internal void Tick(bool endOfFrame)
		{
			if (done) return;
			if (owner.destroyed || owner.go == null || !owner.go.activeInHierarchy) { Stop(); return; }
			bool ready;
			if (waitFor is WaitForEndOfFrame) ready = endOfFrame;
			else if (endOfFrame) ready = false;
			else if (Time.frameCount <= yieldFrame) ready = false;
			else if (waitFor is WaitForSeconds) ready = Time.time >= resumeAt;
			else if (waitFor is Coroutine other) ready = other.done;
			else if (waitFor is AsyncOperation op) ready = op.isDone;
			else ready = true;
			if (ready) Step();
		}
	}
}
