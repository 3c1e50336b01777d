/*
 * Holds the EventId shared by this module's log entries.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.lib.metrics.module;

internal static class MetricConstants
{
    internal static EventId LogId = new(170, "Metrics");
}
