/*
 * Configuration options holding an optional array of event mappings, each pairing an original
 * event ID with a shorter one.
 */
namespace dralaria.driver.apacs.module.models
{
    public class ApacsOptions
    {
        public EventsMap EventsMap { get; set; } = new EventsMap();
    }

    public class EventsMap
    {
        /// <summary>
        /// Models may be null even though EventsMap itself starts non-null.
        /// </summary>
        public EventOption[]? Models {get; set;}
    }

    public class EventOption
    {
        public string originalEventId { get; init; } = string.Empty;
        public string shortEventId { get; init; } = string.Empty;
    }
}
