/*
 * Defines the event names as strings. They cover tree build and config sync outcomes, link state,
 * command confirmations and an incorrect-event marker. Each value equals its constant's name.
 */
namespace RunModule.talnemex_run
{
    internal static class StrelecEvents
    {
        internal const string TREE_BUILD_COMPLETE = "TREE_BUILD_COMPLETE";
        internal const string SYNCH_CONFIG_BEGIN = "SYNCH_CONFIG_BEGIN";
        /// <summary>
        /// The text is spelled SUCESS, as in the constant's name, so any string matched against it
        /// must use that exact spelling.
        /// </summary>
        internal const string SYNCH_CONFIG_SUCESS = "SYNCH_CONFIG_SUCESS";
        internal const string SYNCH_CONFIG_FAIL = "SYNCH_CONFIG_FAIL";
        internal const string NORMAL_LINK = "NORMAL_LINK";
        internal const string LOST_LINK = "LOST_LINK";

        /// <summary>
        /// Each COMMAND_ event is a StrelecReacts name with COMMAND_ in front. For example, ARM
        /// becomes COMMAND_ARM and LED_OFF becomes COMMAND_LED_OFF. Not every reaction has one:
        /// SYNCH_CONFIG, RECONNECT, REPLACE_CONTROLLER and UPDATE_STATE do not.
        /// </summary>
        internal const string COMMAND_ARM = "COMMAND_ARM";
        internal const string COMMAND_DISARM = "COMMAND_DISARM";
        internal const string COMMAND_RESET = "COMMAND_RESET";
        internal const string COMMAND_REARM = "COMMAND_REARM";
        internal const string COMMAND_DISARM_DURESS = "COMMAND_DISARM_DURESS";
        internal const string COMMAND_ACTIVATE = "COMMAND_ACTIVATE";
        internal const string COMMAND_DEACTIVATE = "COMMAND_DEACTIVATE";
        internal const string COMMAND_START_ALL_RELAY = "COMMAND_START_ALL_RELAY";
        internal const string COMMAND_STOP_ALL_RELAY = "COMMAND_STOP_ALL_RELAY";
        internal const string COMMAND_WINK = "COMMAND_WINK";
        internal const string COMMAND_SET_TIME = "COMMAND_SET_TIME";
        internal const string COMMAND_LED_RED = "COMMAND_LED_RED";
        internal const string COMMAND_LED_GREEN = "COMMAND_LED_GREEN";
        internal const string COMMAND_LED_OFF = "COMMAND_LED_OFF";
        internal const string COMMAND_BYPASS = "COMMAND_BYPASS";
        internal const string COMMAND_UNBYPASS = "COMMAND_UNBYPASS";
        internal const string COMMAND_TEST = "COMMAND_TEST";

        /// <summary>
        /// Its value has no COMMAND_ or link prefix, so it cannot collide with any other event name
        /// here.
        /// </summary>
        internal const string INCORRECT_EVENT = "INCORRECT_EVENT";
    }
}
