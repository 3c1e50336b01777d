namespace dralaria.driver.oblerex.module.services.api.models;

/// <summary>
/// Represents the configuration for a specific component or module.
/// </summary>
public readonly record struct Config(string Name, string InternalType, IDictionary<string, object> Settings, IReadOnlyCollection<Config> Children);
