/*
 * Mutable event record with a long id, a type string and what, when, where and who fields;
 * equality compares all six values.
 */
namespace dralaria.driver.solderel.module.api.models;

public record struct SoldeRelEvent(long EventId, string InternalType, string What, DateTime When, string Where, string Who)
{
    public long EventId { get; set; } = EventId;
    public string InternalType { get; set; } = InternalType;
    public string What { get; set; } = What;
    public DateTime When { get; set; } = When;
    public string Where { get; set; } = Where;
    public string Who { get; set; } = Who;
}
