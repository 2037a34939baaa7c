/*
 * Reads a JSON object into the subclass of T that Create picks from the object's own fields.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RetailMobileLib.Services
{
    public abstract class JsonCreationConverter<T> : JsonConverter
    {
        /// <summary>
        /// Chooses the instance to fill by reading the object's fields. Returning null makes
        /// ReadJson return null without populating anything.
        /// </summary>
        protected abstract T Create(Type objectType, JObject jsonObject);

        public override bool CanConvert(Type objectType)
        {
            return typeof(T).IsAssignableFrom(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;
            // The whole object is loaded first so Create can inspect any field. The buffered copy
            // is then replayed through CreateReader into Populate.
            JObject jsonObject = JObject.Load(reader);
            T target = Create(objectType, jsonObject);
            if (target == null)
                return null;
            serializer.Populate(jsonObject.CreateReader(), target);
            return target;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Only reading is supported. Serializing a T through this converter throws.
            throw new NotSupportedException();
        }
    }
}
