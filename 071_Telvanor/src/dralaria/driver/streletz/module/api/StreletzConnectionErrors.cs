namespace dralaria.driver.streletz.module.api;

/// <summary>
/// Helpers for classifying connection-related exceptions.
/// </summary>
internal static class StreletzConnectionErrors
{
    /// <summary>
    /// Determines whether the exception chain indicates a transient condition likely to resolve on retry
    /// (e.g. automatic reconnection in progress, or temporarily unable to invoke).
    /// </summary>
    /// <param name="ex">The root exception to inspect.</param>
    /// <returns>True if the exception is treated as transient; otherwise false.</returns>
    internal static bool IsTransient(Exception ex)
    {
        // The whole InnerException chain is walked, so a transient cause wrapped inside outer
        // exceptions still counts as transient.
        for (Exception? e = ex; e != null; e = e.InnerException)
        {
            // The check uses case-insensitive substring matches on the message text, so any change
            // to the wording of those messages changes the result.
            if (e.Message.Contains("reconnecting", StringComparison.OrdinalIgnoreCase)
                || e.Message.Contains("not connected", StringComparison.OrdinalIgnoreCase)
                || e.Message.Contains("No connection", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }

        // Any exception that does not match, including an exception with no inner chain, is
        // treated as lasting and not retried.
        return false;
    }
}
