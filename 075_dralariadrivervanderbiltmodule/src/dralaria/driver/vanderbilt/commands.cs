/*
 * Command name constants, grouped by target: area, panel and zone. Each value is the same text as
 * its identifier.
 */
namespace dralaria.driver.vanderbilt;

internal static class Commands
{
    internal static class Area
    {
        internal const string UNSET = "UNSET";
        internal const string PARTSET_A = "PARTSET_A";
        internal const string PARTSET_B = "PARTSET_B";
        internal const string FULLSET = "FULLSET";
        internal const string RESTORE = "RESTORE";
    }
    
    internal static class Panel
    {
        internal const string SILENCE_ALL_BELLS = "SILENCE_ALL_BELLS";
        internal const string CLEAR_ALL_ALERTS = "CLEAR_ALL_ALERTS";
        internal const string SEND_TIME = "SEND_TIME";
    }
    
    internal static class Zone
    {
        internal const string INHIBIT = "INHIBIT";
        internal const string DE_INHIBIT = "DE_INHIBIT";
        internal const string ISOLATE = "ISOLATE";
        internal const string DE_ISOLATE = "DE_ISOLATE";
        /// <summary>
        /// Area.RESTORE has the same text, so code must name the enclosing class to pick one.
        /// </summary>
        internal const string RESTORE = "RESTORE";
    }
    
}
