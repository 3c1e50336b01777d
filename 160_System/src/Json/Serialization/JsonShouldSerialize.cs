/*
 * Lets a class or struct name, through an attribute, an analyzer that decides whether its values
 * are written. The analyzer is created with a parameterless constructor and cached per type.
 */
using System.Json.Serialization;

namespace System.Json.Serialization
{
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false)]
  public sealed class JsonShouldSerializeAttribute : Attribute
  {
    public JsonShouldSerializeAttribute(Type analyzerType)
    {
      this.AnalyzerType = analyzerType;
    }

    public Type AnalyzerType { get; }
  }

  public abstract class JsonShouldSerialize
  {
    public abstract bool ShouldSerialize(object value);
    public abstract bool CanAnalyze(Type type);
  }

  public abstract class JsonShouldSerialize<T> : JsonShouldSerialize
  {
    public abstract bool ShouldSerialize(T value);

    public sealed override bool ShouldSerialize(object value)
    {
      // Null passes only when T is a nullable type. A value of any other type throws instead of
      // returning false.
      var isT = value.IsNull() ? typeof(T).IsNullableType() : value.Is<T>();
      if (isT.IsFalse()) throw new Newtonsoft.Json.JsonSerializationException($"cannot analyze specified value. expected {typeof(T)}");
      return this.ShouldSerialize((T)value);
    }

    public sealed override bool CanAnalyze(Type type) => typeof(T).IsAssignableFrom(type);
  }
}
