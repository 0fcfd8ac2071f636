// Stand-in for the Json.Net package, which NuGet here does not serve: only the two members the
// project calls, handing on to System.Text.Json. Property names go out as written.
using System.Text.Json;

namespace Json.Net
{
    public static class JsonNet
    {
        public static string Serialize(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType());
        }

        public static T Deserialize<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json);
        }
    }
}
