/*
 * Holds the fixed strings the driver shares: its identity values, parameter keys, unit type names,
 * action names, state and action-result strings, and the event id attached to its log calls. Every
 * value is a compile-time constant except LogID. The repository passes LogID to its log calls, and
 * the DI module uses ASM as the name of the configuration section that turns the driver on.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_r3.module
{
    public static class DriverConstants
    {
        /// <summary>
        /// RubezhR3Di registers the driver's services only if the configuration has a section with
        /// exactly this name, so renaming it changes which section enables the driver.
        /// </summary>
        internal const string ASM = "dralaria.driver.rubezh_r3";
        internal const string OWNER = "AX_RUBEZH_R3";
        internal const string VERSION = "1.0.0";
        internal const string BRAND = "Rubezh";
        internal const string MODEL = "R3";
        internal const string ROOT = "AX_RUBEZH_R3";
        /// <summary>
        /// Parameter key names are internal, so only this assembly can refer to them, unlike the
        /// public type and action names below.
        /// </summary>
        internal const string PARAM_ADDRESS = "address";
        internal const string PARAM_PORT = "port";
        internal const string PARAM_CLIENT_PORT = "client_port";
        internal const string PARAM_GUID = "guiddevice";
        internal const string PARAM_CLASS_GUID = "classguid";


        // units

        public const string TYPE_AX_RUBEZH_R3_LOOP = "AX_RUBEZH_R3_LOOP";

        /// <summary>
        /// Each type value equals its constant name without the TYPE_ prefix and starts with the
        /// same text as OWNER and ROOT; the controller, channel and USB controller groups repeat
        /// the same sensor, relay, loop, loop sensor and loop relay suffixes.
        /// </summary>
        public const string TYPE_AX_RUBEZH_R3_CONTROLLER = "AX_RUBEZH_R3_CONTROLLER";
        public const string TYPE_AX_RUBEZH_R3_CONTROLLER_SENSOR = "AX_RUBEZH_R3_CONTROLLER_SENSOR";
        public const string TYPE_AX_RUBEZH_R3_CONTROLLER_RELAY = "AX_RUBEZH_R3_CONTROLLER_RELAY";
        public const string TYPE_AX_RUBEZH_R3_CONTROLLER_LOOP = "AX_RUBEZH_R3_CONTROLLER_LOOP";
        public const string TYPE_AX_RUBEZH_R3_CONTROLLER_LOOP_SENSOR = "AX_RUBEZH_R3_CONTROLLER_LOOP_SENSOR";
        public const string TYPE_AX_RUBEZH_R3_CONTROLLER_LOOP_RELAY = "AX_RUBEZH_R3_CONTROLLER_LOOP_RELAY";

        /// <summary>
        /// CHANNEL after the common prefix keeps each of these six values distinct from its
        /// controller counterpart.
        /// </summary>
        public const string TYPE_AX_RUBEZH_R3_CHANNEL = "AX_RUBEZH_R3_CHANNEL";
        public const string TYPE_AX_RUBEZH_R3_CHANNEL_CONTROLLER = "AX_RUBEZH_R3_CHANNEL_CONTROLLER";
        public const string TYPE_AX_RUBEZH_R3_CHANNEL_CONTROLLER_SENSOR = "AX_RUBEZH_R3_CHANNEL_CONTROLLER_SENSOR";
        public const string TYPE_AX_RUBEZH_R3_CHANNEL_CONTROLLER_RELAY = "AX_RUBEZH_R3_CHANNEL_CONTROLLER_RELAY";
        public const string TYPE_AX_RUBEZH_R3_CHANNEL_CONTROLLER_LOOP = "AX_RUBEZH_R3_CHANNEL_CONTROLLER_LOOP";
        public const string TYPE_AX_RUBEZH_R3_CHANNEL_CONTROLLER_LOOP_SENSOR = "AX_RUBEZH_R3_CHANNEL_CONTROLLER_LOOP_SENSOR";
        public const string TYPE_AX_RUBEZH_R3_CHANNEL_CONTROLLER_LOOP_RELAY = "AX_RUBEZH_R3_CHANNEL_CONTROLLER_LOOP_RELAY";

        public const string TYPE_AX_RUBEZH_R3_USB_CONTROLLER = "AX_RUBEZH_R3_USB_CONTROLLER";
        public const string TYPE_AX_RUBEZH_R3_USB_CONTROLLER_SENSOR = "AX_RUBEZH_R3_USB_CONTROLLER_SENSOR";
        public const string TYPE_AX_RUBEZH_R3_USB_CONTROLLER_RELAY = "AX_RUBEZH_R3_USB_CONTROLLER_RELAY";
        public const string TYPE_AX_RUBEZH_R3_USB_CONTROLLER_LOOP = "AX_RUBEZH_R3_USB_CONTROLLER_LOOP";
        public const string TYPE_AX_RUBEZH_R3_USB_CONTROLLER_LOOP_SENSOR = "AX_RUBEZH_R3_USB_CONTROLLER_LOOP_SENSOR";
        public const string TYPE_AX_RUBEZH_R3_USB_CONTROLLER_LOOP_RELAY = "AX_RUBEZH_R3_USB_CONTROLLER_LOOP_RELAY";

        public const string TYPE_AX_RUBEZH_R3_AREA = "AX_RUBEZH_R3_AREA";


        /// <summary>
        /// Each action value is AX_RUBEZH_R3_ followed by the constant name without ACTION_; the
        /// zone actions come in set/unset and add/remove pairs.
        /// </summary>
        public const string ACTION_SET_GUARD_ZONE = "AX_RUBEZH_R3_SET_GUARD_ZONE";
        public const string ACTION_UNSET_GUARD_ZONE = "AX_RUBEZH_R3_UNSET_GUARD_ZONE";
        public const string ACTION_ADD_IGNORE_ZONE = "AX_RUBEZH_R3_ADD_IGNORE_ZONE";
        public const string ACTION_REMOVE_IGNORE_ZONE = "AX_RUBEZH_R3_REMOVE_IGNORE_ZONE";

        public const string ACTION_RESET_FIRE = "AX_RUBEZH_R3_RESET_FIRE";
        public const string ACTION_RESET_ALARM = "AX_RUBEZH_R3_RESET_ALARM";
        public const string ACTION_RESET_MALFUNCTIONS = "AX_RUBEZH_R3_RESET_MALFUNCTIONS";
        public const string ACTION_RESET_TESTS = "AX_RUBEZH_R3_RESET_TESTS";

        public const string ACTION_RUN_DEVICE = "AX_RUBEZH_R3_RUN_DEVICE";
        public const string ACTION_STOP_DEVICE = "AX_RUBEZH_R3_STOP_DEVICE";
        public const string ACTION_BLOCK_DEVICE = "AX_RUBEZH_R3_BLOCK_DEVICE";
        public const string ACTION_UNBLOCK_DEVICE = "AX_RUBEZH_R3_UNBLOCK_DEVICE";
        public const string ACTION_ENABLE_DEVICE = "AX_RUBEZH_R3_ENABLE_DEVICE";
        public const string ACTION_DISABLE_DEVICE = "AX_RUBEZH_R3_DISABLE_DEVICE";
        /// <summary>
        /// RUNWODELAY here and RUNNODELAY below are separate strings, so code that matches one does
        /// not match the other.
        /// </summary>
        public const string ACTION_RUNWODELAY_DEVICE = "AX_RUBEZH_R3_RUNWODELAY_DEVICE";
        public const string ACTION_AUTOON_DEVICE = "AX_RUBEZH_R3_AUTOON_DEVICE";
        public const string ACTION_AUTOOFF_DEVICE = "AX_RUBEZH_R3_AUTOOFF_DEVICE";
        public const string ACTION_RUNWITHPARAM_DEVICE = "AX_RUBEZH_R3_RUNWITHPARAM_DEVICE";
        public const string ACTION_RUNNODELAY_DEVICE = "AX_RUBEZH_R3_RUNNODELAY_DEVICE";
        public const string ACTION_PAUSE_DEVICE = "AX_RUBEZH_R3_PAUSE_DEVICE";
        public const string ACTION_RESTORE_DEVICE = "AX_RUBEZH_R3_RESTORE_DEVICE";
        public const string ACTION_LINEBREAK_DEVICE = "AX_RUBEZH_R3_LINEBREAK_DEVICE";
        public const string ACTION_LINERESTORE_DEVICE = "AX_RUBEZH_R3_LINERESTORE_DEVICE";
        public const string ACTION_NORMAL_DEVICE = "AX_RUBEZH_R3_NORMAL_DEVICE";

        public const string ACTION_OPEN_DEVICE = "AX_RUBEZH_R3_OPEN_DEVICE";
        public const string ACTION_CLOSE_DEVICE = "AX_RUBEZH_R3_CLOSE_DEVICE";


        //статусы устройств
        public const string DEFAULT_STATE = "DEFAULT_STATE";
        /// <summary>
        /// Connection states and the action results below carry no driver prefix, unlike the type
        /// and action names.
        /// </summary>
        public const string CONNECTED = "CONNECTED";
        public const string DISCONNECTED = "DISCONNECTED";



        public const string NOT_SUPPORTED_ACTION = "NOT_SUPPORTED_ACTION";
        public const string ACTION_COMPLETED = "ACTION_COMPLETED";
        public const string ACTION_NOT_COMPLETED = "ACTION_NOT_COMPLETED";

        /// <summary>
        /// Expression-bodied, so each read builds a new EventId, but every one has id 134 and name
        /// rubezh_r3, which lets the repository's log output be filtered by that id.
        /// </summary>
        internal static EventId LogID => new EventId(134, "rubezh_r3");
    }
}
