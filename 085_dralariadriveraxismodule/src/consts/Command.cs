/*
 * String constants shared across the driver: door command names, event topic and description
 * strings, object type identifiers, device and alarm state names with default state lists, and
 * VAPIX namespace prefixes and service paths. Every member is a compile-time constant except the
 * two list factories in States, which build new lists on each call.
 */
namespace dralaria.driver.axis.module.consts
{
    /// <summary>
    /// Command identifiers. Each value is the constant name followed by a _DOOR suffix, so code
    /// that matches on the string value must include that suffix.
    /// </summary>
    public class Commands
    {
        public const string ACCESS = "ACCESS_DOOR"; // 機能: ドア解錠, ルール: 認証解除あり, 到達状態: ドア開解除, ブザー音停止
        public const string ACCESS_TIME = "ACCESS_TIME_DOOR"; // 機能: 指定時間解錠, ルール: 到達状態: ドア開, 認証解除あり, ブザー音停止, 延長パラメータ：解錠時間を上書き
        public const string BLOCK = "BLOCK_DOOR"; // 機能: ドア ブロック, ルール: 到達状態: ドア閉施錠, ブザー音停止
        public const string DOUBLE_LOCK = "DOUBLE_LOCK_DOOR"; // 機能: ドア 二重施錠, ルール: 到達状態: ドア閉施錠, ブザー音停止
        public const string LOCK = "LOCK_DOOR"; // 機能: ドア 施錠, ルール: 認証解除なし, 到達状態: ドア閉施錠, ブザー音停止
        public const string LOCK_DOWN = "LOCK_DOWN_DOOR"; // 機能: ロックダウン, ルール: 到達状態: ドア閉施錠, ブザー音停止
        public const string LOCK_DOWN_RELEASE = "LOCK_DOWN_RELEASE_DOOR"; // 機能: ロックダウン解除, ルール: なし
        public const string LOCK_OPEN = "LOCK_OPEN_DOOR"; // 機能: ドア開け放し, ルール; 認証解除なし, 到達状態: ドア開, ブザー音停止
        public const string LOCK_OPEN_RELEASE = "LOCK_OPEN_RELEASE_DOOR"; // 機能ドア開け放し解除, ルール; 認証解除なし, 到達状態: ドア閉施錠, ブザー音停止
        public const string RELEASE = "RELEASE_DOOR"; // 機能ドア認証解除, ルール: 認証解除あり, 到達状態: ドア閉施錠, ブザー音停止
        public const string UNLOCK = "UNLOCK_DOOR"; // 機能ドア 解錠, ルール; 認証解除なし, 到達状態: ドア開解除, ブザー音停止

    }

    public class EventTopics
    {
        public const string AccessControl = "AccessControl";
        public const string AccessPoint = "AccessPoint";
    }

    public class AccessControlTopics
    {
        public const string AccessGranted = "AccessGranted";
        public const string AccessTaken = "AccessTaken";
        public const string AccessNotTaken = "AccessNotTaken";
        public const string Denied = "Denied";
        public const string Duress = "Duress";
    }
    public class AccessControlDescription
    {
        public const string Anonymous = "Anonymous";
        public const string Credential = "Credential";
        public const string Authentication = "Authentication";
        public const string CredentialNotFound = "CredentialNotFound";
    }

    public class AccessControlCredentialNotFound
    {
        public const string Card = "Card";
        public const string PIN = "PIN";
    }

    /// <summary>
    /// Identifiers for this assembly, the brand and model, and the object types for controller,
    /// access point, door and ID point. The members are internal, so only this assembly can read
    /// them, even though the class itself is public.
    /// </summary>
    public class Objects
    {
        internal const string ASM_NAME = "dralaria.driver.axis";
        internal const string AXIS_SYSTEM = "AXIS_SYSTEM";
        internal const string BRAND = "Axis";
        internal const string MODEL = "Entry Manager";
        internal const string AXIS_CONTROLLER = "AX_AXIS_CONTROLLER";
        internal const string ACCESS_POINT = "AX_AXIS_ACCESS_POINT";
        internal const string DOOR = "AX_AXIS_DOOR";
        internal const string IDPOINT = "AX_AXIS_IDPOINT";
    }

