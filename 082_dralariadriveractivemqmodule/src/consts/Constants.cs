/*
 * Names the driver's four unit states, which serve as state ids and, lower-cased, as localizer
 * keys, plus the event id shared by its trace logs.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.activemq.module.consts;

internal static class Constants
{
    internal const string ASM = "dralaria.driver.activemq";

    internal const string STATE_UNKNOWN      = "STATE_UNKNOWN";
    internal const string STATE_CONNECTED    = "STATE_CONNECTED";
    internal const string STATE_DISCONNECTED = "STATE_DISCONNECTED";
    internal const string STATE_ALARM        = "STATE_ALARM";

    internal static EventId LogID => new(182, "activemq");
}
