/*
 * Treats two exceptions as equal when runtime type, message and stack trace all match.
 */
namespace dralaria.driver.modbus.module.extensions;
internal static class ExceptionExtensions
{
    internal static bool Equal(this Exception ex, Exception exception) =>
        ex.GetType() == exception.GetType()
        && ex.Message == exception.Message
        && ex.StackTrace == exception.StackTrace;
}
