/*
 * Holds the library's assembly name and the EventId used to tag its log entries.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.lib.driver.module.consts;

internal static class LibDriver
{
    public const string ASM = "dralaria.lib.driver";

    /// <summary>
    /// A new EventId is built on each access.
    /// </summary>
    public static EventId LogID => new(13, "libdriver");
}
