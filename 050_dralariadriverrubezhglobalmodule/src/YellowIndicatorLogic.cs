/*
 * Immutable record of yellow indicator logic: three clause groups, kept as untyped dynamic values,
 * plus one boolean flag, each mapped to an explicit JSON name.
 */
#region

using System.Text.Json.Serialization;

// ReSharper disable CheckNamespace

#endregion

namespace dralaria.driver.rubezh_global.module.models;

public record YellowIndicatorLogic(
  [property: JsonPropertyName("blink1ClausesGroup")]
  dynamic Blink1ClausesGroup,
  [property: JsonPropertyName("blink3ClausesGroup")]
  dynamic Blink3ClausesGroup,
  [property: JsonPropertyName("offClausesGroup")]
  dynamic OffClausesGroup,
  [property: JsonPropertyName("useOffCounterLogic")]
  bool UseOffCounterLogic
);
