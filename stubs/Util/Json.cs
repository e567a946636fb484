// Stand-in for LeaRun.Util.Json (the framework's JSON helper), handing on to Newtonsoft.Json.
using Newtonsoft.Json;

namespace LeaRun.Util
{
    /// <summary>
    /// Json操作
    /// </summary>
    public static class Json
    {
        public static T ToObject<T>(this string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return default(T);
            }
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
