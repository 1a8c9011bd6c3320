// Stand-in for Unity's engine (UnityEngine.Events): UnityAction delegates and UnityEvents that call their listeners in order.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public enum UnityEventCallState { Off }

	// Serializable so that a null event field of a placeholder component gets a blank event, as Unity's
	// deserializer gives one; the listeners added at run time are not serialized.
	[Serializable]
	public abstract class UnityEventBase
	{
		[NonSerialized] readonly List<Delegate> listeners = new List<Delegate>();

		protected void Add(Delegate call) { if (call != null) listeners.Add(call); }
		protected void Remove(Delegate call) { listeners.RemoveAll(d => d.Equals(call)); }
		protected Delegate[] Calls() { return listeners.ToArray(); }

		public void RemoveAllListeners() { listeners.Clear(); }

		// Persistent listeners are those wired in Unity's editor; there are none here, so there is nothing to switch.
		public void SetPersistentListenerState(int index, UnityEventCallState state) { }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { Add(call); }
		public void RemoveListener(UnityAction call) { Remove(call); }
		public void Invoke() { foreach (UnityAction call in Calls()) call(); }
	}

	[Serializable]
	public abstract class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { Add(call); }
		public void RemoveListener(UnityAction<T0> call) { Remove(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in Calls()) call(arg0); }
	}
}
