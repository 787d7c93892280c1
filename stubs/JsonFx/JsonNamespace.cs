// Stand-in for JsonFx's JsonFx.Json namespace, which VelnoVia names in a using directive.
namespace JsonFx.Json
{
    internal static class JsonNamespace
    {
    }
}
