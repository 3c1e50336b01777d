/*
 * Defines the string constants that the handlers use as event names, object type names,
 * notification actions, reactions and message parameter keys, plus the ISession validity contract.
 * Sender and receiver compare these values as exact strings, so changing a value breaks matching
 * even when the constant's name stays the same. Some values repeat within a class or across
 * classes ("INTERVAL", "REGION", "department", "*", "-"), so such constants cannot be told apart
 * by value alone. Each *_FMT member is a composite format string whose {0} takes an index or an
 * object type, and most of them sit next to a key of the same prefix ending in ".count".
 */
namespace SharpHandlers
{
    /// <summary>
    /// Event names. Command and configuration results use the prefixes "CMD_" and "CFG_" with the
    /// same four suffixes, so each outcome has a separate value for each group.
    /// </summary>
    public static class CommonEvents
    {
        /// <summary>
        /// START, DONE, FAIL and BREAK form the outcome set for a command; the CFG_ values below
        /// repeat that set for configuration.
        /// </summary>
        public const string COMMAND_START = "CMD_START";
        public const string COMMAND_DONE = "CMD_DONE";
        public const string COMMAND_FAIL = "CMD_FAIL";
        public const string COMMAND_BREAK = "CMD_BREAK";

        public const string CONFIG_START = "CFG_START";
        public const string CONFIG_DONE = "CFG_DONE";
        public const string CONFIG_FAIL = "CFG_FAIL";
        public const string CONFIG_BREAK = "CFG_BREAK";

        /// <summary>
        /// The value matches the constant name, unlike the prefixed command and configuration
        /// values.
        /// </summary>
        public const string OPEN_PORT_FAILED = "OPEN_PORT_FAILED";

        public const string PORT_OPENED = "PORT_OPENED";
        public const string PORT_CLOSED = "PORT_CLOSED";
        public const string NOT_RESPONDING = "NOT_RESPONDING";

        public const string OPENED = "OPENED";
        public const string CLOSED = "CLOSED";

        public const string CONNECTED = "CONNECTED";
        public const string DISCONNECTED = "DISCONNECTED";

        /// <summary>
        /// Access refusal reasons. Each value equals its constant name, so the name can serve as
        /// the value when matching.
        /// </summary>
        public const string UNK_CARD = "UNK_CARD";
        public const string UNK_PIN = "UNK_PIN";
        public const string BLOCKED_CARD = "BLOCKED_CARD";
        public const string BLOCKED_PIN = "BLOCKED_PIN";
        public const string EXPIRED_CARD = "EXPIRED_CARD";
        public const string EXPIRED_PIN = "EXPIRED_PIN";
        public const string APB = "APB";
        public const string INVALID_LEVEL = "INVALID_LEVEL";
        public const string INVALID_TZ = "INVALID_TZ";

        public const string ALLOWED_ACCESS = "ALLOWED_ACCESS";
        /// <summary>
        /// The value is "NOT_ALLOWED" and not the constant's name, so a search for the text
        /// "NOT_ALLOWED_ACCESS" in messages finds nothing.
        /// </summary>
        public const string NOT_ALLOWED_ACCESS = "NOT_ALLOWED";
        public const string ABANDONED = "ABANDONED";

        public const string ACCESS_IN = "ACCESS_IN";
        /// <summary>
        /// Only an "ACCESS_OUT1" value is defined here, with no unsuffixed "ACCESS_OUT"
        /// counterpart.
        /// </summary>
        public const string ACCESS_OUT1 = "ACCESS_OUT1";

        public const string ANALOG_PARAMS = "ANALOG_PARAMS";
        /// <summary>
        /// Defines only the event name; the keys that carry the indicator values are the
        /// INDICATOR_* members of Params.
        /// </summary>
        public const string PROGRESS_PARAMS = "PROGRESS_PARAMS";  // Store progress indicator params for camera
    }

    /// <summary>
    /// Object type names, grouped by the comments into engine device, access and work time types.
    /// </summary>
    public static class CommonObjects
    {
        // engine device
        public const string CORE = "CORE";
        /// <summary>
        /// SLAVE, DISPLAY and MAIN are plain type names whose value equals the constant name.
        /// </summary>
        public const string SLAVE = "SLAVE";
        public const string DISPLAY = "DISPLAY";
        public const string MAIN = "MAIN";

