/*
 * Flattens any closed PayloadWithEventData<T> into one JSON object. Writing takes the payload's
 * JSON object and adds the event data to it with EventDataSet; reading deserializes that same
 * object as T and also pulls the event data from it with EventDataGet. Reflection handles the
 * generic type, and each ReflectedObject is cached per type in a thread-safe dictionary shared by
 * all calls on this converter instance.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Brivimex.Event.Verbalized;

using System.Collections.Concurrent;
using System.Reflection;

namespace System.Json.Serialization
{
    public class PayloadWithEventDataJsonConverter : JsonConverter
    {
        /// <summary>
        /// Holds the T argument and the reflected Payload and EventData properties for one closed
        /// type.
        /// </summary>
        private class ReflectedObject
        {
            private readonly Type _type;
            private readonly PropertyInfo _payloadProperty;
            private readonly PropertyInfo _eventDataProperty;

            public ReflectedObject(Type type)
            {
                _type = type;
                (PayloadType, _) = type.GetGenericArguments();

                // nameof on an arbitrary closed type gives the property names without string
                // literals; GetProperty returns null when no public instance property has that
                // name.
                _payloadProperty = type.GetProperty(nameof(PayloadWithEventData<(bool, string, int)>.Payload), BindingFlags.Public | BindingFlags.Instance);
                _eventDataProperty = type.GetProperty(nameof(PayloadWithEventData<(bool, string, int)>.EventData), BindingFlags.Public | BindingFlags.Instance);
            }

            public Type PayloadType { get; }

            /// <summary>
            /// Activator.CreateInstance needs a public parameterless constructor and throws
            /// MissingMethodException otherwise.
            /// </summary>
            public object CreateInstance() => Activator.CreateInstance(_type);

            public object PayloadGet(object instance) => _payloadProperty.GetValue(instance);

            public void PayloadSet(object instance, object value) => _payloadProperty.SetValue(instance, value);

            public EventData EventDataGet(object instance) => (EventData)_eventDataProperty.GetValue(instance);

            public void EventDataSet(object instance, EventData value) => _eventDataProperty.SetValue(instance, value);
        }

        private readonly ConcurrentDictionary<Type, ReflectedObject> _refectedObjectCache = new ConcurrentDictionary<Type, ReflectedObject>();

        public override bool CanConvert(Type objectType) => objectType.IsGenericType && objectType.GetGenericTypeDefinition() == typeof(PayloadWithEventData<>);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Under contention GetOrAdd may run the factory more than once, but only one result is
            // stored and returned for the type.
            var reflectedObject = _refectedObjectCache.GetOrAdd(objectType, _ => new ReflectedObject(objectType));

            var payload = JToken.ReadFrom(reader).As<JObject>();
            var instance = reflectedObject.CreateInstance();

            reflectedObject.PayloadSet(instance, payload.FromJson(reflectedObject.PayloadType));
            reflectedObject.EventDataSet(instance, payload.EventDataGet());

            return instance;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var reflectedObject = _refectedObjectCache.GetOrAdd(value.GetType(), _ => new ReflectedObject(value.GetType()));

            // A null payload becomes an empty object, so the event data is still written.
            var payload = reflectedObject.PayloadGet(value)?.ToJson().As<JObject>() ?? new JObject();

            payload.EventDataSet(reflectedObject.EventDataGet(value));

            payload.WriteTo(writer);
        }
    }
}
