// Stand-in for SimpleJSON (SimpleJSON): JSON nodes over Newtonsoft.Json's JToken, which does the parsing.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string json)
		{
			using (JsonTextReader reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
				return JSONNode.Wrap(JToken.Load(reader));
		}
	}

	/// <summary>
	/// A JSON value. A key or index that is not there gives a node with no value: its Value is
	/// empty, it converts to a null string (as a JSON null does) and its AsArray is null.
	/// </summary>
	public class JSONNode
	{
		internal readonly JToken token;

		internal JSONNode(JToken token) { this.token = token; }

		internal static JSONNode Wrap(JToken token)
		{
			if (token is JArray)
				return new JSONArray((JArray)token);
			if (token is JObject)
				return new JSONObject((JObject)token);
			return new JSONNode(token);
		}

		public JSONNode this[string key]
		{
			get
			{
				JObject obj = token as JObject;
				JToken value;
				return Wrap(obj != null && obj.TryGetValue(key, out value) ? value : null);
			}
			// A key can be assigned only on an object node; any other node throws
			// InvalidCastException here. The assigned node is deep-copied in, so later changes to
			// it do not show in this node, whereas SimpleJSON stores the node itself.
			set { ((JObject)token)[key] = value == null || value.token == null ? JValue.CreateNull() : value.token.DeepClone(); }
		}

		public JSONNode this[int index]
		{
			get
			{
				JArray array = token as JArray;
				return Wrap(array != null && index >= 0 && index < array.Count ? array[index] : null);
			}
		}

		public int Count { get { return token is JContainer ? ((JContainer)token).Count : 0; } }

		public string Value
		{
			get
			{
				JValue value = token as JValue;
				if (value == null)
					return token == null ? "" : token.ToString(Formatting.None);
				if (value.Type == JTokenType.Null)
					return "null";
				if (value.Type == JTokenType.Boolean)
					return (bool)value ? "true" : "false";
				return System.Convert.ToString(value.Value, CultureInfo.InvariantCulture);
			}
		}

		public int AsInt
		{
			get
			{
				double number;
				return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? (int)number : 0;
			}
		}

		public bool AsBool
		{
			get
			{
				bool value;
				return bool.TryParse(Value, out value) && value;
			}
		}

		public JSONArray AsArray { get { return this as JSONArray; } }

		/// <summary>The node as JSON text (a string comes out quoted).</summary>
		public override string ToString() { return token == null ? "" : token.ToString(Formatting.None); }

		public static implicit operator string(JSONNode node)
		{
			return node == null || node.token == null || node.token.Type == JTokenType.Null ? null : node.Value;
		}
		public static implicit operator JSONNode(string text) { return new JSONNode(new JValue(text)); }
	}

	public class JSONArray : JSONNode, IEnumerable<JSONNode>
	{
		public JSONArray() : base(new JArray()) { }
		internal JSONArray(JArray array) : base(array) { }

		/// <summary>
		/// The added node is deep-copied, unlike SimpleJSON, which stores the node itself, so later
		/// changes to it are not seen in the array.
		/// </summary>
		public void Add(JSONNode node) { ((JArray)token).Add(node == null || node.token == null ? JValue.CreateNull() : node.token.DeepClone()); }

		public IEnumerator<JSONNode> GetEnumerator()
		{
			foreach (JToken item in (JArray)token)
				yield return Wrap(item);
		}

		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class JSONObject : JSONNode
	{
		public JSONObject() : base(new JObject()) { }
		internal JSONObject(JObject obj) : base(obj) { }
	}
}
