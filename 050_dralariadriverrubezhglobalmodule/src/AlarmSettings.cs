/*
 * Immutable record of five alarm access settings that System.Text.Json maps to the camelCase names
 * in the attributes; its single public constructor, whose parameter names match the properties,
 * lets the serializer build instances, and Deconstruct returns the values in constructor order.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;


namespace dralaria.driver.rubezh_global.module.models
{
  /// <summary>
  /// Synthesized record equality compares the two lists by reference, so instances whose lists hold
  /// equal items are not equal.
  /// </summary>
  public record AlarmSettings
  {
    [JsonPropertyName("codeReaderEnterType")]
    public int CodeReaderEnterType { get; init; }

    /// <summary>
    /// Elements typed as object are read by System.Text.Json as JsonElement values.
    /// </summary>
    [JsonPropertyName("codeUIDs")]
    public IReadOnlyList<object> CodeUIDs { get; init; }

    [JsonPropertyName("cardUIDs")]
    public IReadOnlyList<object> CardUIDs { get; init; }

    [JsonPropertyName("accessLevel")]
    public int AccessLevel { get; init; }

    [JsonPropertyName("useAccessLevel")]
    public bool UseAccessLevel { get; init; }

    public AlarmSettings(
      int CodeReaderEnterType,
      IReadOnlyList<object> CodeUIDs,
      IReadOnlyList<object> CardUIDs,
      int AccessLevel,
      bool UseAccessLevel)
    {
      this.CodeReaderEnterType = CodeReaderEnterType;
      this.CodeUIDs = CodeUIDs;
      this.CardUIDs = CardUIDs;
      this.AccessLevel= AccessLevel;
      this.UseAccessLevel = UseAccessLevel;
    }

    public void Deconstruct(
      out int CodeReaderEnterType,
      out IReadOnlyList<object> CodeUIDs,
      out IReadOnlyList<object> CardUIDs,
      out int AccessLevel,
      out bool UseAccessLevel)
    {
      CodeReaderEnterType = this.CodeReaderEnterType;
      CodeUIDs = this.CodeUIDs;
      CardUIDs = this.CardUIDs;
      AccessLevel = this.AccessLevel;
      UseAccessLevel = this.UseAccessLevel;
    }
  }
}
