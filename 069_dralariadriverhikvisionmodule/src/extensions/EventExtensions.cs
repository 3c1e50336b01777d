/*
 * Turns HikvisionEvent records into Event values lazily, one per source record, with the event id
 * and localized text derived from each record's CID code.
 */
using Microsoft.Extensions.Localization;
using dralaria.driver.hikvision.module.models;

namespace dralaria.driver.hikvision.module.extensions;

internal static class EventExtensions
{
    internal static IEnumerable<Event> ToInternaEvents(this IEnumerable<HikvisionEvent> events,
        IStringLocalizer localizer)
    {
        foreach (var src in events)
        {
            // An unparseable Time falls back to the current time instead of skipping the event.
            // For example, code "ab12" gives id EVENT_AB12 and localizer key event_ab12.
            var parsed = DateTimeOffset.TryParse(src.Time, out var dt);
            if (!parsed) dt = DateTimeOffset.Now;
            yield return new Event($"EVENT_{src.EventCIDCode.ToUpper()}",
                localizer[$"event_{src.EventCIDCode.ToLower()}"].Value, src.Addition, dt.LocalDateTime,
                src.DevIndex);
        }
    }
}
