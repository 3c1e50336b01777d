/*
 * Brand and model text, matching the literals StrelecModule returns for Brand and Model.
 */
namespace dralaria.driver.strelec
{
    internal static class StrelecConsts
    {
        internal const string BRAND = "TELVANOR-SPECTR";
        internal const string MODEL = "Strelec-Integral";
    }
}
