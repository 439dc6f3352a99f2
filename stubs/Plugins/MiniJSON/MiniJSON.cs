// Stand-in for MiniJSON: JSON text to and from Hashtable/ArrayList/string/double/bool/null, over System.Text.Json.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;

public static class MiniJSON
{
    public static string jsonEncode(object value)
    {
        using (var stream = new MemoryStream())
        {
            using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                Write(w, value);
            return Encoding.UTF8.GetString(stream.ToArray());
        }
    }

    // The value of a JSON text, or null when the text isn't JSON.
    internal static object jsonDecode(string json)
    {
        if (json == null) return null;
        try
        {
            using (JsonDocument doc = JsonDocument.Parse(json)) return Read(doc.RootElement);
        }
        catch (JsonException) { return null; }
    }

    static void Write(Utf8JsonWriter w, object v)
    {
        switch (v)
        {
            case null: w.WriteNullValue(); break;
            case string s: w.WriteStringValue(s); break;
            case bool b: w.WriteBooleanValue(b); break;
            case char c: w.WriteStringValue(c.ToString()); break;
            case IDictionary d:
                w.WriteStartObject();
                foreach (DictionaryEntry e in d) { w.WritePropertyName(Convert.ToString(e.Key, CultureInfo.InvariantCulture)); Write(w, e.Value); }
                w.WriteEndObject();
                break;
            case IEnumerable list:
                w.WriteStartArray();
                foreach (object e in list) Write(w, e);
                w.WriteEndArray();
                break;
            case double d: w.WriteNumberValue(d); break;
            case float f: w.WriteNumberValue(f); break;
            case decimal m: w.WriteNumberValue(m); break;
            case ulong u: w.WriteNumberValue(u); break;
            case Enum e: w.WriteStringValue(e.ToString()); break;
            case IConvertible n when v.GetType().IsPrimitive: w.WriteNumberValue(n.ToInt64(CultureInfo.InvariantCulture)); break;
            default: w.WriteStringValue(Convert.ToString(v, CultureInfo.InvariantCulture)); break;
        }
    }

    static object Read(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                var table = new Hashtable();
                foreach (JsonProperty p in e.EnumerateObject()) table[p.Name] = Read(p.Value);
                return table;
            case JsonValueKind.Array:
                var list = new ArrayList();
                foreach (JsonElement x in e.EnumerateArray()) list.Add(Read(x));
                return list;
            case JsonValueKind.String: return e.GetString();
            case JsonValueKind.Number: return e.GetDouble();
            case JsonValueKind.True: return true;
            case JsonValueKind.False: return false;
            default: return null;
        }
    }
}

public static class MiniJsonExtensions
{
    public static Hashtable hashtableFromJson(this string json) { return MiniJSON.jsonDecode(json) as Hashtable; }
}
