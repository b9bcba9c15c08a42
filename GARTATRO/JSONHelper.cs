/*
 * JSON helpers. ToJSON serializes any object through Json.NET, and EscapeValue escapes backslashes
 * and quotes for use inside a JSON string literal. A JavaScriptSerializer converter maps objects
 * to and from string-keyed dictionaries using their public instance fields.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Web.Script.Serialization;
using Newtonsoft.Json;

namespace GARTATRO
{
    public static class JSONHelper
    {
        public static string ToJSON(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
        /// <summary>
        /// Backslashes are doubled first, so the backslashes later added before quotes are not
        /// doubled again; a"b\ becomes a\"b\\. Control characters such as newlines are left
        /// unchanged.
        /// </summary>
        public static string EscapeValue(string input)
        {
            return input
                .Replace("\\", "\\\\")
                .Replace("\"", "\\\"")

                ;
        }
    }

    public class KeyValuePairJsonConverter : JavaScriptConverter
    {
        /// <summary>
        /// A Dictionary&lt;string, object&gt; target gets a copy of the parsed dictionary. Any
        /// other target type needs a public parameterless constructor. Each of its public instance
        /// fields is read from the dictionary by exact name, and a missing key throws
        /// KeyNotFoundException.
        /// </summary>
        public override object Deserialize(IDictionary<string, object> deserializedJSObjectDictionary, Type targetType, JavaScriptSerializer javaScriptSerializer)
        {
            if (targetType == typeof(Dictionary<string, object>)) return new Dictionary<string, object>(deserializedJSObjectDictionary);
            //create a new instance of the target type which will hold our deserialized object
            object deserializedObject = Activator.CreateInstance(targetType);

            System.Reflection.FieldInfo[] fields = targetType.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);

            foreach (var item in fields)
            {
                item.SetValue(deserializedObject, deserializedJSObjectDictionary[item.Name]);
            }

            return deserializedObject;

        }

        /// <summary>
        /// A dictionary is copied as it is. Any other object becomes one entry per public instance
        /// field; properties are not included.
        /// </summary>
        public override IDictionary<string, object> Serialize(object objectToSerialize, JavaScriptSerializer javaScriptSerializer)
        {
            if (objectToSerialize is IDictionary<string, object>) return new Dictionary<string, object>((IDictionary<string, object>)objectToSerialize);
            System.Collections.Generic.IDictionary<string, object> serializedObjectDictionary = new Dictionary<string, object>();

            System.Reflection.FieldInfo[] fields = objectToSerialize.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);

            foreach (var item in fields)
            {
                serializedObjectDictionary.Add(item.Name, item.GetValue(objectToSerialize));
            }
            return serializedObjectDictionary;
        }


        /// <summary>
        /// Only Dictionary&lt;string, object&gt; is registered, so the serializer uses this
        /// converter for that type alone.
        /// </summary>
        public override IEnumerable<Type> SupportedTypes
        {
            get
            {

                return new System.Collections.ObjectModel.ReadOnlyCollection<Type>(new Type[] { typeof(Dictionary<string, object>) });
            }
        }
    }
}
