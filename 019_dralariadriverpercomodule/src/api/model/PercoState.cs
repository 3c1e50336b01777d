// ReSharper disable InconsistentNaming

namespace dralaria.driver.perco.module.api.model;

/// <summary>
/// Generated equality compares States by array reference, not element contents.
/// </summary>
public record struct PercoState(int ResourceId, string ResourceType, int Direction, string[] States);
