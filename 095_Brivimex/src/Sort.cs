using System.Linq.Expressions;

using Newtonsoft.Json;

namespace Brivimex
{
  /// <summary>A sorting instruction.</summary>
  public class Sort
  {
    /// <summary>
    /// Stored already converted, so reads return the converted form, not the raw JSON value.
    /// </summary>
    private string? _propertyName;

    /// <summary>Property name to sort, converted to PascalCase automatically.</summary>
    [JsonProperty(PropertyName = "property_name")]
    public string? PropertyName
    {
      get => _propertyName;
      // The snake_case name from JSON is turned into the property-name form at assignment.
      set => _propertyName = value.FromSnakeCase();
    }

    /// <summary>Gets the custom sort expression.</summary>
    /// <returns>A sort expression.</returns>
    public virtual Expression GetCustomSortExpression() => null;

    /// <summary>Sort order.</summary>
    [JsonProperty(PropertyName = "order")]
    public OrderType Order { get; set; } = OrderType.Desc;
  }
}
