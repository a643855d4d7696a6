// Stand-in for the Boomlagoon JSON library: JSON objects and arrays, handing on to System.Text.Json.
using System.Text.Json.Nodes;

namespace Boomlagoon.JSON
{
	public class JSONObject
	{
		internal readonly JsonObject node;

		public JSONObject() : this(new JsonObject()) { }
		private JSONObject(JsonObject node) { this.node = node; }

		public static JSONObject Parse(string json) { return new JSONObject(JsonNode.Parse(json).AsObject()); }

		/// <summary>The string member with this key, or null.</summary>
		public string GetString(string key) { return node[key]?.GetValue<string>(); }

		/// <summary>Sets a member, replacing one with the same key.</summary>
		public void Add(string key, string value) { node[key] = value; }
		public void Add(string key, double value) { node[key] = value; }
		public void Add(string key, JSONObject value) { node[key] = value.node.DeepClone(); }
		public void Add(string key, JSONArray value) { node[key] = value.node.DeepClone(); }

		public override string ToString() { return node.ToJsonString(); }
	}

	public class JSONArray
	{
		internal readonly JsonArray node = new JsonArray();

		public void Add(string value) { node.Add(value); }
		public void Add(JSONObject value) { node.Add(value.node.DeepClone()); }

		public override string ToString() { return node.ToJsonString(); }
	}
}
