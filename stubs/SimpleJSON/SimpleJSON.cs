// Stand-in for the SimpleJSON library: JSON.Parse and reading JSONNodes, handing on to System.Text.Json.
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string text)
        {
            using (JsonDocument doc = JsonDocument.Parse(text))
                return new JSONNode(doc.RootElement.Clone());
        }
    }

    /// <summary>
    /// One JSON value. A missing key gives an undefined node that reads as "", 0, false and empty.
    /// </summary>
    public class JSONNode
    {
        private readonly JsonElement m_element;

        internal JSONNode(JsonElement element)
        {
            m_element = element;
        }

        public JSONNode this[string key]
        {
            get
            {
                JsonElement child;
                if (m_element.ValueKind == JsonValueKind.Object && m_element.TryGetProperty(key, out child))
                    return new JSONNode(child);
                return new JSONNode(default(JsonElement));
            }
        }

        public int Count
        {
            get
            {
                if (m_element.ValueKind == JsonValueKind.Array)
                    return m_element.GetArrayLength();
                int n = 0;
                if (m_element.ValueKind == JsonValueKind.Object)
                    foreach (var p in m_element.EnumerateObject())
                        ++n;
                return n;
            }
        }

        public string Value
        {
            get
            {
                switch (m_element.ValueKind)
                {
                    case JsonValueKind.String: return m_element.GetString();
                    case JsonValueKind.Number:
                    case JsonValueKind.True:
                    case JsonValueKind.False: return m_element.GetRawText();
                    default: return "";
                }
            }
        }

        public float AsFloat
        {
            get
            {
                double d;
                if (m_element.ValueKind == JsonValueKind.Number)
                    return (float)m_element.GetDouble();
                return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (float)d : 0f;
            }
        }

        public int AsInt
        {
            get
            {
                double d;
                if (m_element.ValueKind == JsonValueKind.Number)
                    return (int)m_element.GetDouble();
                return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (int)d : 0;
            }
        }

        public bool AsBool
        {
            get
            {
                bool b;
                return m_element.ValueKind == JsonValueKind.True || (bool.TryParse(Value, out b) && b);
            }
        }

        public IEnumerable<JSONNode> AsArray
        {
            get
            {
                if (m_element.ValueKind == JsonValueKind.Array)
                    foreach (JsonElement e in m_element.EnumerateArray())
                        yield return new JSONNode(e);
            }
        }

        public IEnumerable<KeyValuePair<string, JSONNode>> AsObject
        {
            get
            {
                if (m_element.ValueKind == JsonValueKind.Object)
                    foreach (JsonProperty p in m_element.EnumerateObject())
                        yield return new KeyValuePair<string, JSONNode>(p.Name, new JSONNode(p.Value));
            }
        }
    }
}
