using Newtonsoft.Json;

namespace Brivimex.Validation
{
  /// <summary>Entity validation problem description.</summary>
  public class EntityValidationFailure
  {
    /// <summary>Property name.</summary>
    [JsonProperty(PropertyName = "property_name")]
    public string PropertyName { get; set; }

    /// <summary>Severity type.</summary>
    [JsonProperty(PropertyName = "severity")]
    public SeverityType Severity { get; set; } = SeverityType.Error;

    /// <summary>Error message.</summary>
    [JsonProperty(PropertyName = "error_message")]
    public string ErrorMessage { get; set; }

    /// <summary>Invalid value.</summary>
    [JsonProperty(PropertyName = "attempted_value")]
    public object AttemptedValue { get; set; }

    /// <summary>
    /// Parameterless constructor kept private so the JSON deserializer can build instances while
    /// callers must give a name and message.
    /// </summary>
    private EntityValidationFailure() { }

    /// <summary>Constructor.</summary>
    /// <param name="propertyName">Property name.</param>
    /// <param name="errorMessage">Error message.</param>
    public EntityValidationFailure(string propertyName, string errorMessage)
      : this(propertyName, errorMessage, null) { }

    /// <summary>Constructor.</summary>
    /// <param name="propertyName">Property name.</param>
    /// <param name="errorMessage">Error message.</param>
    /// <param name="attemptedValue">Invalid value.</param>
    public EntityValidationFailure(string propertyName, string errorMessage, object attemptedValue)
    {
      // Severity is not set here, so it keeps its Error default.
      PropertyName = propertyName;
      ErrorMessage = errorMessage;
      AttemptedValue = attemptedValue;
    }

    /// <inheritdoc />
    public override string ToString()
    {
      // Only the message is returned; property name and attempted value are left out.
      return ErrorMessage;
    }
  }
}
