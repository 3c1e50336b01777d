/*
 * Defines the assembly name, the brand and model labels, and the type identifier strings for
 * BACnet system, device, object, property, rule and provider entries.
 */
namespace dralaria.driver.bacnet.module.consts
{
    /// <summary>
    /// Has no access modifier, so the class is internal to this assembly.
    /// </summary>
    class Objects
    {
        internal const string ASM_NAME = "dralaria.driver.bacnet";
        internal const string BACNET_SYSTEM = "AX_BACNET_SYSTEM";
        internal const string BRAND = "Generic-protocols";
        internal const string MODEL = "BACnet Client";

        internal const string BACNET = "AX_BACNET";
        internal const string BACNET_DEVICE = "AX_BACNET_DEVICE";
        internal const string BACNET_OBJECT = "AX_BACNET_OBJECT";
        internal const string BACNET_PROPERTY = "AX_BACNET_PROPERTY";
        internal const string BACNET_RULE = "AX_BACNET_RULE";

        internal const string BACNET_PROVIDER = "AX_BACNET_PROVIDER";
        internal const string BACNET_PROVIDER_PROP = "AX_BACNET_PROVIDER_PROP";
    }
}