        // access objects
        public const string ACCESS_LEVEL = "LEVEL";
        public const string PERSON = "PERSON";
        public const string DEPARTMENT = "DEPARTMENT";

        // access scheme
        public const string MAP = "MAP";
        /// <summary>
        /// TIMEZONE ("TIMEZONE") and TIME_ZONE ("TIME_ZONE") are two separate values, so each
        /// sender and its receiver must use the same one.
        /// </summary>
        public const string TIMEZONE = "TIMEZONE";
        public const string HOLIDAY = "HOLIDAY";
        public const string TIME_ZONE = "TIME_ZONE";
        public const string READER = "READER";

        // work_time objects

        public const string INTERVAL = "INTERVAL";
        /// <summary>
        /// INTERVAL and REGION share their values with WorktimeObjects.WORK_PERIOD_INTERVAL and
        /// WorkTimeObjects.WORK_SCHEDULE_REGION, so a type string of "INTERVAL" or "REGION" matches
        /// both classes.
        /// </summary>
        public const string ZONE = "ZONE";
        public const string REGION = "REGION";
    }

    /// <summary>
    /// Notification action names. DriverFactory's CreateUnit sets a message's Action to INIT when
    /// it builds the owning service's root unit.
    /// </summary>
    public static class Notifications
    {
        public const string INIT = "INIT";

        // common notifications
        public const string CREATE = "CREATE";          // create new object
        public const string DELETE = "DELETE";          // delete object
        /// <summary>
        /// OBJ_IS_CREATED is separate from CREATE, so create requests and creation reports can be
        /// told apart by action.
        /// </summary>
        public const string OBJ_IS_CREATED = "OBJ_IS_CREATED";

        public const string DISABLE_OBJ = "DISABLE_OBJ";
        public const string ENABLE_OBJ = "ENABLE_OBJ";
        public const string SET_PARAMS = "SET_PARAMS";

        // access system notifications
        public const string SETUP_TIMEZONE = "SETUP_TIMEZONE";
        /// <summary>
        /// Each SETUP_ action has a SETUP_DEL counterpart that carries the same object type.
        /// </summary>
        public const string SETUP_DELTIMEZONE = "SETUP_DELTIMEZONE";

        public const string SETUP_HOLIDAY = "SETUP_HOLIDAY";
        public const string SETUP_LEVEL = "SETUP_LEVEL";
        public const string SETUP_DELLEVEL = "SETUP_DELLEVEL";

        public const string SETUP_PERSON = "SETUP_PERSON";
        public const string SETUP_DELPERSON = "SETUP_DELPERSON";
        public const string SETUP_DELHOLIDAY = "SETUP_DELHOLIDAY";

        public const string SETUP_DEPARTMENT = "SETUP_DEPARTMENT";
        public const string SETUP_DELDEPARTMENT = "SETUP_DELDEPARTMENT";

        public const string SETUP_CII = "SETUP_CII";
        public const string SETUP_DELCII = "SETUP_DELCII";

        /// <summary>
        /// USER_REMOVED is a notification, while CommonReactions.IS_USER_REMOVED is a separate
        /// reaction value.
        /// </summary>
        public const string USER_REMOVED = "USER_REMOVED";
        public const string PERSON_CHANGE_AREA = "PERSON_CHANGE_AREA";
    }

    /// <summary>
    /// The special "always" and "never" identifiers are "*" and "-" for both time zones and access
    /// levels, so the value alone does not show which kind of id was meant.
    /// </summary>
    public static class Consts
    {
        public const string ALWAYS_TIME_ZONE_ID = "*";
        public const string NEVER_TIME_ZONE_ID = "-";
        public const string ALWAYS_ACCESS_LEVEL_ID = "*";
        public const string NEVER_ACCESS_LEVEL_ID = "-";
    }

