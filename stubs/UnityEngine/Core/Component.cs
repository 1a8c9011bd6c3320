// Stand-in for Unity's engine (UnityEngine): Component, Behaviour and MonoBehaviour (coroutines, Invoke).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		[NonSerialized] internal GameObject go;
		[NonSerialized] internal bool filled;

		// A child that the component makes and removes itself, which a placeholder must not make.
		internal virtual bool MakesChild(string name) { return false; }

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go?.tr; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return go.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }

		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }
	}

	public class Behaviour : Component
	{
		[SerializeField] bool m_Enabled = true;
		[NonSerialized] internal bool awoken, enableCalled, started;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if (go != null && go.activeInHierarchy && awoken) Lifecycle.EnabledChanged(this, value);
			}
		}

		public bool isActiveAndEnabled { get { return m_Enabled && go != null && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		[NonSerialized] internal readonly List<Invocation> invocations = new List<Invocation>();

		// Coroutines --------------------------------------------------------------------------

		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }

		internal Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (go == null || !go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var co = new Coroutine(this, routine, methodName);
			coroutines.Add(co);
			co.Step();
			return co;
		}

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = FindMethod(GetType(), methodName);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			var args = m.GetParameters().Length == 0 ? null : new[] { value };
			return StartCoroutine((IEnumerator)m.Invoke(this, args), methodName);
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null) routine.Stop();
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (var co in coroutines.ToArray())
				if (co.root == routine) co.Stop();
		}

		public void StopCoroutine(string methodName)
		{
			foreach (var co in coroutines.ToArray())
				if (co.methodName == methodName) co.Stop();
		}

		public void StopAllCoroutines()
		{
			foreach (var co in coroutines.ToArray()) co.Stop();
		}

		// Invoke ------------------------------------------------------------------------------

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			// The rate is not checked. Invoke stores its one-shot call as a rate of -1, while
			// Unity's own InvokeRepeating rejects a rate of zero or less.
			invocations.Add(new Invocation { methodName = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke() { invocations.Clear(); }
		public void CancelInvoke(string methodName) { invocations.RemoveAll(i => i.methodName == methodName); }

		internal static MethodInfo FindMethod(Type type, string name)
		{
			for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) return m;
			}
			return null;
		}
	}

	internal class Invocation
	{
		public string methodName;
		public float due;
		public float rate;
	}
}
