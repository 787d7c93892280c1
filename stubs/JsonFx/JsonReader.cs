// Working replacement for JsonFx's JsonReader, over System.Text.Json: objects come back as
// Dictionary<string, object>, arrays as object[], whole numbers as int (long when larger), other numbers as
// double, then bool, string and null.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace JsonFx.Serialization
{
    public static class JsonReader
    {
        public static object Deserialize(string json)
        {
            using (var document = JsonDocument.Parse(json))
            {
                return Convert(document.RootElement);
            }
        }

        public static T Deserialize<T>(string json)
        {
            // Only casts the parsed value, unlike JsonFx, which fills a T from the json; a class
            // type here throws InvalidCastException.
            return (T)Deserialize(json);
        }

        private static object Convert(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    return element.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
                case JsonValueKind.Array:
                    return element.EnumerateArray().Select(Convert).ToArray();
                case JsonValueKind.Number:
                    int i;
                    long l;
                    if (element.TryGetInt32(out i))
                    {
                        return i;
                    }
                    if (element.TryGetInt64(out l))
                    {
                        return l;
                    }
                    return element.GetDouble();
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }
    }
}
