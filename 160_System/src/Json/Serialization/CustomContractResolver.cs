/*
 * Extends the default Json.NET resolver with two optional hooks: a value predicate that can veto
 * each readable member, and a callback that may adjust every property contract.
 */
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace System.Json.Serialization
{
  public class CustomContractResolver : DefaultContractResolver
  {
    /// <summary>
    /// Types implementing ISerializable are then serialized by their members rather than through
    /// GetObjectData.
    /// </summary>
    public CustomContractResolver() => IgnoreSerializableInterface = true;

    public Action<JsonProperty, MemberInfo, MemberSerialization> CreatePropertyAfter { get; set; }
    public Predicate<object> ShouldSerialize { get; set; }

    protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
    {
      var result = base.CreateProperty(member, memberSerialization);

      // Members with an explicit Required setting keep their own ShouldSerialize, and the wrap is
      // only decided when the contract is built.
      if (result.IsRequiredSpecified.IsFalse() && ShouldSerialize.IsNotNull() && result.Readable) {
        var definedShouldSerialize = result.ShouldSerialize;
        result.ShouldSerialize = x =>
                                 {
                                   // An existing ShouldSerialize returning false wins; otherwise
                                   // the predicate gets the member's value, not the owning object.
                                   if (definedShouldSerialize?.Invoke(x) == false) {
                                     return false;
                                   }

                                   var value = result.ValueProvider.GetValue(x);

                                   return ShouldSerialize(value);
                                 };
      }

      CreatePropertyAfter?.Invoke(result, member, memberSerialization);

      return result;
    }
  }
}
