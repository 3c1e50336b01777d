/*
 * Holds string constants whose values equal their own identifiers, via nameof.
 */
namespace dralaria.driver.solderel.module.consts
{
    internal static class Events
    {
        internal const string SYS_INFO = nameof(SYS_INFO);
        internal const string ERROR = nameof(ERROR);
    }
}
