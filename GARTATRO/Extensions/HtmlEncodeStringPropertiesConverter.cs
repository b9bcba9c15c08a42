/*
 * Json.NET converter for string values that HTML-encodes each one as it is written, so "<b>" is
 * serialized as "&lt;b&gt;". Reading through it throws NotSupportedException.
 */
using System;
using System.Web;
 
using Newtonsoft.Json;

namespace GARTATRO.Extensions
{
    public class HtmlEncodeStringPropertiesConverter : JsonConverter
    {
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
 
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(string);
        }
 
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(HttpUtility.HtmlEncode(value.ToString()));
        }
    }
}
