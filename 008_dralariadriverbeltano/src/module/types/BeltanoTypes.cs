/*
 * String type codes for every kind of unit this driver works with, from the root and servers down
 * to doors, tourniquets, gates and their relays and readers. GetInternalType maps driver type
 * names to a subset of these codes and falls back to UNRESOLVED; the root code is also used to
 * skip the root node when units are searched by id. All codes share the "AX_BELTANO" prefix.
 */
namespace dralaria.driver.beltano.module.types
{
    public class BeltanoTypes
    {
        /// <summary>
        /// ROOT has the same value as SERVICE_OWNER in BeltanoConsts, and GetUnitById skips nodes
        /// of this type.
        /// </summary>
        public const string ROOT = "AX_BELTANO";
        /// <summary>
        /// In the code shown, GetInternalType never returns NET, SERVER, DRIVER, the group codes,
        /// the relay and reader codes or LOCKER.
        /// </summary>
        public const string NET = "AX_BELTANO_NET";
        public const string SERVER = "AX_BELTANO_SERVER";
        public const string DRIVER = "AX_BELTANO_DRIVER";
        public const string LAN_CONVERTER = "AX_BELTANO_LAN_CONVERTER";
        public const string LAN_CONVERTERS_GROUP = "AX_BELTANO_LAN_CONVERTERS_GROUP";
        public const string CAN_CONTROLLER = "AX_BELTANO_CAN_CONTROLLER";
        public const string LAN_CONTROLLERS_GROUP = "AX_BELTANO_LAN_CONTROLLERS_GROUP";
        public const string LAN_CONTROLLER = "AX_BELTANO_LAN_CONTROLLER";
        public const string FACE_TERMINAL = "AX_BELTANO_FACETERMINAL";
        public const string FACE_TERMINALS_GROUP = "AX_BELTANO_FACETERMINALS_GROUP";
        public const string KEYS_GROUP = "AX_BELTANO_KEYS_GROUP";
        public const string KEY = "AX_BELTANO_KEY";
        public const string VIRTUAL_CONTROLLERS_GROUP = "AX_BELTANO_VIRTUAL_CONTROLLERS_GROUP";
        public const string VIRTUAL_CONTROLLER = "AX_BELTANO_VIRTUAL_CONTROLLER";
        /// <summary>
        /// Three door driver types, two-sided, one-sided and the Acs103 two-sided door, map to this
        /// one code.
        /// </summary>
        public const string DOOR = "AX_BELTANO_DOOR";
        public const string DOOR_RELAY = "AX_BELTANO_DOOR_RELAY";
        public const string DOOR_READER = "AX_BELTANO_DOOR_READER";
        public const string DOOR_LOCK = "AX_BELTANO_DOOR_LOCK";
        public const string TOURNIQUET = "AX_BELTANO_TOURNIQUET";
        public const string TOURNIQUET_RELAY = "AX_BELTANO_TOURNIQUET_RELAY";
        public const string TOURNIQUET_READER = "AX_BELTANO_TOURNIQUET_READER";
        public const string GATE = "AX_BELTANO_GATE";
        public const string GATE_READER = "AX_BELTANO_GATE_READER";
        public const string GATE_RELAY = "AX_BELTANO_GATE_RELAY";
        public const string LOCKER = "AX_BELTANO_LOCKER";
        public const string LOCKER_RELAY = "AX_BELTANO_LOCKER_RELAY";
        /// <summary>
        /// Default result of GetInternalType for any driver type name it has no entry for.
        /// </summary>
        public const string UNRESOLVED = "AX_BELTANO_UNRESOLVED";
    }
}
