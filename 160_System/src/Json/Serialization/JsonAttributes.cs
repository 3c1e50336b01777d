/*
 * Resolves the JSON names of a type and of its properties from their attributes.
 */
using System.Linq.Expressions;
using Newtonsoft.Json;

namespace System.Json.Serialization
{
  public static class JsonAttributes<T>
  {
    /// <summary>
    /// Gets the value of the type's name attribute.
    /// </summary>
    public static string TypeName => typeof(T).GetNameAttributeValue();

    public static string GetPropertyName<TProperty>(Expression<Func<T, TProperty>> propertySelector)
    {
      // Only a direct member access such as x => x.Name is accepted. A boxing selector like x =>
      // (object)x.Id has a Convert body and throws.
      if (!(propertySelector.Body is MemberExpression memberExp)) throw new ArgumentException("expression must select a property");
      var attribute = Attributes.GetPropertyAttribute<T, TProperty, JsonPropertyAttribute>(propertySelector, true);
      return attribute?.PropertyName ?? memberExp.Member.Name;
    }
  }
}
