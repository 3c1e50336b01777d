/*
 * Holds the type strings given to units. NodeUnitConverter picks the site, control unit, door and
 * reader types from here.
 */
namespace dralaria.driver.aurora.module
{
    internal static class Objects
    {
        /// <summary>
        /// NodeUnitConverter passes the same literal "AURORA_SERVER" directly to CreateUnit rather
        /// than referring to this constant.
        /// </summary>
        internal const string SERVER = "AURORA_SERVER";

        internal const string SITE = "AURORA_SITE";

        internal const string CONTROL_UNIT = "AURORA_DOOR_CONTROL_UNIT";

        internal const string DOOR = "AURORA_DOOR";

        internal const string READER = "AURORA_READER";
    }
}
