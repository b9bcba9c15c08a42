using System.Collections;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GARTATRO.CF
{
    /// <summary>
    /// Reads a JSON text into plain objects: an object becomes a Hashtable, an array an ArrayList,
    /// a value a string, long, double or bool (null stays null). The parsing is Newtonsoft.Json's.
    /// </summary>
    public class JsonReader
    {
        public object Read(string json)
        {
            using (var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
            {
                return ToObject(JToken.ReadFrom(reader));
            }
        }

        private static object ToObject(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    var table = new Hashtable();
                    foreach (JProperty property in ((JObject)token).Properties())
                        table[property.Name] = ToObject(property.Value);
                    return table;
                case JTokenType.Array:
                    var list = new ArrayList();
                    foreach (JToken item in (JArray)token)
                        list.Add(ToObject(item));
                    return list;
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return null;
                default:
                    return ((JValue)token).Value;
            }
        }
    }
}
