// Stands in for LitJson's JsonData (not served by the registry here): a JSON value, wrapping System.Text.Json.Nodes.JsonNode.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace LitJson
{
    public class JsonData
    {
        private readonly JsonNode m_Node;

        internal JsonData(JsonNode node)
        {
            m_Node = node;
        }

        // A JSON null is a null JsonData, as in LitJson.
        internal static JsonData Wrap(JsonNode node)
        {
            return node == null ? null : new JsonData(node);
        }

        public JsonData this[string key]
        {
            get
            {
                JsonNode value;
                if (!AsObject().TryGetPropertyValue(key, out value))
                {
                    throw new KeyNotFoundException("JsonData has no key '" + key + "'");
                }
                return Wrap(value);
            }
        }

        public JsonData this[int index]
        {
            get
            {
                JsonArray array = m_Node as JsonArray;
                if (array == null)
                {
                    throw new InvalidOperationException("Instance of JsonData is not a list");
                }
                return Wrap(array[index]);
            }
        }

        public ICollection<string> Keys
        {
            get
            {
                List<string> keys = new List<string>();
                foreach (KeyValuePair<string, JsonNode> pair in AsObject())
                {
                    keys.Add(pair.Key);
                }
                return keys;
            }
        }

        public bool ContainsKey(string key)
        {
            return AsObject().ContainsKey(key);
        }

        public int Count
        {
            get
            {
                if (m_Node is JsonObject)
                {
                    return ((JsonObject)m_Node).Count;
                }
                if (m_Node is JsonArray)
                {
                    return ((JsonArray)m_Node).Count;
                }
                throw new InvalidOperationException("Instance of JsonData is not a list or a dictionary");
            }
        }

        public bool IsObject { get { return m_Node is JsonObject; } }
        public bool IsArray { get { return m_Node is JsonArray; } }
        public bool IsString { get { return Kind == JsonValueKind.String; } }
        public bool IsBoolean { get { return Kind == JsonValueKind.True || Kind == JsonValueKind.False; } }

        // LitJson reads a number without '.', 'e' or 'E' that fits an int as an int, one with them as a double.
        public bool IsInt
        {
            get
            {
                int value;
                return Kind == JsonValueKind.Number && !IsFraction && int.TryParse(m_Node.ToJsonString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            }
        }

        /// <summary>
        /// A whole number too big for an int is neither IsInt nor IsDouble in this stub, where
        /// LitJson reads it as a long.
        /// </summary>
        public bool IsDouble { get { return Kind == JsonValueKind.Number && IsFraction; } }

        public string ToJson()
        {
            return m_Node.ToJsonString();
        }

        /// <summary>
        /// An object or array gives its JSON text here and a boolean gives true or false, unlike
        /// LitJson, which gives JsonData object, JsonData array, True or False.
        /// </summary>
        public override string ToString()
        {
            return IsString ? m_Node.GetValue<string>() : ToJson();
        }

        /// <summary>
        /// A null JsonData casts to a null string in this stub, while LitJson's cast reads the
        /// value's type first and so throws NullReferenceException.
        /// </summary>
        public static explicit operator string(JsonData data)
        {
            if (data == null)
            {
                return null;
            }
            if (!data.IsString)
            {
                throw new InvalidCastException("Instance of JsonData doesn't hold a string");
            }
            return data.m_Node.GetValue<string>();
        }

        public static explicit operator int(JsonData data)
        {
            if (data == null || !data.IsInt)
            {
                throw new InvalidCastException("Instance of JsonData doesn't hold an int");
            }
            return int.Parse(data.m_Node.ToJsonString(), NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        // Any JSON number reads as a double.
        public static explicit operator double(JsonData data)
        {
            // LitJson throws InvalidCastException when the value was read as an int or long, so
            // this stub accepts casts that LitJson rejects, such as (double) of 5.
            if (data == null || data.Kind != JsonValueKind.Number)
            {
                throw new InvalidCastException("Instance of JsonData doesn't hold a double");
            }
            return double.Parse(data.m_Node.ToJsonString(), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public static explicit operator bool(JsonData data)
        {
            if (data == null || !data.IsBoolean)
            {
                throw new InvalidCastException("Instance of JsonData doesn't hold a boolean");
            }
            return data.Kind == JsonValueKind.True;
        }

        private JsonValueKind Kind
        {
            get { return m_Node.GetValueKind(); }
        }

        private bool IsFraction
        {
            get { return m_Node.ToJsonString().IndexOfAny(new char[] { '.', 'e', 'E' }) >= 0; }
        }

        private JsonObject AsObject()
        {
            JsonObject obj = m_Node as JsonObject;
            if (obj == null)
            {
                throw new InvalidOperationException("Instance of JsonData is not a dictionary");
            }
            return obj;
        }
    }
}
