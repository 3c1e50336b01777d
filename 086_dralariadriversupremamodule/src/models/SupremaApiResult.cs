namespace dralaria.driver.suprema.module.models;

/// <summary>Outcome of a Suprema driver API call.</summary>
public record SupremaApiResult(bool Success, string? Error = null, int SkippedCount = 0);
