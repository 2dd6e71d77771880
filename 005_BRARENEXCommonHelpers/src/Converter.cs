using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BRARENEX.Common.Helpers
{
    /// <summary>
    /// Used by AuditLogHelper when it re-serialises a JSON body: every value whose property name
    /// contains "Password" is written as ********, all other values as they are.
    /// </summary>
    public class Converter : JsonConverter
    {
        public override bool CanRead
        {
            get { return false; }
        }

        public override bool CanConvert(Type objectType)
        {
            return !typeof(JToken).IsAssignableFrom(objectType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            string path = writer.Path ?? "";
            if (path.Substring(path.LastIndexOf('.') + 1).Contains(MessageElementsHelper.Password))
                writer.WriteValue("********");
            else
                writer.WriteValue(value);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
