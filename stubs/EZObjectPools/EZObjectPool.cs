// Stand-in for EZ Object Pools (EZObjectPools): a pool of clones of a template object.
using System.Collections.Generic;
using UnityEngine;

namespace EZObjectPools
{
	/// <summary>
	/// Holds inactive clones of its template as its children. TryGetNextObject hands out an
	/// inactive clone, placed and activated; when none is free it makes a new one while the pool
	/// is under its size or may grow. Pools made in code sit under one root object, "EZObjectPools".
	/// </summary>
	public class EZObjectPool : MonoBehaviour
	{
		static GameObject poolsRoot;

		public GameObject Template;
		public int PoolSize;
		public bool AutoResize;
		public bool Shared;
		readonly List<GameObject> objects = new List<GameObject>();

		public static EZObjectPool CreateObjectPool(GameObject template, string name, int size, bool autoResize, bool instantiateImmediate, bool shared)
		{
			if (shared)
			{
				foreach (EZObjectPool existing in FindObjectsOfType<EZObjectPool>())
				{
					if (existing.Shared && existing.name == name)
						return existing;
				}
			}
			if (poolsRoot == null)
				poolsRoot = new GameObject("EZObjectPools");
			GameObject holder = new GameObject(name);
			holder.transform.SetParent(poolsRoot.transform, false);
			EZObjectPool pool = holder.AddComponent<EZObjectPool>();
			pool.Template = template;
			pool.PoolSize = size;
			pool.AutoResize = autoResize;
			pool.Shared = shared;
			if (instantiateImmediate)
			{
				while (pool.objects.Count < size)
					pool.AddObject();
			}
			return pool;
		}

		GameObject AddObject()
		{
			GameObject clone = Instantiate(Template, transform);
			clone.name = Template.name;
			clone.SetActive(false);
			objects.Add(clone);
			return clone;
		}

		public bool TryGetNextObject(Vector3 position, Quaternion rotation, out GameObject obj)
		{
			objects.RemoveAll(o => o == null);
			obj = objects.Find(o => !o.activeSelf);
			if (obj == null)
			{
				if (Template == null || (objects.Count >= PoolSize && !AutoResize))
					return false;
				obj = AddObject();
			}
			obj.transform.position = position;
			obj.transform.rotation = rotation;
			obj.SetActive(true);
			return true;
		}
	}
}
