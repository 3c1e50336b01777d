/*
 * Record request holding a token, a begin and end time, and five arrays of event types, persons,
 * entry points, sections and section groups.
 */
namespace dralaria.driver.bolid.module.api.models;

public record GetEventsCountRequest : RequestWithToken
{
    public DateTime BeginTime { get; set; }

    public DateTime EndTime { get; set; }

    /// <summary>
    /// These arrays are nullable and default to null, while both DateTime fields default to
    /// DateTime.MinValue.
    /// </summary>
    public TEventType[]? EventTypes { get; set; }

    public TPersonData[]? Persons { get; set; }

    public TEntryPoint[]? EntryPoints { get; set; }

    public TSection[]? Sections { get; set; }

    public TSectionsGroup[]? SectionsGroups { get; set; }
}
