namespace dralaria.driver.opc.da.module.api.model;

/// <summary>
/// Options controlling the behavior of the OPC DA Protocol Module
/// </summary>
public record OpcDaOptions()
{
    /// <summary>
    /// Ignore the OPC server timestamp and use the local system clock instead.
    /// </summary>
    public bool IgnoreTimestamp { get; init; }
}
