/*
 * Internal device type identifiers; unlike the sibling constant classes, the class itself is
 * internal.
 */
namespace dralaria.driver.biosmart.module.consts
{
    internal static class BiosmartTypes
    {
        internal const string SMARTHUB = "AX_BIOSMART_SMARTHUB";
        internal const string PALMJET = "AX_BIOSMART_PALMJET";
    }
}
