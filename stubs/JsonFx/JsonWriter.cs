// Working replacement for JsonFx's JsonWriter, over System.Text.Json: writes public fields and properties.
using System.Text.Json;

namespace JsonFx.Serialization
{
    public static class JsonWriter
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string Serialize(object value)
        {
            return JsonSerializer.Serialize(value, value == null ? typeof(object) : value.GetType(), options);
        }
    }
}
