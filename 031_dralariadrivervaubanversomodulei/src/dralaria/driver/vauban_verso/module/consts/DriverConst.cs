/*
 * Holds the driver's fixed strings: brand, model and assembly name, object type names, property
 * keys, and the state and action names used for servers, controllers, doors, readers and relays.
 */
namespace dralaria.driver.vauban_verso.module.consts
{
    /// <summary>
    /// Identification strings for the driver as a whole.
    /// </summary>
    internal static class DriverConst
    {
        public const string BRAND = "Vauban";
        public const string MODEL = "VERSO";
        public const string ASM = "dralaria.driver.vauban_verso";
    }

    /// <summary>
    /// Type names for the server, controller, relay, door and reader objects.
    /// </summary>
    internal static class Objects
    {
        internal const string VAUBAN_SERVER = "VAUBAN_SERVER";
        internal const string VAUBAN_CONTROLLER = "VAUBAN_CONTROLLER";
        internal const string VAUBAN_RELAY = "VAUBAN_RELAY";
        internal const string VAUBAN_DOOR = "VAUBAN_DOOR";
        internal const string VAUBAN_READER = "VAUBAN_READER";

    }

    internal static class VaubanControllerProperties
    {
        internal const string ADDRESS = "address";
    }

    internal static class VaubanControllerStates
    {
        internal const string LINK_SET = "LINK_SET";
        internal const string LINK_LOST = "LINK_LOST";
        internal const string UNKNOWN = "UNKNOWN";
        internal const string ERROR = "ERROR";
    }

    /// <summary>
    /// Property keys common to devices: display name and device index.
    /// </summary>
    internal static class VaubanDeviceBaseProperties
    {
        internal const string NAME = "device_name";
        internal const string DEVICE_INDEX = "device_index";
    }

    internal static class VaubanDoorStates
    {
        internal const string OPEN = "OPEN";
        internal const string CLOSE = "CLOSE";
        internal const string UNKNOWN = "UNKNOWN";
        internal const string LINK_LOST = "LINK_LOST";
    }

    /// <summary>
    /// Reader action names. The ReaderActionEnum member of the same name as OPEN_TEMPORARILY is the
    /// one ReaderActionHandler runs as an open, wait and restore sequence rather than a single
    /// server call.
    /// </summary>
    internal static class VaubanReaderActions
    {
        internal const string DELAY_OPEN = "DELAY_OPEN";
        internal const string REGULAR_MODE = "REGULAR_MODE";
        internal const string HELD_OPEN = "HELD_OPEN";
        internal const string HELD_CLOSE = "HELD_CLOSE";
        internal const string OPEN_TEMPORARILY = "OPEN_TEMPORARILY";
    }


    /// <summary>
    /// Key for the reader property that holds the open-temporarily duration.
    /// </summary>
    internal static class VaubanReaderProperties
    {
        internal const string OPEN_TEMPORARILY_TIME = "open_temporarily_time";
    }

    /// <summary>
    /// Reader state names. HELD_CLOSED shares its name with the ReaderStateEnum member that
    /// OpenTemporarilyAsync checks to choose HELD_CLOSE as the restore action.
    /// </summary>
    internal static class VaubanReaderStates
    {
        internal const string REGULAR_MODE = "REGULAR_MODE";
        internal const string BREAKING_IN = "BREAKING_IN";
        internal const string LOCKED = "LOCKED";
        internal const string UNKNOWN = "UNKNOWN";
        internal const string FREE_ACCESS = "FREE_ACCESS";
        internal const string HELD_OPENED = "HELD_OPENED";
        internal const string HELD_CLOSED = "HELD_CLOSED";
        internal const string LINK_LOST = "LINK_LOST";

        internal const string ENALBLED = "ENALBLED";
        internal const string DISABLED = "DISABLED";
    }

    /// <summary>
    /// Relay state names, with DISABLED kept apart from the link and alarm states.
    /// </summary>
    internal static class VaubanRelayStates
    {
        internal const string LINK_LOST = "LINK_LOST";
        internal const string UNKNOWN = "UNKNOWN";
        internal const string ON = "ON";
        internal const string OFF = "OFF";
        internal const string ALARM = "ALARM";
        internal const string FAILURE = "FAILURE";
        internal const string NORMAL = "NORMAL";

        internal const string DISABLED = "DISABLED";
    }

    /// <summary>
    /// Server property keys for the base path, authentication time, login and password, event and
    /// state polling times, security level, and two naming options.
    /// </summary>
    internal static class VaubanServerProperties
    {
        internal const string PATH = "path";
        internal const string AUTHENTICATION_TIME = "authentication_time";
        internal const string LOGIN = "login";
        internal const string PASSWORD = "password";
        internal const string EVENT_POLLING_TIME = "event_polling_time";
        internal const string STATE_POLLING_TIME = "state_polling_time";
        internal const string SECURITY_LEVEL = "security_level";

        internal const string CUSTOM_NAME_FORMAT = "custom_name_format";
        internal const string UPDATE_NAMES = "update_names";
    }

    /// <summary>
    /// Server link states, using the same four names as the controller states.
    /// </summary>
    internal static class VaubanServerStates
    {
        internal const string LINK_SET = "LINK_SET";
        internal const string LINK_LOST = "LINK_LOST";
        internal const string UNKNOWN = "UNKNOWN";
        internal const string ERROR = "ERROR";
    }



}
