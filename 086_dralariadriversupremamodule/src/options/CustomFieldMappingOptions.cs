namespace dralaria.driver.suprema.module.options;

/// <summary>
/// Single external field → Suprema ACS custom param.
/// </summary>
internal record CustomFieldMappingOptions
{
  /// <summary>
  /// ExternalFieldId and Transform default to empty, but VehicleProperty and TargetParamId have no
  /// default and can be null.
  /// </summary>
  public string ExternalFieldId { get; init; } = string.Empty;
  public string Transform { get; init; } = string.Empty;
  public string VehicleProperty { get; init; }
  public string TargetParamId { get; init; }
}
