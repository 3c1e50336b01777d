/*
 * Builds one shared set of Newtonsoft settings and two lazily created serializers from it, one
 * compact and one indented. Every parse and write helper in this namespace goes through these
 * serializers. The settings add converters for enums as strings, network addresses, optional
 * values, intervals, fixed-size arrays and NodaTime types. A contract resolver in the settings
 * drops empty collections and value containers that hold no value. Registering a converter for a
 * type removes every earlier converter that can handle that type.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using NodaTime;
using NodaTime.Serialization.JsonNet;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace System.Json.Serialization
{
  public static class Json
  {
    /// <summary>
    /// Keyed by runtime type. A type without the attribute is stored with a null analyzer, so its
    /// attributes are read only once.
    /// </summary>
    static readonly ConcurrentDictionary<Type, JsonShouldSerialize> _shouldSerializeAnalyzers = new ConcurrentDictionary<Type, JsonShouldSerialize>();

    static readonly JsonSerializerSettings DefaultSerializerSettings = global::System.Xtensions.Apply(new JsonSerializerSettings(), settings =>
    {
      settings.Converters.Add(new Newtonsoft.Json.Converters.StringEnumConverter());
      settings.Converters.Add(new IPAddressJsonConverter());
      settings.Converters.Add(new IPEndPointJsonConverter());
      settings.Converters.Add(new OptionalValueJsonConverter());
      settings.Converters.Add(new DateTimeOffsetIntervalJsonConverter());
      settings.Converters.Add(new FixedSizeImmutableArrayJsonConverter());
      settings.Converters.Add(new FixedSizeImmutableByteArrayJsonConverter());
      settings.DateTimeZoneHandling = DateTimeZoneHandling.Unspecified;
      settings.ContractResolver = new CustomContractResolver
      {
        ShouldSerialize = value =>
        {
          if (value.IsNotNull())
          {
            var type = value.GetType();
            var analyzer = _shouldSerializeAnalyzers.GetOrAdd(type, _ =>
            {
              var attribute = value.GetType().GetCustomAttribute<JsonShouldSerializeAttribute>();
              return attribute.IsNotNull() ? Activator.CreateInstance(attribute.AnalyzerType).As<JsonShouldSerialize>() : null;
            });
            // An analyzer's answer is final, and the JObject, collection and container rules below
            // are then skipped.
            if (analyzer.IsNotNull())return analyzer.ShouldSerialize(value);
          }

          // JObject is itself a non-generic ICollection, so this check keeps an empty object from
          // being dropped by the Count test.
          if (value.Is<JObject>()) return true;

          // A null value matches no branch below and yields true, leaving it to NullValueHandling.
          // Example: an empty List<int> hits the ICollection branch with Count 0 and yields false.
          // A HashSet<int> implements only the generic ICollection<T>, so it reaches the
          // reflection branch instead.
          var result = true;
          if (value is ICollection collection) result = collection.Count > 0;
          else if (value is IValueContainer container) result = container.HasValue;
          else if (value.IsNotNull())
          {
            var valueType = value.GetType();
            if (valueType.IsGenericType && valueType.GetInterfaces().Any(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(ICollection<>))) result = (int)valueType.GetProperty("Count").GetValue(value) != 0;
          }

          return result;
        },
        CreatePropertyAfter = (JsonProperty property, MemberInfo memberInfo, MemberSerialization memberSerialization) =>
        {
          // Overrides the global Ignore set below for container-typed properties, so a null
          // container property is still written rather than omitted.
          if (typeof(IValueContainer).IsAssignableFrom(property.PropertyType)) property.NullValueHandling = NullValueHandling.Include;
        },
      };
      settings.NullValueHandling = NullValueHandling.Ignore;
      settings.Formatting = Formatting.None;
      settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
      settings.ConfigureForNodaTime(DateTimeZoneProviders.Tzdb).WithIsoIntervalConverter();

      // Newtonsoft uses the first converter whose CanConvert matches. ConverterSet therefore
      // removes whatever ConfigureForNodaTime registered for these types; otherwise those earlier
      // converters would be found first.
      ConverterSet<LocalDate>(settings.Converters, new LocalDateJsonConverter());
      ConverterSet<LocalTime>(settings.Converters, new LocalTimeJsonConverter());
      ConverterSet<LocalDateTime>(settings.Converters, new LocalDateTimeJsonConverter());
    });

    /// <summary>
    /// PublicationOnly lets racing threads each build a serializer but publishes only one. Both
    /// serializers start from the same settings.
    /// </summary>
    static readonly Lazy<JsonSerializer> _serializerDefault = new Lazy<JsonSerializer>(() => JsonSerializer.Create(DefaultSerializerSettings), LazyThreadSafetyMode.PublicationOnly);
    static readonly Lazy<JsonSerializer> _serializerPretty = new Lazy<JsonSerializer>(() => JsonSerializer.Create(DefaultSerializerSettings).Apply(x => x.Formatting = Formatting.Indented), LazyThreadSafetyMode.PublicationOnly);

    /// <summary>
    /// Json serializer with the default settings
    /// </summary>
    public static JsonSerializer SerializerDefault => _serializerDefault.Value;
    /// <summary>
    /// Json serializer with the custom indented settings
    /// </summary>
    public static JsonSerializer SerializerIndented => _serializerPretty.Value;

    #region Parse methods

    /// <summary>
    /// Parses the JSON from `filePath` into a `JToken`
    /// </summary>
    /// <param name="filePath"> file path where to read the JSON from </param>
    public static JToken FromJsonFile(string filePath)
    {
      using var reader = File.OpenText(filePath.CheckIsNotNullOrWhitespace());
      return reader.FromJson();
    }

    /// <summary>
    /// Parses the JSON from `filePath` into a `T`
    /// </summary>
    /// <param name="filePath"> file path where to read the JSON from </param>
    public static T FromJsonFile<T>(string filePath)
    {
      using var reader = File.OpenText(filePath.CheckIsNotNullOrWhitespace());
      return reader.FromJson<T>();
    }

    /// <summary>
    /// Parses the JSON into a `JToken`
    /// </summary>
    /// <param name="jsonString"> string containing the jsonString data </param>
    /// <param name="jToken"> output token </param>
    public static bool TryParse(string jsonString, out JToken jToken)
    {
      // Any exception, not only a JSON error, turns into false with a null token.
      try
      {
        jToken = JToken.Parse(jsonString);
        return true;
      }
      catch
      {
        jToken = null;
        return false;
      }
    }

    #endregion

    #region Converters

    internal static void ConverterSet<T>(IList<JsonConverter> converters, JsonConverter converter)
    {
      // Walks backwards so RemoveAt does not shift entries not yet visited. Example: for [A, B, C]
      // where B and C handle T, C and then B are removed and the new converter is appended, giving
      // [A, new].
      for (var i = converters.Count - 1; i >= 0; i--) if (converters[i].CanConvert(typeof(T))) converters.RemoveAt(i);
      converters.Add(converter);
    }

    /// <summary>
    /// Register custom converter globally
    /// </summary>
    /// <param name="converter"> converter </param>
    public static void ConverterSet<T>(JsonConverter converter)
    {
      // Reading both properties forces both lazy serializers to be built, then updates each one's
      // converter list.
      SerializerDefault.ConverterSet<T>(converter);
      SerializerIndented.ConverterSet<T>(converter);
    }

    #endregion
  }
}
