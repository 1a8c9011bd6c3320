using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Base of a component that exists once. Instance takes the one already in the scene, or makes an
/// object for it, keeps it across scene loads and then calls the subclass's OnSingletonCreated
/// once. Instance is assigned first, so OnSingletonCreated may use it.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				T found = FindObjectOfType<T>();
				if (found == null)
					found = new GameObject(typeof(T).Name).AddComponent<T>();
				DontDestroyOnLoad(found.gameObject);
				instance = found;

				// OnSingletonCreated is private in the subclass, so it is found by name.
				MethodInfo created = typeof(T).GetMethod("OnSingletonCreated", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (created != null)
					((Action)Delegate.CreateDelegate(typeof(Action), found, created))();
			}
			return instance;
		}
	}
}