    /// <summary>
    /// State names. The connection and online states are explained by their trailing comments. Each
    /// alarm has three strings: an event code, a message ID and a state code.
    /// </summary>
    public class States
    {
        public const string CONNECTED = "CONNECTED"; // 通信線接続(Connected)
        public const string DISCONNECTED = "DISCONNECTED"; // 通信線切断(Disconnected)
        public const string ONLINE = "ONLINE"; // 装置オンライン(Online)
        public const string OFFLINE = "OFFLINE"; // 装置オフライン(Offline)
        public const string EVENT_UNI = "EVENT_UNI"; // ACS-UNIとのリアルタイム通信

        public const string UNKNOWN = "UNKNOWN";

        /// <summary>
        /// The name and the value differ here: the stored string is AXIS_DISABLE, not DISABLE.
        /// </summary>
        public const string DISABLE = "AXIS_DISABLE";
        public const string NORM = "NORM";

        public const string EVENT_FORCED_OPEN = "EVT_DOOR_FORCED_OPEN";
        public const string EVENT_FORCED_OPEN_MESSAGE_ID = "state_alarm_doorforcedopen";
        /// <summary>
        /// The value reads OPEN_TO_LONG, so lookups by string must use that spelling rather than
        /// the spelling in the constant name.
        /// </summary>
        public const string EVENT_OPEN_TOO_LONG = "EVT_DOOR_OPEN_TO_LONG";
        public const string EVENT_OPEN_TOO_LONG_MESSAGE_ID = "state_alarm_dooropentoolong";
        public const string STATE_FORCED_OPEN = "ALARM_DOORFORCEDOPEN";
        public const string STATE_OPEN_TOO_LONG = "ALARM_DOOROPENTOOLONG";

        /// <summary>
        /// Each call builds a new list, so a caller can add or remove states without changing what
        /// later calls return. The access point variant inserts DISABLE between UNKNOWN and NORM.
        /// </summary>
        public static List<string> DefaultStates() => [UNKNOWN, NORM];
        public static List<string> DefaultAPStates() => [UNKNOWN, DISABLE, NORM];
    }

    /// <summary>
    /// Namespace prefixes for the access control, door control, ID point, event logger and schedule
    /// services. Door control is the only service with both an ONVIF entry and a VAPIX entry.
    /// </summary>
    public class VapixNamespaces
    {
        public const string VapixAccessControlService = "pacsaxis";
        public const string OnvifDoorControlService = "tdc";
        public const string VapixDoorControlService = "axtdc";
        public const string VapixIdPointService = "axtid";
        public const string VapixEventLoggerService = "axlog";
        public const string VapixScheduleService = "axsch";
    }



    /// <summary>
    /// Request paths for each service, all rooted at /vapix.
    /// </summary>
    public class VapixServices
    {
        public const string ConnectionService = "/vapix/aconn";
        public const string DoorControlService = "/vapix/doorcontrol";
        public const string EventLoggerService = "/vapix/eventlogger";
        public const string IdPointService = "/vapix/idpoint";
        public const string IOAssignmentService = "/vapix/pin";
        public const string AccessControlService = "/vapix/pacs";
        public const string ScheduleService = "/vapix/schedule";
        /// <summary>
        /// This path is the same as AccessControlService, so user requests and access control
        /// requests reach one endpoint.
        /// </summary>
        public const string UserService = "/vapix/pacs";
        public const string ServiceDiscoveryService = "/vapix/axissd";
        public const string RemoteIOService = "/vapix/axrio";
        public const string KeystoreService = "/vapix/axkey";
        public const string ThirdPartyCredentialService = "/vapix/axtpc";

    }
}
