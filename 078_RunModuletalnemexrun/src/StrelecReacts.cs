/*
 * Defines the reaction names the driver handles. They cover tree build and config sync, reconnect,
 * controller replacement, setting time, arming and relay commands, state update, LEDs, bypass and
 * test. Each value equals its constant's name.
 */
namespace RunModule.talnemex_run
{
    internal static class StrelecReacts
    {
        /// <summary>
        /// It has the same text as the StrelecEvents event of that name, so the string alone does
        /// not say whether it is an event or a reaction.
        /// </summary>
        internal const string TREE_BUILD_COMPLETE = "TREE_BUILD_COMPLETE";
        internal const string SYNCH_CONFIG = "SYNCH_CONFIG";
        internal const string RECONNECT = "RECONNECT";
        internal const string REPLACE_CONTROLLER = "REPLACE_CONTROLLER";
        internal const string SET_TIME = "SET_TIME";
        internal const string ARM = "ARM";
        internal const string DISARM = "DISARM";
        internal const string RESET = "RESET";
        internal const string REARM = "REARM";
        internal const string DISARM_DURESS = "DISARM_DURESS";
        internal const string ACTIVATE = "ACTIVATE";
        internal const string DEACTIVATE = "DEACTIVATE";
        internal const string START_ALL_RELAY = "START_ALL_RELAY";
        internal const string STOP_ALL_RELAY = "STOP_ALL_RELAY";
        internal const string UPDATE_STATE = "UPDATE_STATE";
        internal const string WINK = "WINK";
        internal const string LED_GREEN = "LED_GREEN";
        internal const string LED_RED = "LED_RED";
        internal const string LED_OFF = "LED_OFF";
        internal const string BYPASS = "BYPASS";
        internal const string UNBYPASS = "UNBYPASS";
        internal const string TEST = "TEST";
    }
}
