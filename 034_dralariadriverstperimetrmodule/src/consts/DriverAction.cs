/*
 * Defines string identifiers for four driver actions: acknowledge, arm, disarm and time
 * synchronization.
 */
namespace dralaria.driver.st_perimetr.module.consts
{
    internal class DriverAction
    {
        internal const string ACKNOWLEDGE = "ACKNOWLEDGE";

        internal const string ARM = "ARM";

        internal const string DISARM = "DISARM";

        internal const string SYNC_TIME = "SYNC_TIME";
    }
}
