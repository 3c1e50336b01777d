/*
 * Defines state names. IDLE is set on the root at start; the second group holds general and alarm
 * states, and the third holds partition, automatics, fire system and link conditions. Each value
 * equals its constant's name.
 */
namespace RunModule.talnemex_run
{
    internal static class StrelecStates
    {
        /// <summary>
        /// StrelecModule.PostInitialize sets the root state with the literal "IDLE", which matches
        /// this value.
        /// </summary>
        internal const string IDLE = "IDLE";

        internal const string UNKNOWN = "UNKNOWN";
        internal const string NORMAL = "NORMAL";
        internal const string GUARD_ALARM = "GUARD_ALARM";
        internal const string TECHNOLOGICAL_ALARM = "TECHNOLOGICAL_ALARM";
        internal const string FIRE_ALARM = "FIRE_ALARM";
        internal const string FIRE_ATTENTION = "FIRE_ATTENTION";
        internal const string BREAKING = "BREAKING";
        internal const string DISREPAIR = "DISREPAIR";
        internal const string COMPULSION = "COMPULSION";

        /// <summary>
        /// ARM, REARM and ACTIVATE have the same text as reactions in StrelecReacts, so a bare
        /// string can be read as either a state or a reaction.
        /// </summary>
        internal const string ARM = "ARM";
        internal const string ROUND = "ROUND";
        internal const string PANIC = "PANIC";
        internal const string DELAY = "DELAY";
        internal const string REARM = "REARM";
        internal const string BLOCK = "BLOCK";
        internal const string AUTOMATICS_ON = "AUTOMATICS_ON";
        internal const string ACTIVATE = "ACTIVATE";
        internal const string UPA_FIRE = "UPA_FIRE";
        internal const string UPA_START = "UPA_START";
        internal const string UPA_DISREPAIR = "UPA_DISREPAIR";
        internal const string UPA_BLOCK = "UPA_BLOCK";
        internal const string DV = "DV";
        internal const string OP = "OP";
        internal const string RP = "RP";
        internal const string VIOLATION = "VIOLATION";
        internal const string FIRE = "FIRE";
        internal const string SUBSTITUTION = "SUBSTITUTION";
        /// <summary>
        /// The text NOLINK differs from the event name LOST_LINK, so the state and the event cannot
        /// be matched by text.
        /// </summary>
        internal const string NOLINK = "NOLINK";
    }
}
