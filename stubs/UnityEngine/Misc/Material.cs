// Stand-in for Unity's engine (UnityEngine): Material keeps the values set on it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public void SetFloat(string name, float value) { values[name] = value; }
		public void SetColor(string name, Color value) { values[name] = value; }

		// A colour never set is the shaders' usual default, white.
		public Color GetColor(string name) { return values.TryGetValue(name, out var v) && v is Color c ? c : Color.white; }
	}
}
