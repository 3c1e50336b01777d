/*
 * Serializes any closed FixedSizeImmutableArray<,> as a plain JSON array and enforces its size
 * when reading. Each type's reflection data is built once and cached for this converter instance:
 * its element type, the exact size from its constraint type, and its constructor taking an
 * IEnumerable of elements.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;

namespace System.Json.Serialization
{
  public class FixedSizeImmutableArrayJsonConverter : JsonConverter
  {
    private readonly ConcurrentDictionary<Type, TypeInformation> _reflectionCache       = new ConcurrentDictionary<Type, TypeInformation>();

    public override Boolean CanConvert(Type objectType) =>
      objectType.IsGenericType && objectType.GetGenericTypeDefinition() == typeof(FixedSizeImmutableArray<,>);

    public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer)
    {
      var typeInformation = _reflectionCache.GetOrAdd(objectType, _ => new TypeInformation(objectType));
      var items = serializer.Deserialize(reader, typeof(List<>).MakeGenericType(typeInformation.ValueType));
      // For a constraint with SizeExact 4, the array [1,2,3] has Count 3 and is rejected before
      // any instance is built.
      if (((IList)items).Count != typeInformation.SizeExact) {
        throw new JsonSerializationException($"fixed size array must contain exactly {typeInformation.SizeExact} items");
      }

      return typeInformation.CreateInstance(items);
    }

    public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
    {
      var typeInformation = _reflectionCache.GetOrAdd(value.GetType(), _ => new TypeInformation(value.GetType()));
      var list = new List<Object>();
      // Items are copied into a List<Object>, so each element is serialized by its runtime type as
      // an ordinary array entry.
      foreach (var item in (IEnumerable)value) {
        list.Add(item);
      }

      serializer.Serialize(writer, list);
    }

    private class TypeInformation
    {
      private readonly ConstructorInfo _constructor;

      public TypeInformation(Type type)
      {
        var (valueType, sizeExactType, _) = type.GetGenericArguments();
        ValueType = valueType;

        // The constraint type needs a public parameterless constructor, and the instance is only
        // read for SizeExact.
        SizeExact = ((ISizeExactConstraint)Activator.CreateInstance(sizeExactType)).SizeExact;
        _constructor = type.GetConstructor(new[] { typeof(IEnumerable<>).MakeGenericType(ValueType) });
      }

      public Type ValueType { get; }
      public Int32 SizeExact { get; }

      public Object CreateInstance(Object enumerableOfItems) => _constructor.Invoke(new[] { enumerableOfItems });
    }
  }
}
