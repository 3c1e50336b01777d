/*
 * Serializes OptionalValue<T> structs as their inner value, or as JSON null when empty. Reading
 * builds the struct by reflection on each call, while writing caches a reflection helper for each
 * type.
 */
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Collections.Concurrent;
using System.Reflection;

namespace System.Json.Serialization
{
    public class OptionalValueJsonConverter : JsonConverter
    {
        /// <summary>
        /// Resolves the public HasValue and Value properties of one closed OptionalValue&lt;T&gt;
        /// type, so the lookup happens once per type.
        /// </summary>
        private class OptionalValueReflectionHelper
        {
            private readonly PropertyInfo _hasValueProperty;
            private readonly PropertyInfo _valueProperty;

            public OptionalValueReflectionHelper(object value)
            {
                var valueType = value.GetType();
                // T is passed to the serializer so the inner value is written as its declared
                // type.
                ContainedValueType = valueType.GetGenericArguments().First();
                _hasValueProperty = valueType.GetProperty("HasValue", BindingFlags.Instance | BindingFlags.Public);
                _valueProperty = valueType.GetProperty("Value", BindingFlags.Instance | BindingFlags.Public);
            }

            public Type ContainedValueType { get; set; }

            public bool HasValueGet(object value) => (bool)_hasValueProperty.GetValue(value);
            public object ValueGet(object value) => _valueProperty.GetValue(value);
        }

        private readonly ConcurrentDictionary<Type, OptionalValueReflectionHelper> _resolvers = new ConcurrentDictionary<Type, OptionalValueReflectionHelper>();

        public override bool CanConvert(Type objectType) => objectType.IsValueType && objectType.IsGenericType && objectType.GetGenericTypeDefinition() == typeof(OptionalValue<>);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var containedValueType = objectType.GetGenericArguments().First();
            if (reader.TokenType == JsonToken.Null)
                return Activator.CreateInstance(objectType);
            var actualValue = serializer.Deserialize(reader, containedValueType);
            // A non-null token is deserialized as T and wrapped through a public constructor that
            // takes exactly T.
            var ctor = objectType.GetConstructor(new[] { containedValueType });
            return ctor.Invoke(new[] { actualValue });
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Under contention GetOrAdd may build more than one helper, but all helpers for a type
            // are equivalent.
            var helper = _resolvers.GetOrAdd(value.GetType(), _ => new OptionalValueReflectionHelper(value));
            if (helper.HasValueGet(value))
                serializer.Serialize(writer, helper.ValueGet(value), helper.ContainedValueType);
            else
                writer.WriteNull();
        }
    }
}
