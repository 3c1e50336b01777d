/*
 * Stored row keyed by Uid, holding a Guid, an event index and an optional user audit date.
 */
namespace dralaria.driver.suprema.module.service.repository;

public record SupremaSystem
{
    public required string Uid { get; set; }
    public Guid Guid { get; set; }
    public long LastEventIndex { get; set; }
    public DateTime? LastUserAuditDate { get; set; }
}
