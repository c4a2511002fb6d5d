using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Alvero.Syvirix.API
{
    /// <summary>
    /// Reads an array property of type T (an array type) from a JSON array, or from a single
    /// object, which becomes a one-item array. Writing is left to the serializer.
    /// </summary>
    public class ArrayListConverter<T> : JsonConverter
    {
        public override bool CanWrite
        {
            get
            {
                return false;
            }
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(T);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JToken token = JToken.Load(reader);
            if (token.Type == JTokenType.Null)
            {
                return null;
            }
            if (token.Type != JTokenType.Array)
            {
                token = new JArray(token);
            }
            return token.ToObject<T>(serializer);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