    /// <summary>
    /// Message parameter keys, length limits and format strings, shared by the code that builds
    /// messages and the code that reads them.
    /// </summary>
    public static class Params
    {
        /// <summary>
        /// The generic positional keys "param0" to "param3", which match the MAX_P*_LENGTH limits
        /// below by number.
        /// </summary>
        public const string PARAM0 = "param0";
        public const string PARAM1 = "param1";
        public const string PARAM2 = "param2";
        public const string PARAM3 = "param3";

        /// <summary>
        /// Maximum lengths for param0..param3. param1 has the smallest limit, 60, and the other
        /// three allow up to 255.
        /// </summary>
        public const int MAX_P0_LENGTH = 255;
        public const int MAX_P1_LENGTH = 60;
        public const int MAX_P2_LENGTH = 255;
        public const int MAX_P3_LENGTH = 255;

        /// <summary>
        /// Composite format that joins three parts with dashes and pads none of them, e.g.
        /// string.Format(DATE_OR_TIME_FORMAT, 5, 3, 24) gives "5-3-24".
        /// </summary>
        public const string DATE_OR_TIME_FORMAT = "{0}-{1}-{2}";

        /// <summary>
        /// .NET custom date format: 5 March 2024 becomes "05-03-24", with a two-digit year.
        /// </summary>
        public const string DATE_FORMAT = "dd-MM-yy";
        /// <summary>
        /// HH is the 24-hour clock, so 2:07:09 PM becomes "14:07:09".
        /// </summary>
        public const string TIME_FORMAT = "HH:mm:ss";
        /// <summary>
        /// The day index fills {0}, e.g. 3 gives the key "day3".
        /// </summary>
        public const string HOLIDAY_DAY_FORMAT = "day{0}";

        //format for GV_ID_HOLIDAY_DT_FORMAT parameter
        public const string HOLIDAY_DT_FORMAT = "dd-MM-yyyy HH:mm:ss";
        /// <summary>
        /// HOLIDAY_FULL_FORMAT and HOLIDAY_FULL_FORMAT_EX differ only in the separator (dash or
        /// dot), and both use a four-digit year; the SHORT pair below uses a two-digit year.
        /// </summary>
        public const string HOLIDAY_FULL_FORMAT = "dd-MM-yyyy";
        public const string HOLIDAY_FULL_FORMAT_EX = "dd.MM.yyyy";
        /// <summary>
        /// Has the same pattern as DATE_FORMAT.
        /// </summary>
        public const string HOLIDAY_SHORT_FORMAT = "dd-MM-yy";
        public const string HOLIDAY_SHORT_FORMAT_EX = "dd.MM.yy";

        public const string DATE = "date";
        public const string TIME = "time";
        public const string NAME = "name";
        public const string GUID = "guid";

        /// <summary>
        /// CreateUnit sets OBJ_ID and OBJ_TYPE on the root unit's message. The keys are "objid" and
        /// "objtype" without an underscore, while OBJ_STATE is "obj_state".
        /// </summary>
        public const string OBJ_ID = "objid";
        public const string OBJ_TYPE = "objtype";
        public const string OBJ_STATE = "obj_state";
        public const string OBJ_NAME = "objname";

        public const string PARENT_ID = "parent_id";
        public const string PARENT_TYPE = "parent_type";

        public const string CORE_GLOBAL = "core_global";
        public const string FLAGS = "flags";

        public const string HIDDEN_EVENT = "hidden_event";

        // device object specific params
        public const string STATE = "state";
        /// user's access specific
        public const string CORE_REASSIGN = "core_reassign"; // set to '1' if message sourced by other core (replication)
        public const string FACILITY_CODE = "facility_code"; // up to 16-bit unsigned integer (optional)
        /// <summary>
        /// The key is "card", which is shorter than the constant name.
        /// </summary>
        public const string CARD_NUMBER = "card"; // card's number
        /// <summary>
        /// The key is lowercase "time_zone", which is distinct from the object type
        /// CommonObjects.TIME_ZONE ("TIME_ZONE").
        /// </summary>
        public const string TIMEZONE = "time_zone";// timezone id

