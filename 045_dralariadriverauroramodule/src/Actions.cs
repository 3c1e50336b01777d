/*
 * Names the commands a unit can be asked to perform. Each constant uses nameof, so its value is
 * its own name; for example, LOCK_ALL holds "LOCK_ALL".
 */
using dralaria.driver.aurora.module.domain;

namespace dralaria.driver.aurora.module
{
    internal static class Actions
    {
        internal const string LOCK_ALL = nameof(LOCK_ALL);
        internal const string UNLOCK_ALL = nameof(UNLOCK_ALL);
        internal const string LOCK = nameof(LOCK);
        internal const string UNLOCK = nameof(UNLOCK);
        internal const string PULSE = nameof(PULSE);
        internal const string TIMED_UNLOCK = nameof(TIMED_UNLOCK);
        internal const string REVERT_TO_SCHEDULE_SETTING = nameof(REVERT_TO_SCHEDULE_SETTING);
    }
}
