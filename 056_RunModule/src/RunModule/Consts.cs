/*
 * Holds the string keys, command words and text templates that the module's code names instead of
 * repeating literals. Every member is an internal const, so each value is copied into the code
 * that uses it at compile time and is visible only inside this assembly. Most values are upper
 * case with no separators. A set of names such as ControlAccessResult, MethodNameForAnswer,
 * TableList and Start are mixed case. Only ANALOG_PARAMS_FORMAT_ADD carries format placeholders.
 */
namespace RunModule
{
    internal static class Consts
    {
        /// <summary>
        /// Custom .NET date and time pattern: two-digit day and month and a four-digit year
        /// separated by dots, then 24-hour time because HH is used rather than hh. A time just
        /// after noon is written as 13, not 01.
        /// </summary>
        internal const string CORE_DT_FORMAT = "dd.MM.yyyy HH:mm:ss";

        /// <summary>
        /// This name is mixed case, unlike most keys here. C# string equality and default
        /// dictionary lookups are case-sensitive, so changing its case gives a different key.
        /// </summary>
        internal const string CONTROL_ACCESS_RESULT = "ControlAccessResult";
        internal const string ID = "ID";
        internal const string ADDRESS = "ADDRESS";
        internal const string NAME = "NAME";
        internal const string FIRST_NAME = "FIRSTNAME";
        internal const string MID_NAME = "MIDNAME";
        internal const string NUMBER = "NUMBER";
        internal const string DEVICES = "DEVICES";
        internal const string GUID = "GUID";
        internal const string RESULT_DATA = "RESULTDATA";
        internal const string INDEX = "INDEX";
        internal const string KEY_LIST = "KEYLIST";
        internal const string KEY_CODE = "KEYCODE";
        internal const string CODE = "CODE";
        internal const string ADD_CODE = "ADDCODE";
        internal const string DEVICE_LIST = "DEVICELIST";
        internal const string SET_SUBSCRIBE = "SETSUBSCRIBE";
        internal const string IP_SERVER = "IPSERVER";
        internal const string PORT_SERVER = "PORTSERVER";
        internal const string LOGIN = "LOGIN";
        internal const string PASSWORD = "PASSWORD";
        internal const string PASSWORDS = "PASSWORDS";
        internal const string SCRIBE = "SCRIBE";
        internal const string SCRIBE_PORTS = "SCRIBEPORTS";
        internal const string ADDR_PORT = "ADDRPORT";
        internal const string ADDR_PULT = "ADDRPULT";
        internal const string ADDR_DEVICE = "ADDRDEVICE";
        internal const string ADDR_ELEMENT = "ADDRELEMENT";
        internal const string ANTIPASSBACK = "ANTIPASSBACK";
        internal const string PARDON_TIME = "PARDONTIME";
        internal const string FLAGS = "FLAGS";
        internal const string CONFIRM_ID = "CONFIRMID";
        internal const string CONFIRM_ID_2 = "CONFIRMID2";
        internal const string PSWADDCODE = "PSWADDCODE";
        internal const string GROUP_ID = "GROUPID";
        internal const string ACCESS_ID = "ACCESSID";
        internal const string CONFIG = "CONFIG";
        internal const string TIME_ZONE = "TIMEZONE";
        internal const string TIME_ID = "TIMEID";
        /// <summary>
        /// START and CMD_START below differ only in case, so under ordinal comparison they are
        /// separate, non-interchangeable strings.
        /// </summary>
        internal const string START = "START";
        internal const string FINISH = "FINISH";
        internal const string DAYS = "DAYS";
        internal const string ENTER_ACTIVITY = "ENTERACTIVITY";
        internal const string EXIT_ACTIVITY = "EXITACTIVITY";
        internal const string OBJECTS = "OBJECTS";
        internal const string ITEM_TYPE = "ITEMTYPE";
        /// <summary>
        /// PARTS, GROUPS, RELAYS and READERS have the same text as the matching EX_ constants in
        /// Devices, so either name yields an equal string.
        /// </summary>
        internal const string PARTS = "PARTS";
        internal const string GROUPS = "GROUPS";
        internal const string GROUP_ACCESSES = "GROUPACCESSES";
        internal const string TIME_WINDOWS = "TIMEWINDOWS";
        internal const string TIME_INTERVALS = "TIMEINTERVALS";
        internal const string PART_GROUPS = "PARTGROUPS";
        internal const string ACCESS_ZONES = "ACCESSZONES";
        internal const string ACCESS_POINTS = "ACCESSPOINTS";
        internal const string RDR_ACCESS_POINTS = "RDRACCESSPOINTS";
        internal const string RELAYS = "RELAYS";
        internal const string READERS = "READERS";
        internal const string SHLEIFES = "SHLEIFES";
        internal const string OWNER = "OWNER";
        internal const string PERSONS = "PERSONS";
        internal const string CALENDAR = "CALENDAR";
        internal const string CODE_TYPE = "CODETYPE";
        internal const string ADD_CODE_TYPE = "ADDCODETYPE";
        internal const string CMD_ARM = "ARM";
        internal const string CMD_DISARM = "DISARM";
        /// <summary>
        /// Start and Stop are mixed case while ARM and DISARM above are upper case. Each must keep
        /// its exact case, because the two forms are distinct strings.
        /// </summary>
        internal const string CMD_START = "Start";
        internal const string CMD_STOP = "Stop";
        internal const string GROUP_RZD = "GROUPRZD";
        internal const string RZD = "RZD";
        internal const string TYPE = "TYPE";
        internal const string INDEXOBJECT = "INDEXOBJECT";
        internal const string TYPE_PORT = "TYPEPORT";
        internal const string NUMBER_PORT = "NUMBERPORT";
        internal const string TYPE_PROTOCOL = "TYPEPROTOCOL";
        internal const string TYPE_CONVERTER = "TYPECONVERTER";
        internal const string PORT_PRIORITY = "PORTPRIORITY";
        internal const string PORT_BAUD = "PORTBAUD";
        internal const string PORT_STATE = "PORTSTATE";
        internal const string LOOP_STATE = "LOOPSTATE";
        internal const string PORT_STATE_OPEN = "OPEN";
        internal const string LOOP_STATE_ACTIVE = "ACTIVE";
        internal const string LOOP_STATE_DISACTIVE = "DISACTIVE";
        internal const string BROADCAST_CONFIG = "BROADCASTCONFIG";
        internal const string WRITE_CONF_TO_PKU = "WRITECONFTOPKU";
        internal const string AUTHORITY_PASSWORD = "AUTHORITYPASSWORD";
        internal const string PROGRAMMER_PASSWORD = "PROGRAMMERPASSWORD";
        internal const string BROADCAST_OBJECT_LIST = "BROADCASTOBJECTLIST";
        internal const string COM_PORT = "COMPORT";
        internal const string PKU_ADDRESS = "PKUADDRESS";
        internal const string DEVICE_ADDRESS = "DEVICEADDRESS";
        internal const string AGGREGATE_ADDRESS = "AGGREGATEADDRESS";
        internal const string HELLO = "HELLO";
        /// <summary>
        /// From here through DeleteUKeysResult, and again from RefreshTablesData through
        /// EverythingIsComplete, the values are mixed case rather than the upper case used around
        /// them.
        /// </summary>
        internal const string METHOD_NAME_FOR_ANSWER = "MethodNameForAnswer";
        internal const string RS_COMMAND_RESULT = "RsCommandResult";
        internal const string WRITE_CONF_TO_PKU_RESULT = "WriteConfToPKUResult";
        internal const string CONTROL_RELAY_RESULT = "ControlRelayResult";
        internal const string ADC_RESULT = "ADCResult";
        internal const string UNWANTED_KEYS_RESULT = "UnwantedKeysResult";
        internal const string DELETE_UKEYS_RESULT = "DeleteUKeysResult";
        internal const string CONTROL_RELAY = "CONTROLRELAY";
        internal const string DELETE_NOTWANTED_KEYS = "DELETENOTWANTEDKEYS";
        internal const string LAUNCH_FIRE_GUARD = "LAUNCHFIREGUARD";
        internal const string MASK_NUMBER = "MASKNUMBER";
        internal const string CONTROL_TIME = "CONTROLTIME";
        internal const string WAIT_TIME = "WAITTIME";
        internal const string REFRESHTABLES_DATA = "RefreshTablesData";
        internal const string TABLE_LIST = "TableList";
        internal const string DATA_LIST = "DataList";
        internal const string ACTION = "Action";
        internal const string TABLE_NAME = "TableName";
        internal const string PROGRESS = "Progress";
        internal const string EVERYTHING_IS_COMPLETE = "EverythingIsComplete";
        internal const string READER_ID = "READERID";
        internal const string ACCESSPOINT_ID = "ACCESSPOINTID";
        internal const string ACCESS_MODE = "ACCESSMODE";
        internal const string MODE = "MODE";
        internal const string POINT_TYPE = "POINTTYPE";
        internal const string IN_KEY_ID = "INKEYID";
        internal const string IN_DURATION = "INDURATION";
        internal const string IN_COMMAND = "INCOMMAND";
        internal const string OUT_KEY_ID = "OUTKEYID";
        internal const string OUT_DURATION = "OUTDURATION";
        internal const string OUT_COMMAND = "OUTCOMMAND";
        internal const string INDEX_ZONE_1 = "INDEXZONE1";
        internal const string INDEX_ZONE_2 = "INDEXZONE2";
        internal const string CONTROL_ACCESS = "CONTROLACCESS";
        internal const string COMMAND = "COMMAND";

        // Приборы охранно-пожарной сигнализации
        // "ANALOG.count<1>ANALOG.name.K<имя K>ANALOG.value.K<знач. K>ANALOG.unit.K<ед.изм. K>, где К - от 0..9"
        internal const string ANALOG_PARAMS_FORMAT_ADD = "delete_previous<1>,ANALOG.count<1>,ANALOG.name.0<{0}>,ANALOG.value.0<{1}>,ANALOG.unit.0<{2}>";
        /// <summary>
        /// This value starts with the same delete_previous&lt;1&gt; as the template above, but sets
        /// count to 0 and lists no entries. It has no format items, so it needs no string.Format
        /// call. The template above fills only entry 0 and fixes count at 1. For example,
        /// string.Format with "T1", "21.5" and "C" gives
        /// delete_previous&lt;1&gt;,ANALOG.count&lt;1&gt;,ANALOG.name.0&lt;T1&gt;,ANALOG.value.0&lt;21.5&gt;,ANALOG.unit.0&lt;C&gt;.
        /// Its angle brackets are literal text; a literal brace added there would have to be
        /// doubled.
        /// </summary>
        internal const string ANALOG_PARAMS_REMOVE = "delete_previous<1>,ANALOG.count<0>";
    }
}
