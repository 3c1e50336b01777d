/*
 * Converts types derived from FixedSizeImmutableByteArray<> to and from JSON strings. CanConvert
 * accepts a type only if it has a public String constructor and has that generic base somewhere in
 * its inheritance chain. Reading passes the token's string to that constructor and writing emits
 * the value's ToString, so a round trip needs the constructor to accept what ToString produces.
 */
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace System.Json.Serialization
{
  public class FixedSizeImmutableByteArrayJsonConverter : JsonConverter
  {
    private readonly ConcurrentDictionary<Type, TypeInformation> _reflectionCache       = new ConcurrentDictionary<Type, TypeInformation>();

    public override Boolean CanConvert(Type objectType)
    {
      if (objectType.GetConstructor(new[] { typeof(String) }).IsNull()) {
        return false;
      }

      // The walk starts at the type itself, so a closed FixedSizeImmutableByteArray<> matches as
      // well as its subclasses.
      for (var t = objectType; t.IsNotNull(); t = t.BaseType) {
        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(FixedSizeImmutableByteArray<>)) {
          return true;
        }
      }

      return false;
    }

    public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer) =>
      _reflectionCache.GetOrAdd(objectType, _ => new TypeInformation(objectType)).CreateInstance(reader.Value.As<String>());

    public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer) => serializer.Serialize(writer, value.ToString());

    private class TypeInformation
    {
      private readonly ConstructorInfo _constructor;

      /// <summary>
      /// Repeats CanConvert's checks and throws ArgumentException, so a type that skipped
      /// CanConvert still fails clearly; a throwing factory adds nothing to the cache.
      /// </summary>
      public TypeInformation(Type type)
      {
        _constructor = type.GetConstructor(new[] { typeof(String) });
        if (_constructor.IsNull()) {
          throw new ArgumentException($"{type} must have public constructor, accepting hex value string");
        }

        Type baseType = null;
        for (var t = type; t.IsNotNull(); t = t.BaseType) {
          if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(FixedSizeImmutableByteArray<>)) {
            baseType = t;
            break;
          }
        }

        if (baseType.IsNull()) {
          throw new ArgumentException($"{type} must be derived from {typeof(FixedSizeImmutableByteArray<>)}");
        }

        SizeExact = ((ISizeExactConstraint)Activator.CreateInstance(baseType.GetGenericArguments().First())).SizeExact;
      }

      public Int32 SizeExact { get; }

      public Object CreateInstance(String hexValue) => _constructor.Invoke(new Object[] { hexValue });
    }
  }
}
