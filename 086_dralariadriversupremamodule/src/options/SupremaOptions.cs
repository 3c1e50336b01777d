namespace dralaria.driver.suprema.module.options;

/// <summary>
/// Suprema driver options.
/// </summary>
internal record SupremaOptions
{
    /// <summary>
    /// Enable or disable server certificate validation.
    /// </summary>
    public bool ValidateCertificate { get; init; } = true;

    /// <summary>
    /// External field to custom param mappings.
    /// </summary>
    public IReadOnlyList<CustomFieldMappingOptions> CustomFieldMappings { get; init; } = Array.Empty<CustomFieldMappingOptions>();
}
