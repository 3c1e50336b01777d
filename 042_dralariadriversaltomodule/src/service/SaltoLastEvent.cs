using System.Linq;

namespace dralaria.driver.salto.module.service;
/// <summary>
/// Stores the last event read from a Salto server.
/// </summary>
public record SaltoLastEvent
{
    /// <summary>
    /// Primary key, so each server keeps a single last-event row.
    /// </summary>
    public string SaltoServerId { get; set; } = string.Empty;
    public string LastEventDateTime { get; set; } = string.Empty;
    public int LastEventId { get; set; } = 0;
}
