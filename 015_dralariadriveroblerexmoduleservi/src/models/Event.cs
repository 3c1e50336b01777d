using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.oblerex.module.services.api.models;

/// <summary>
/// Represents an event that occurs within the Oblerex module.
/// </summary>
public record struct Event(string Id, string InternalType, EventType Type, ISettings Settings, DateTime Timestamp, string Description = "");