        // intervals
        public const string INTERVAL_TIME1_FMT = "INTERVAL.time1.{0}"; // interval 1 from time1
        /// <summary>
        /// Indexed key pairs: string.Format(INTERVAL_TIME1_FMT, 2) gives "INTERVAL.time1.2", and
        /// the ".count" key beside it has the same prefix.
        /// </summary>
        public const string INTERVAL_TIME1_COUNT = "INTERVAL.time1.count";
        public const string INTERVAL_TIME2_FMT = "INTERVAL.time2.{0}"; //interval 1 to time2
        public const string INTERVAL_TIME2_COUNT = "INTERVAL.time2.count";
        public const string INTERVAL_DAYS_FMT = "INTERVAL.days.{0}";
        public const string INTERVAL_DAYS_COUNT = "INTERVAL.days.count";

        // access levels
        public const string LEVEL = "level";

        // readers
        public const string READER_RDR_ID_FMT = "READER.reader_id.{0}"; // {0} from 0...max reader port
        /// <summary>
        /// Like READER_RDR_ID_FMT, these keys take a reader port index, e.g. port 0 gives
        /// "READER.reader_type.0".
        /// </summary>
        public const string READER_RDR_TYPE_FMT = "READER.reader_type.{0}"; // {0} from 0...max reader port
        public const string READER_ARM_FMT = "READER.arm.{0}"; // {0} from 0...max reader port
        public const string READER_DISARM_FMT = "READER.disarm.{0}"; // {0} from 0...max reader port
        public const string READER_DND_FMT = "READER.not_download_cards.{0}"; // {0} from 0...max reader port
        /// <summary>
        /// The ".count" keys below follow the same "READER.&lt;field&gt;.count" pattern as the
        /// indexed keys above.
        /// </summary>
        public const string READER_TZ_FMT = "READER.time_zone.{0}"; // selected reader timezone id

        public const string READER_RDR_ID_COUNT = "READER.reader_id.count";
        public const string READER_RDR_TYPE_COUNT = "READER.reader_type.count";
        public const string READER_ARM_COUNT = "READER.arm.count";
        public const string READER_DISARM_COUNT = "READER.disarm.count";
        public const string READER_DND_ID_COUNT = "READER.not_download_cards.count";
        public const string READER_TZ_ID_COUNT = "READER.time_zone.count";
        public const string READER_PARENT_ID_COUNT = "READER.parent_id.count";

        //departments
        public const string DEPARTMENT = "department";

        /// <summary>
        /// The key is "delete_previous", which is not prefixed with "ANALOG." like the keys below
        /// it.
        /// </summary>
        public const string ANALOG_DELETE_PREV = "delete_previous";

        /// <summary>
        /// For a parameter named "temp", string.Format(ANALOG_NAME_FMT, "temp") gives
        /// "ANALOG.name.temp", and the VALUE and UNIT keys use the same {0}.
        /// </summary>
        public const string ANALOG_COUNT = "ANALOG.count"; //count of added analog params
        public const string ANALOG_NAME_FMT = "ANALOG.name.{0}";// {0} - name of added analog param
        public const string ANALOG_VALUE_FMT = "ANALOG.value.{0}";// {0} - value of added analog param
        public const string ANALOG_UNIT_FMT = "ANALOG.unit.{0}";// {0} - unit of added analog param

        // access parameters
        public const string READER_TYPE = "reader_type";
        public const string READER_ID = "reader_id";
        public const string DAYS = "days";
        public const string TIME1 = "time1";
        public const string TIME2 = "time2";

        // states parameters
        public const string PIN = "pin";
        public const string PIN_CODE = "pin_code";

        // persons parameters
        public const string LEVEL_ID = "level_id";
        public const string LEVELS_TIMES = "levels_times"; // access level IDs (collection)
        public const string DEP_LEVELS_TIMES = "depatment_levels"; // access level IDs (collection)
        public const string TEMP_LEVEL_ID = "temp_level_id";
        public const string EXPIRED_DATE = "expired";
        /// <summary>
        /// The value is a timestamp counted in seconds, as the trailing comment states.
        /// </summary>
        public const string CARD_DATE = "card_date"; // card receive date as timestamp in seconds
        public const string IS_LOCKED = "is_locked";
        public const string IS_APB = "is_apb";
        public const string SERVICE_PHOTO = "service_photo";


