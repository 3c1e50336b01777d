namespace dralaria.driver.paxton.module.models.events;

/// <summary>
/// The states of a unit, found by its "external_id" or, without one, by its uid in <see cref="ObjectId"/>.
/// </summary>
public class StateMessage
{
    public string? ExternalId { get; set; }
    public string? ObjectId { get; set; }
    public string ObjectType { get; set; } = string.Empty;
    public Dictionary<string, bool> States { get; set; } = [];
}
