/*
 * Lazily converts each DISS access event into an InternalEvent, so each event is parsed only when
 * the caller enumerates.
 */
using dralaria.driver.diss.module.consts;
using dralaria.driver.diss.module.models;
using dralaria.driver.diss.module.models.repsonses;

namespace dralaria.driver.diss.module.extensions;

/// <summary>
///     Extension methods for converting DISS events to internal events.
/// </summary>
internal static class EventExtensions
{
    internal static IEnumerable<InternalEvent> ToInternalEvents(this EventResponse events)
    {
        foreach (var dissEvent in events.Events)
        {
            // Parse access time with timezone handling
            DateTime eventTime;
            // An access time that cannot be parsed falls back to the current local time, so the
            // event is still reported.
            if (DateTime.TryParse(dissEvent.AccessTime, out var parsedTime))
            {
                // Rewrapping the ticks marks the value as Local without shifting its clock time.
                eventTime = new DateTime(parsedTime.Ticks, DateTimeKind.Local);
            }
            else
            {
                eventTime = DateTime.Now;
            }

            // Only an exact match with the access-in code counts as access-in; every other result,
            // including an unknown one, becomes access denied.
            var eventName = dissEvent.AccessResult == DriverEvents.SOURCE_ACCESS_IN ? DriverEvents.ACCESS_IN : DriverEvents.ACCESS_DENIED;
            // For example, card 123 at Door1 with reader R1 gives "Card 123 at Door1 (R1)"; a
            // blank reader drops the part in brackets.
            var eventDescription = $"Card {dissEvent.CardNo} at {dissEvent.AccessUnit}" + 
                                 (!string.IsNullOrWhiteSpace(dissEvent.AccessReader) ? $" ({dissEvent.AccessReader})" : "");

            yield return new InternalEvent(
                eventName,
                eventName.ToLower(),
                eventDescription,
                eventTime,
                dissEvent.AccessUnit);
        }
    }
}
