// Stand-in for the SimpleJSON plug-in: a JSON tree (object, array, leaf); parsing is handed to System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace SimpleJson
{
	public static class JSON
	{
		public static JSONNode Parse(string text)
		{
			if (string.IsNullOrWhiteSpace(text))
				return null;
			// Parsing is done by System.Text.Json, so malformed text throws a JsonException, and
			// that parser's rules decide what is accepted rather than the plug-in's own
			// character-by-character reader.
			using (JsonDocument doc = JsonDocument.Parse(text))
				return FromElement(doc.RootElement);
		}

		static JSONNode FromElement(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					JSONClass obj = new JSONClass();
					foreach (JsonProperty p in e.EnumerateObject())
						obj.Add(p.Name, FromElement(p.Value));
					return obj;
				case JsonValueKind.Array:
					JSONArray arr = new JSONArray();
					foreach (JsonElement item in e.EnumerateArray())
						arr.Add(FromElement(item));
					return arr;
				case JsonValueKind.String: return new JSONData(e.GetString());
				// A number keeps its raw text and is marked as a number, so Write puts it back
				// unquoted; the plug-in keeps every leaf as plain string data.
				case JsonValueKind.Number: return new JSONData(e.GetRawText(), JSONData.Kind.Number);
				case JsonValueKind.True: return new JSONData(true);
				case JsonValueKind.False: return new JSONData(false);
				// A JSON null becomes a leaf with Value "" that GetValue and TryGetValue report as
				// null, whereas the plug-in's reader keeps an unquoted null as the text "null".
				default: return new JSONData("", JSONData.Kind.Null);
			}
		}
	}

	/// <summary>A node of the tree. A key missing from an object reads as a missing node: Value "", == null.</summary>
	public class JSONNode : IEnumerable<JSONNode>
	{
		public virtual JSONNode this[string key] { get { return new JSONNode(); } set { } }
		public virtual JSONNode this[int index] { get { return new JSONNode(); } set { } }
		public virtual string Value { get { return ""; } }
		public virtual int Count { get { return 0; } }
		public virtual IEnumerable<KeyValuePair<string, JSONNode>> NodesWithKeys { get { return Enumerable.Empty<KeyValuePair<string, JSONNode>>(); } }
		protected virtual IEnumerable<JSONNode> Children { get { return Enumerable.Empty<JSONNode>(); } }

		public virtual void Add(string key, JSONNode item) { }
		public virtual void Add(JSONNode item) { Add("", item); }
		public virtual JSONNode Remove(string key) { return null; }
		public virtual JSONNode Remove(JSONNode item) { return null; }

		public bool ContainsKey(string key) { return NodesWithKeys.Any(p => p.Key == key); }

		/// <summary>The child under key, or null when it is absent or a JSON null.</summary>
		public object GetValue(string key)
		{
			object value;
			TryGetValue(key, out value);
			return value;
		}

		public bool TryGetValue(string key, out object value)
		{
			foreach (KeyValuePair<string, JSONNode> p in NodesWithKeys)
			{
				if (p.Key == key)
				{
					JSONData d = p.Value as JSONData;
					value = d != null && d.kind == JSONData.Kind.Null ? null : p.Value;
					return true;
				}
			}
			value = null;
			return false;
		}

		public void ForEach(Action<JSONNode> action)
		{
			foreach (JSONNode n in Children.ToList())
				action(n);
		}

		public int AsInt { get { int v; int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v); if (v == 0) v = (int)AsDouble; return v; } }
		public double AsDouble { get { double v; double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v); return v; } }
		public bool AsBool { get { bool v; if (bool.TryParse(Value, out v)) return v; return AsInt != 0; } }
		public JSONArray AsArray { get { return this as JSONArray; } }

		public IEnumerator<JSONNode> GetEnumerator() { return Children.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			Write(sb);
			return sb.ToString();
		}

		internal virtual void Write(StringBuilder sb) { sb.Append("null"); }

		internal static void WriteString(StringBuilder sb, string s)
		{
			sb.Append('"').Append(JsonEncodedText.Encode(s, JavaScriptEncoder.UnsafeRelaxedJsonEscaping).ToString()).Append('"');
		}

		public static implicit operator JSONNode(string s) { return s == null ? null : new JSONData(s); }
		public static implicit operator JSONNode(int n) { return new JSONData(n); }
		public static implicit operator JSONNode(long n) { return new JSONData(n); }
		public static implicit operator JSONNode(float n) { return new JSONData(n); }
		public static implicit operator JSONNode(bool b) { return new JSONData(b); }
		public static implicit operator string(JSONNode d)
		{
			if (ReferenceEquals(d, null))
				return null;
			return d is JSONClass || d is JSONArray ? d.ToString() : d.Value;
		}

		bool IsMissing { get { return GetType() == typeof(JSONNode); } }

		public static bool operator ==(JSONNode a, object b)
		{
			if (ReferenceEquals(a, b))
				return true;
			bool aNull = ReferenceEquals(a, null) || a.IsMissing;
			JSONNode bn = b as JSONNode;
			bool bNull = b == null || (!ReferenceEquals(bn, null) && bn.IsMissing);
			return aNull && bNull;
		}
		public static bool operator !=(JSONNode a, object b) { return !(a == b); }
		public override bool Equals(object obj) { return this == obj; }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	/// <summary>A JSON object: keys in insertion order.</summary>
	public class JSONClass : JSONNode
	{
		readonly List<KeyValuePair<string, JSONNode>> items = new List<KeyValuePair<string, JSONNode>>();

		int IndexOf(string key) { return items.FindIndex(p => p.Key == key); }

		public override JSONNode this[string key]
		{
			get { int i = IndexOf(key); return i < 0 ? new JSONNode() : items[i].Value; }
			set { Add(key, value); }
		}
		public override JSONNode this[int index]
		{
			get { return index >= 0 && index < items.Count ? items[index].Value : new JSONNode(); }
			set { if (index >= 0 && index < items.Count) items[index] = new KeyValuePair<string, JSONNode>(items[index].Key, value); }
		}
		public override int Count { get { return items.Count; } }
		public override IEnumerable<KeyValuePair<string, JSONNode>> NodesWithKeys { get { return items; } }
		protected override IEnumerable<JSONNode> Children { get { return items.Select(p => p.Value); } }

		public override void Add(string key, JSONNode item)
		{
			int i = IndexOf(key);
			if (i < 0)
				items.Add(new KeyValuePair<string, JSONNode>(key, item));
			else
				items[i] = new KeyValuePair<string, JSONNode>(key, item);
		}

		public override JSONNode Remove(string key)
		{
			int i = IndexOf(key);
			if (i < 0)
				return null;
			JSONNode n = items[i].Value;
			items.RemoveAt(i);
			return n;
		}

		public override JSONNode Remove(JSONNode item)
		{
			int i = items.FindIndex(p => ReferenceEquals(p.Value, item));
			return i < 0 ? null : Remove(items[i].Key);
		}

		internal override void Write(StringBuilder sb)
		{
			sb.Append('{');
			for (int i = 0; i < items.Count; i++)
			{
				if (i > 0)
					sb.Append(',');
				WriteString(sb, items[i].Key);
				sb.Append(':');
				Write(sb, items[i].Value);
			}
			sb.Append('}');
		}

		internal static void Write(StringBuilder sb, JSONNode n)
		{
			if (ReferenceEquals(n, null))
				sb.Append("null");
			else
				n.Write(sb);
		}
	}

	/// <summary>A JSON array.</summary>
	public class JSONArray : JSONNode
	{
		readonly List<JSONNode> list = new List<JSONNode>();

		public override JSONNode this[int index]
		{
			get { return index >= 0 && index < list.Count ? list[index] : new JSONNode(); }
			set { if (index >= 0 && index < list.Count) list[index] = value; else list.Add(value); }
		}
		public override JSONNode this[string key] { get { return new JSONNode(); } set { list.Add(value); } }
		public override int Count { get { return list.Count; } }
		protected override IEnumerable<JSONNode> Children { get { return list; } }

		public override void Add(string key, JSONNode item) { list.Add(item); }

		public override JSONNode Remove(JSONNode item)
		{
			int i = list.FindIndex(n => ReferenceEquals(n, item));
			if (i < 0)
				return null;
			list.RemoveAt(i);
			return item;
		}

		internal override void Write(StringBuilder sb)
		{
			sb.Append('[');
			for (int i = 0; i < list.Count; i++)
			{
				if (i > 0)
					sb.Append(',');
				JSONClass.Write(sb, list[i]);
			}
			sb.Append(']');
		}
	}

	/// <summary>A leaf: keeps its value as a string, and whether it came as a number, bool, null or string.</summary>
	public class JSONData : JSONNode
	{
		internal enum Kind { String, Number, Bool, Null }

		string value;
		internal Kind kind;

		public JSONData(string data) { value = data; kind = Kind.String; }
		public JSONData(int data) : this(data.ToString(CultureInfo.InvariantCulture), Kind.Number) { }
		public JSONData(long data) : this(data.ToString(CultureInfo.InvariantCulture), Kind.Number) { }
		public JSONData(float data) : this(data.ToString("R", CultureInfo.InvariantCulture), Kind.Number) { }
		public JSONData(bool data) : this(data ? "true" : "false", Kind.Bool) { }
		internal JSONData(string data, Kind kind) { value = data; this.kind = kind; }

		public override string Value { get { return value; } }

		/// <summary>
		/// Only string leaves are quoted, so numbers, bools and nulls come out as bare JSON values,
		/// while the plug-in's JSONData quotes every value it writes.
		/// </summary>
		internal override void Write(StringBuilder sb)
		{
			if (kind == Kind.String)
				WriteString(sb, value ?? "");
			else if (kind == Kind.Null)
				sb.Append("null");
			else
				sb.Append(value);
		}
	}
}
