/*
 * Holds a shared static logger that stays unset until other code assigns it.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.satel_ethma.module.impl;

internal static class Logger
{
    #region Properties

    /// <value>The log.</value>
    public static ILogger Log { get; set; } = default!;

    #endregion
}
