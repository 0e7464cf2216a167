// Stands in for SimpleJSON (namespace SimpleJSON): JSON.Parse and JSONNode, handing the parsing on to
// Newtonsoft.Json. As in SimpleJSON, a missing key or index gives a node whose Value is "" and AsInt 0,
// that compares equal to null and converts to a null string.
using System;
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
		public static JSONNode Parse(string aJSON)
		{
			if (string.IsNullOrWhiteSpace(aJSON))
			{
				return null;
			}
			using (JsonTextReader reader = new JsonTextReader(new StringReader(aJSON)))
			{
				reader.DateParseHandling = DateParseHandling.None;
				reader.FloatParseHandling = FloatParseHandling.Decimal;
				return new JSONNode(JToken.ReadFrom(reader));
			}
		}
	}

	public class JSONNode : IEnumerable
	{
		readonly JToken token;

		internal JSONNode(JToken token)
		{
			this.token = token;
		}

		bool Missing { get { return token == null; } }

		public JSONNode this[string aKey]
		{
			get
			{
				JObject obj = token as JObject;
				return new JSONNode(obj != null && aKey != null ? obj[aKey] : null);
			}
		}

		public JSONNode this[int aIndex]
		{
			get
			{
				JArray array = token as JArray;
				return new JSONNode(array != null && aIndex >= 0 && aIndex < array.Count ? array[aIndex] : null);
			}
		}

		// A string's text, a number's or a bool's as written; "" for an object, an array or a missing node.
		public string Value
		{
			get
			{
				JValue value = token as JValue;
				if (value == null)
				{
					return "";
				}
				switch (value.Type)
				{
					case JTokenType.String:
						return (string)value.Value;
					case JTokenType.Boolean:
						return (bool)value.Value ? "true" : "false";
					case JTokenType.Null:
						return "null";
					default:
						return Convert.ToString(value.Value, CultureInfo.InvariantCulture);
				}
			}
		}

		internal double AsDouble
		{
			get
			{
				double d;
				return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0.0;
			}
		}

		public int AsInt { get { return (int)AsDouble; } }

		public float AsFloat { get { return (float)AsDouble; } }

		public bool AsBool
		{
			get
			{
				bool b;
				return bool.TryParse(Value, out b) ? b : !string.IsNullOrEmpty(Value);
			}
		}

		public int Count
		{
			get
			{
				JContainer container = token as JContainer;
				return container == null ? 0 : container.Count;
			}
		}

		public IEnumerator GetEnumerator()
		{
			if (token is JObject)
			{
				foreach (KeyValuePair<string, JToken> pair in (JObject)token)
				{
					yield return new KeyValuePair<string, JSONNode>(pair.Key, new JSONNode(pair.Value));
				}
			}
			else if (token is JArray)
			{
				foreach (JToken item in (JArray)token)
				{
					yield return new JSONNode(item);
				}
			}
		}

		public override string ToString()
		{
			return Missing ? "" : token.ToString(Formatting.None);
		}

		public static implicit operator string(JSONNode d)
		{
			return d == null ? null : d.Value;
		}

		/// <summary>
		/// Here two nodes with equal content compare equal, and a JSON null value does not equal
		/// null. In SimpleJSON both go the other way, since nodes compare by reference and JSON
		/// null counts as null.
		/// </summary>
		public static bool operator ==(JSONNode a, object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.Missing;
			JSONNode other = b as JSONNode;
			bool bNull = b == null || (other != null && other.Missing);
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b) || (other != null && JToken.DeepEquals(a.token, other.token));
		}

		public static bool operator !=(JSONNode a, object b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return this == obj;
		}

		public override int GetHashCode()
		{
			return Missing ? 0 : token.GetHashCode();
		}
	}
}
