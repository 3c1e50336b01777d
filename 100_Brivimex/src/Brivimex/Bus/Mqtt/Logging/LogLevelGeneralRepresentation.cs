/*
 * Maps each LogLevel to a short lowercase name and back, so levels appear as text in JSON payloads
 * and MQTT topics instead of enum numbers.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.Extensions.Logging;

namespace Brivimex.Bus.Mqtt.Logging
{
    public static class LogLevelGeneralRepresentation
    {
        private static readonly Dictionary<LogLevel, string> _levelToRepresentation = new Dictionary<LogLevel, string>()
        {
            { LogLevel.Trace, "trace" },
            { LogLevel.Debug, "debug" },
            { LogLevel.Information, "info" },
            { LogLevel.Warning, "warning" },
            { LogLevel.Error, "error" },
            { LogLevel.Critical, "critical" },
            { LogLevel.None, "none" }
        };

        /// <summary>
        /// Reverse table built from the forward one with invariant case-insensitive keys, so
        /// "INFO", "Info" and "info" all give LogLevel.Information.
        /// </summary>
        private static readonly Dictionary<string, LogLevel> _representationToLevel = _levelToRepresentation.ToDictionary(x => x.Value, x => x.Key, System.StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// The indexer throws KeyNotFoundException for a LogLevel not among the seven entries, such
        /// as (LogLevel)42.
        /// </summary>
        public static string ToString(LogLevel value) => _levelToRepresentation[value];

        public static LogLevel FromString(string value)
        {
            value.CheckIsNotNullOrWhitespace();

            // Text with no match, such as "verbose", ends here with an InvalidOperationException.
            if (!_representationToLevel.ContainsKey(value))
                throw new System.InvalidOperationException($"\"{value}\" is not a valid LogLevel representation");
            return _representationToLevel[value];
        }
    }
}
