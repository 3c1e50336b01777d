namespace dralaria.driver.paxton.module.models.events;

/// <summary>
/// An event of the server for the unit whose "external_id" is <see cref="ObjectId"/>.
/// </summary>
public class EventMessage
{
    public string ObjectId { get; set; } = string.Empty;
    public string ObjectType { get; set; } = string.Empty;
    public string? Event { get; set; }
    public string EventDetails { get; set; } = string.Empty;
    public DateTime? OccuredTime { get; set; }
}
