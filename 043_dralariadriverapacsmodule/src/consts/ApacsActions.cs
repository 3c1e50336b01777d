/*
 * Defines the driver's action codes and translates each one into an APACS command name through
 * GetApacsCommand. The translation is one exact, case-sensitive string switch. Any code not
 * listed, including null, falls to the discard arm and throws ArgumentException.
 */
namespace dralaria.driver.apacs.module.consts
{
    /// <summary>
    /// Provider for apacs action.
    /// </summary>
    internal static class ApacsActions
    {
        /// <summary>
        /// Each constant's value is its own name, so a caller can pass the literal text; for
        /// example "ACT_RELAY_ON" returns "cmdRelayOn".
        /// </summary>
        internal const string ACT_RELAY_ON = "ACT_RELAY_ON";
        internal const string ACT_RELAY_OFF = "ACT_RELAY_OFF";
        /// <summary>
        /// This is the only code without the ACT_ prefix, and it maps to cmdKGGetDeviceTime.
        /// </summary>
        internal const string GET_TIME = "GET_TIME";
        internal const string ACT_DOOR_BLOCK = "ACT_DOOR_BLOCK";
        internal const string ACT_DOOR_FIX_OPEN = "ACT_DOOR_FIX_OPEN";
        internal const string ACT_DETECTOR_CONNECT = "ACT_DETECTOR_CONNECT";
        internal const string ACT_DETECTOR_DISCONNECT = "ACT_DETECTOR_DISCONNECT";
        internal const string ACT_ARM = "ACT_ARM";
        internal const string ACT_DISARM = "ACT_DISARM";
        internal const string ACT_RESET_ALARM = "ACT_RESET_ALARM";
        internal const string ACT_REACTIVATE_CONTROLLER_GROUP = "ACT_REACTIVATE_CONTROLLER_GROUP";
        internal const string ACT_REACTIVATE_CLUSTER = "ACT_REACTIVATE_CLUSTER";
        /// <summary>
        /// Controller, terminal, device and plain reactivation all map to the same cmdReactivate,
        /// so the returned command alone does not show which level was meant; the group and cluster
        /// variants above keep their own commands.
        /// </summary>
        internal const string ACT_REACTIVATE_CONTROLLER = "ACT_REACTIVATE_CONTROLLER";
        internal const string ACT_REACTIVATE_TERMINAL = "ACT_REACTIVATE_TERMINAL";
        internal const string ACT_REACTIVATE_DEVICE = "ACT_REACTIVATE_DEVICE";
        internal const string ACT_REFRESH_STATUS = "ACT_REFRESH_STATUS";
        internal const string ACT_REACTIVATE = "ACT_REACTIVATE";
        internal const string ACT_ENABLE_POLL = "ACT_ENABLE_POLL";
        internal const string ACT_DISABLE_POLL = "ACT_DISABLE_POLL";
        internal const string ACT_LOCK = "ACT_LOCK";
        /// <summary>
        /// Returned names keep their exact casing; for example this code yields cmdCardAndPIN with
        /// PIN in upper case.
        /// </summary>
        internal const string ACT_CARD_AND_PIN = "ACT_CARD_AND_PIN";
        internal const string ACT_CARD_OR_PIN = "ACT_CARD_OR_PIN";
        /// <summary>
        /// ACT_CODE_ORGANIZATION translates to cmdFCOnly.
        /// </summary>
        internal const string ACT_CODE_ORGANIZATION = "ACT_CODE_ORGANIZATION";
        /// <summary>
        /// ACT_OPEN translates to cmdUnlock, a name not built from the constant.
        /// </summary>
        internal const string ACT_OPEN = "ACT_OPEN";
        internal const string ACT_ONLY_CARD = "ACT_ONLY_CARD";
        internal const string ACT_PASS_CYCLE = "ACT_PASS_CYCLE";
        /// <summary>
        /// ACT_LOCK_EMULATION translates to cmdCipher.
        /// </summary>
        internal const string ACT_LOCK_EMULATION = "ACT_LOCK_EMULATION";
        internal const string ACT_SET_FROM_CONFIG = "ACT_SET_FROM_CONFIG";
        internal const string ACT_PULSE = "ACT_PULSE";
        /// <summary>
        /// The additional relay codes map to cmdOn and cmdOff, which are separate from the
        /// cmdRelayOn and cmdRelayOff used by the main relay codes.
        /// </summary>
        internal const string ACT_ADDITIONAL_RELAY_ON = "ACT_ADDITIONAL_RELAY_ON";
        internal const string ACT_ADDITIONAL_RELAY_OFF = "ACT_ADDITIONAL_RELAY_OFF";

        /// <summary>
        /// Convers action code to apacs command.
        /// </summary>
        /// <param name="commandId">Action code.</param>
        internal static string GetApacsCommand(string commandId) => commandId switch
        {
            ACT_RELAY_ON => "cmdRelayOn",
            ACT_RELAY_OFF => "cmdRelayOff",
            GET_TIME => "cmdKGGetDeviceTime",
            ACT_DOOR_BLOCK => "cmdDoorBlock",
            ACT_DOOR_FIX_OPEN => "cmdDoorFixOpen",
            ACT_DETECTOR_CONNECT => "cmdConnect",
            ACT_DETECTOR_DISCONNECT => "cmdDisconnect",
            ACT_ARM => "cmdArm",
            ACT_DISARM => "cmdDisarm",
            ACT_RESET_ALARM => "cmdKGResetAlarm",
            ACT_REACTIVATE_CONTROLLER_GROUP => "cmdContrGroupReactivate",
            ACT_REACTIVATE_CLUSTER => "cmdClusterReactivate",
            ACT_REACTIVATE_CONTROLLER => "cmdReactivate",
            ACT_REACTIVATE_TERMINAL => "cmdReactivate",
            ACT_REACTIVATE_DEVICE => "cmdReactivate",
            ACT_REFRESH_STATUS => "cmdRefreshStatus",
            ACT_REACTIVATE => "cmdReactivate",
            ACT_ENABLE_POLL => "cmdEnablePoll",
            ACT_DISABLE_POLL => "cmdDisablePoll",
            ACT_LOCK => "cmdLock",
            ACT_CARD_AND_PIN => "cmdCardAndPIN",
            ACT_CARD_OR_PIN => "cmdCardOrPIN",
            ACT_CODE_ORGANIZATION => "cmdFCOnly",
            ACT_OPEN => "cmdUnlock",
            ACT_ONLY_CARD => "cmdCardOnly",
            ACT_PASS_CYCLE => "cmdOnePass",
            ACT_LOCK_EMULATION => "cmdCipher",
            ACT_SET_FROM_CONFIG => "cmdSetFromCfg",
            ACT_PULSE => "cmdPulse",
            ACT_ADDITIONAL_RELAY_ON => "cmdOn",
            ACT_ADDITIONAL_RELAY_OFF => "cmdOff",
            _ => throw new ArgumentException($"Unknown action: {commandId}")
        };
    }
}
