/*
 * Leaves empty collections out of JSON output. Each property or field typed as a non-string
 * IEnumerable gets a ShouldSerialize check that reads its current value by reflection.
 */
using System.Collections;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace System.Json.Serialization
{
  public class EmptyCollectionJsonContractResolver : DefaultContractResolver
  {
    protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
    {
      var property = base.CreateProperty(member, memberSerialization);
      // Strings are excluded because they enumerate their characters, so an empty string would
      // otherwise vanish.
      if (property.PropertyType != typeof(String) && typeof(IEnumerable).IsAssignableFrom(property.PropertyType)) {
        // This replaces any ShouldSerialize the base resolver set.
        property.ShouldSerialize = instance =>
                                   {
                                     IEnumerable enumerable = null;
                                     switch (member.MemberType) {
                                       case MemberTypes.Property:
                                         // The value is read through the member that the contract
                                         // was created for.
                                         enumerable = ((PropertyInfo)member).GetValue(instance, null) as IEnumerable;
                                         break;
                                       case MemberTypes.Field:
                                         enumerable = ((FieldInfo)member).GetValue(instance) as IEnumerable;
                                         break;
                                     }

                                     // Null passes and is left to the serializer's null handling;
                                     // for an empty list MoveNext returns false, so the member is
                                     // skipped.
                                     return enumerable.IsNull() || enumerable.GetEnumerator().MoveNext();
                                   };
      }

      return property;
    }
  }
}
