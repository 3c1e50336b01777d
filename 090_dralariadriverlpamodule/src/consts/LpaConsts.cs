using Microsoft.Extensions.Logging;

namespace dralaria.driver.lpa.module.consts;

/// <summary>
/// Driver constants
/// </summary>
internal static class LpaConsts
{
    /// <summary>
    /// Log base event id
    /// </summary>
    internal static EventId LogId = new(149, "LPA");

    /// <summary>
    /// Driver brand
    /// </summary>
    internal const string BRAND = "LUIS";

    /// <summary>
    /// Driver model
    /// </summary>
    internal const string MODEL = "LPA";

    /// <summary>
    /// Driver version
    /// </summary>
    internal const string VERSION = "1.0.0";

    /// <summary>
    /// Driver assembly name
    /// </summary>
    internal const string ASM_NAME = "dralaria.driver.lpa";

    /// <summary>
    /// Driver service owner
    /// </summary>
    internal const string SERVICE_OWNER = "AX_LPA"; 
}