        // additional person params (extended)
        public const string AUTO_BRAND = "auto_brand";
        public const string AUTO_NUMBER = "auto_number";
        public const string CARD_LOSS = "card_loss";
        public const string COMMENT = "comment";
        /// <summary>
        /// VISITOR_DEPARTMENT and DEPARTMENT are both "department", so one message cannot hold both
        /// under separate keys.
        /// </summary>
        public const string VISITOR_DEPARTMENT = "department";
        public const string DRIVERS_LICENCE = "drivers_licence";
        public const string EMAIL = "email";
        public const string EXTERNAL_ID = "external_id";
        public const string PARENT_EXTERNAL_ID = "parent_external_id";
        /// <summary>
        /// The key value is "dralaria_source" rather than a name derived from the constant.
        /// </summary>
        public const string EXTERNAL_SOURCE = "dralaria_source";
        public const string OWNER_PERSON_ID = "owner_person_id";
        public const string PASSPORT = "passport";
        public const string PATRONYMIC = "patronymic";
        /// <summary>
        /// The key is "person", which does not begin with "visit".
        /// </summary>
        public const string VISITOR_PERSON = "person";
        public const string PHONE = "phone";
        public const string POST = "post";
        public const string SURNAME = "surname";
        public const string TAB_NUM = "tabnum";
        public const string WORK_PHONE = "teleph_work";
        public const string VISITOR_BIRTHPLACE = "visit_birthplace";
        public const string VISITOR_DOCUMENT = "visit_document";
        public const string VISITOR_PURPOSE = "visit_purpose";
        public const string VISITOR_REG = "visit_reg";
        public const string WHENCE = "whence";
        public const string WHO_CARD = "who_card";
        public const string WHO_LEVEL = "who_level";
        public const string BEGIN = "begin";
        public const string STARTED_AT = "started_at";
        public const string FINISHED_AT = "finished_at";

        // person event message params
        public const string WHEN_AREA_ID_CHANGED = "when_area_id_changed"; // timestamp when person's area changed
        /// <summary>
        /// WHERE_AREA_ID_AP_TYPE and WHERE_AREA_ID_AP_ID together give the type and id of the
        /// person's last area.
        /// </summary>
        public const string WHERE_AREA_ID_AP_TYPE = "where_area_id_ap_type"; // type of last person's area
        public const string WHERE_AREA_ID_AP_ID = "where_area_id_ap_id"; // id of last person's area

        // ownership
        public const string OWNER_ID = "owner_id";

        // object removal
        public const string TIME_ZONES = "time_zones"; // ids of removed time zones
        /// <summary>
        /// Each removal key holds a set of ids for one object kind.
        /// </summary>
        public const string SHIFTWORKS = "shiftworks"; // ids of removed level
        public const string ACCESS_LEVELS = "access_levels"; // ids of removed access levels
        public const string ACCOUNTS = "accounts"; // ids of removed accounts
        public const string HOLIDAYS = "holidays"; // ids of removed holidays
        public const string DEPARTMENTS = "departments"; // ids of removed departments

        // property change
        public const string COUNT_FMT = "{0}_params_count";  // {0} - object type (holiday, timezone, etc)
        /// <summary>
        /// Given the object type "holiday", COUNT_FMT gives "holiday_params_count" and EX_COUNT_FMT
        /// gives "holiday_ex_params_count".
        /// </summary>
        public const string EX_COUNT_FMT = "{0}_ex_params_count"; // {0} - object type (holiday, timezone, etc)

        public const string NAME_INCLUDED = "name_included";
        public const string AREA_ID_INCLUDED = "area_id_included";

        //navegation
        public const string PERSON_ID = "person_id";
        /// <summary>
        /// AREA_ID ("area_id") is separate from the WHERE_AREA_ID_* keys above.
        /// </summary>
        public const string AREA_ID = "area_id";

        //monitor
        public const string COMMAND_NAME = "cmd_name";

