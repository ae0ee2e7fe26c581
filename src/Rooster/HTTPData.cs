using System.Collections.Generic;

namespace Rooster
{
    /// <summary>
    /// Query parameters of a request, in the order they were given.
    /// </summary>
    public class HTTPData
    {
        public List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public static HTTPData CreateData(string[] keys, string[] values)
        {
            HTTPData data = new HTTPData();
            for (int i = 0; i < keys.Length; i++)
            {
                data.fields.Add(new KeyValuePair<string, string>(keys[i], values[i]));
            }
            return data;
        }
    }
}
