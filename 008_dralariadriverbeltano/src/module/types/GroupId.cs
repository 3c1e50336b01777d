/*
 * Fixed numeric ids for device and key groups, with NONE as 0 and ROOT as 1.
 */
namespace dralaria.driver.beltano.module.types
{
    public enum GroupId
    {
        NONE = 0,
        ROOT = 1,

        CONVERTERS_GROUP = 2,
        LAN_CONTROLLERS_GROUP = 3,
        VIRTUAL_CONTROLLERS_GROUP = 4,
        FACETERMINALS_GROUP = 5,
        KEYS_GROUP = 6,
    }
}