        /// <summary>
        /// REGION_IN and REGION_OUT share the "region_" prefix with REGION_ID.
        /// </summary>
        public const string REGION_ID = "region_id";
        public const string REGION_IN = "region_in";
        public const string REGION_OUT = "region_out";

        // Params for progress indicator command
        public const string INDICATOR_VALUE = "value";
        /// <summary>
        /// INDICATOR_VALUE and INDICATOR_COLOR use the plain keys "value" and "color", and
        /// INDICATOR_HIDE uses "hide_progress".
        /// </summary>
        public const string INDICATOR_COLOR = "color";
        public const string INDICATOR_HIDE = "hide_progress";
        /// <summary>
        /// The value starts with an underscore: "_marker".
        /// </summary>
        public const string MARKER = "_marker";
        public const string OPERATOR = "operator";
    }

    /// <summary>
    /// Keys and object names prefixed with "pext". The lowercase values are parameter keys, and the
    /// uppercase ones are names.
    /// </summary>
    public static class ExtentionConsts
    {
        public const string PEXT_ACTION = "pext_action";
        public const string PEXT_SRC_TYPE = "pext_src_type";
        public const string PEXT_SRC_ID = "pext_src_id";
        public const string PEXT_SESSION_GUID = "pext_session_guid";
        public const string PEXT_REDIRECT = "pext_redirect";

        // objects
        public const string PEXT_AM_REACT = "PEXT_AM_REACT";
        /// <summary>
        /// PEXT_RUN_EVENT and PEXT_RUN_REACT differ only in their last word.
        /// </summary>
        public const string PEXT_RUN_EVENT = "PEXT_RUN_EVENT";
        public const string PEXT_RUN_REACT = "PEXT_RUN_REACT";

        public const string PEXT_SESSION_STARTED = "PEXT_SESSION_STARTED";
        public const string PEXT_SESSION_ENDED = "PEXT_SESSION_ENDED";
    }

    /// <summary>
    /// Work time type names. WORK_PERIOD_INTERVAL and WORK_SCHEDULE_REGION match values in
    /// CommonObjects.
    /// </summary>
    public static class WorktimeObjects
    {
        public const string WORK_PERIOD = "WORK_PERIOD";
        public const string WORK_PERIOD_INTERVAL = "INTERVAL";

        public const string WORK_SCHEDULE = "WORK_SCHEDULE";
        public const string WORK_SCHEDULE_REGION = "REGION";

        public const string WORK_SCHEME = "WORK_SCHEME";
        public const string WORK_SCHEME_PERIOD = "PERIOD";

        public const string WORK_DOCUMENT = "DOCUMENT";
    }

    /// <summary>
    /// Geo keys are single letters: latitude is "x", longitude "y" and course "a".
    /// </summary>
    public static class MapGeo
    {
        public const string PARAM_LATITUDE = "x";
        public const string PARAM_LONGTITUDE = "y";
        public const string PARAM_COURSE = "a";

        /// <summary>
        /// The reaction name that goes with the geo keys above.
        /// </summary>
        public const string REACT_SET_OBJECT_GEOMETRY = "SET_OBJECT_GEOMETRY";
    }

    /// <summary>
    /// Reaction names. Each value equals its constant name.
    /// </summary>
    public static class CommonReactions
    {
        public const string CREATE_OBJECT = "CREATE_OBJECT";
        public const string UPDATE_OBJECT = "UPDATE_OBJECT";
        public const string DELETE_OBJECT = "DELETE_OBJECT";

        public const string SET_STATE = "SET_STATE";
        /// <summary>
        /// SET_STATES and SET_STATE are two separate reactions.
        /// </summary>
        public const string SET_STATES = "SET_STATES";

        public const string IS_USER_REMOVED = "IS_USER_REMOVED";

        public const string WRITE_CFG = "WRITE_CFG";
        public const string BEGIN_READ_CARD = "BEGIN_READ_CARD";
        public const string END_READ_CARD = "END_READ_CARD";
    }

    /// <summary>
    /// Session contract with one member.
    /// </summary>
    public interface ISession
    {
        /// <summary>
        /// Reports whether the session may still be used. What makes a session valid is left to the
        /// implementation.
        /// </summary>
        bool IsValid { get; }
    }
}
