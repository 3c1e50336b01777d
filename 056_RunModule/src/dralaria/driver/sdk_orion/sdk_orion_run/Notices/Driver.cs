/*
 * Holds the driver's brand, model and assembly key, which also serves as the configuration and
 * database key, and its logging event id.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.sdk_orion.sdk_orion_run;

internal static partial class Notices
{

/// <summary>
///     Notices class;
/// </summary>
internal static class Driver
{
    internal const string BRAND = "Bolid";
    internal const string MODEL = "SDK Orion";
    internal const string ASM = "dralaria.driver.sdk_orion";

    #region Log

    /// <summary>
    /// Builds a new EventId with id 122, named after MODEL, on each access.
    /// </summary>
    internal static EventId LogId => new(122, MODEL);

    #endregion
}
}
