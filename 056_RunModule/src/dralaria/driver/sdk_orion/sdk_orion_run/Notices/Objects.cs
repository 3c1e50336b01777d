/*
 * Defines constant brand and model strings for the driver, nested inside the partial Notices
 * class.
 */
namespace dralaria.driver.sdk_orion.sdk_orion_run
{
    internal static partial class Notices
    {
#pragma warning restore IDE1006 // Наименования стилей
    internal static class Objects
#pragma warning restore IDE1006 // Наименования стилей
    {
        internal const string BRAND = "Bolid";
        internal const string MODEL = "SdkOrion";
    }
}
}
