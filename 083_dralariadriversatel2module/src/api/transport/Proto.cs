/*
 * Holds the fixed protocol tables for the panel link and small helpers that convert between panel
 * bytes and program values. Init builds the single instance and Inst hands it out; the private
 * constructor fills every lookup dictionary once, including the localized texts, and no method
 * changes them afterwards. GetAnswerLength gives the byte count expected for a command's answer.
 * BytesToBitesList, GetDataAsString and GetDataAsStringsList unpack answer bytes, and
 * TryGetEventsByCommand and GetEventNameByEventCode turn state reads and event codes into state
 * names. Going the other way, TryGetCommandForReacts picks a command for a requested action, and
 * GetPassAsList, GetTimeAsList and Get1stCodeAction build parameter bytes; Init must run before
 * any of this is reached through Inst.
 */
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace dralaria.driver.satel2.module.api.transport;

/// <summary>
/// Instances come only from Init, because the constructor is private. All tables are instance
/// fields, so a second Init call builds a complete new set and replaces the object Inst returns;
/// code that kept a reference to the earlier instance keeps reading the earlier tables.
/// </summary>
internal class Proto
{
    /// <summary>
    /// Nullable here, although Init takes a non-nullable localizer. localize copes with null by
    /// returning the key itself, so without a localizer every localized table holds raw resource
    /// keys such as ANS_No_access instead of translated text.
    /// </summary>
    private readonly IStringLocalizer? _localizer;

    /// <summary>
    /// Byte codes that name both the requests and the answer frames. The same value is the key into
    /// answerToLength and eventsAndStates. Values 0x00 to 0x2F are state reads whose answers
    /// GetAnswerLength sizes as bit fields. 0x7C to 0x7F and 0x80 upward are other queries and
    /// control commands.
    /// </summary>
    internal enum Commands : byte
    {
        // State information
        CMD_zones_violation = 0x00,
        CMD_zones_tamper = 0x01,
        CMD_zones_alarm = 0x02,
        CMD_zones_tamper_alarm = 0x03,
        CMD_zones_alarm_memory = 0x04,
        CMD_zones_tamper_alarm_memory = 0x05,
        CMD_zones_bypass = 0x06,
        CMD_zones_NO_VIOLATION_trouble = 0x07,
        CMD_zones_LONG_VIOLATION_trouble = 0x08,
        CMD_armed_partitions_SUPPRESSED = 0x09,
        CMD_armed_partitions_REALLY = 0x0A,
        CMD_partitions_armed_in_mode_2 = 0x0B,
        CMD_partitions_armed_in_mode_3 = 0x0C,
        CMD_partitions_with_1st_code_entered = 0x0D,
        CMD_partitions_entry_time = 0x0E,
        CMD_partitions_exit_time_more_than_10s = 0x0F,
        CMD_partitions_exit_time_less_than_10s = 0x10,
        CMD_partitions_temporary_blocked = 0x11,
        CMD_partitions_blocked_for_guard_round = 0x12,
        CMD_partitions_alarm = 0x13,
        CMD_partitions_fire_alarm = 0x14,
        CMD_partitions_alarm_memory = 0x15,
        CMD_partitions_fire_alarm_memory = 0x16,
        CMD_outputs_state = 0x17,
        CMD_doors_opened = 0x18,
        CMD_doors_opened_long = 0x19,
        CMD_RTC_and_basic_status_bits = 0x1A,
        CMD_troubles_part_1 = 0x1B,
        CMD_troubles_part_2 = 0x1C,
        CMD_troubles_part_3 = 0x1D,
        CMD_troubles_part_4 = 0x1E,
        CMD_troubles_part_5 = 0x1F,
        CMD_troubles_memory_part_1 = 0x20,
        CMD_troubles_memory_part_2 = 0x21,
        CMD_troubles_memory_part_3 = 0x22,
        CMD_troubles_memory_part_4 = 0x23,
        CMD_troubles_memory_part_5 = 0x24,
        CMD_partitions_with_violated_zones = 0x25,
        CMD_zones_isolate = 0x26,
        CMD_partitions_with_verified_alarms = 0x27,
        CMD_zones_masked = 0x28,
        CMD_zones_masked_memory = 0x29,
        CMD_partitions_armed_in_mode_1 = 0x2A,
        CMD_partitions_with_warning_alarms = 0x2B,
        CMD_troubles_part_6 = 0x2C,
        CMD_troubles_part_7 = 0x2D,
        CMD_troubles_memory_part_6 = 0x2E,
        CMD_troubles_memory_part_7 = 0x2F,
        // Other responses
        CMD_INT_RS_ETHM_1_module_version = 0x7C,
        CMD_read_zone_temperature = 0x7D,
        CMD_INTEGRA_version = 0x7E,
        CMD_GET_ALL_STATES = 0x7F,
        /// <summary>
        /// Has the value 0x0D, the same as CMD_partitions_with_1st_code_entered, so the two names
        /// are one enum value. Any dictionary lookup with either name finds the same entry (answer
        /// length 4 and the 1ST_CODE group state). Adding both names as keys to one dictionary
        /// would throw. ToString on the value may print either name.
        /// </summary>
        CMD_NULL = 0x0D,
        CMD_Arm_in_mode_0 = 0x80,
        CMD_Arm_in_mode_1 = 0x81,
        CMD_Arm_in_mode_2 = 0x82,
        CMD_Arm_in_mode_3 = 0x83,
        CMD_Disarm = 0x84,
        CMD_Clear_alarm = 0x85,
        CMD_Force_arm_in_mode_0 = 0xA0,
        CMD_Force_arm_in_mode_1 = 0xA1,
        CMD_Force_arm_in_mode_2 = 0xA2,
        CMD_Force_arm_in_mode_3 = 0xA3,
        CMD_Zones_bypass = 0x86,
        CMD_Zones_unbypass = 0x87,
        CMD_Outputs_on = 0x88,
        CMD_Outputs_off = 0x89,
        CMD_Open_door = 0x8A,
        CMD_Clear_trouble_memory = 0x8B,
        /// <summary>
        /// GetAnswerLength gives 1 for this code in both modes, the shortest entry in
        /// answerToLength.
        /// </summary>
        CMD_Result = 0xEF,
        CMD_Set_RTC_clock = 0x8E,
        CMD_Zones_isolate = 0x90,
        CMD_Outputs_switch = 0x91,
        CMD_Read_device_name = 0xEE,
        CMD_Enter_1st_code = 0x8D,
        CMD_Read_event = 0x8C,
        CMD_Get_event_text = 0x8F,
        /// <summary>
        /// Of the 0xE0 to 0xE8 codes, only READ_SELF_INFO, READ_USER, READ_USER_LIST,
        /// READ_USER_LOCKS and MANAGE_CARD have entries in answerToLength. The other four have
        /// none, so GetAnswerLength returns its 255 fallback for them.
        /// </summary>
        CMD_READ_SELF_INFO = 0xE0,
        CMD_READ_USER = 0xE1,
        CMD_READ_USER_LIST = 0xE2,
        CMD_READ_USER_LOCKS = 0xE3,
        CMD_WRITE_USER_LOCKS = 0xE4,
        CMD_REMOVE_USER = 0xE5,
        CMD_CREATE_USER = 0xE6,
        CMD_CHANGE_USER = 0xE7,
        CMD_MANAGE_CARD = 0xE8,
    }

    /// <summary>
    /// Result byte values. answerCodesText gives each of the twelve members a text, and
    /// GetTextOfAnswer returns it. Any other byte cast to this type, such as 0x09 to 0x10 or 0x13
    /// to 0xFE, has no entry and falls back to the ErrorCaption text.
    /// </summary>
    internal enum AnswerCodes : byte
    {
        ANS_OK = 0,
        ANS_Requesting_user_code_not_found = 1,
        ANS_No_access = 2,
        ANS_Selected_user_does_not_exist = 3,
        ANS_Selected_user_already_exists = 4,
        ANS_Wrong_code_or_code_already_exists = 5,
        ANS_Telephone_code_already_exists = 6,
        ANS_Changed_code_is_the_same = 7,
        ANS_Other_error = 8,
        ANS_Can_not_arm_but_can_use_force_arm = 0x11,
        ANS_Can_not_arm = 0x12,
        ANS_Command_accepted = 0xFF,
    }

    /// <summary>
    /// The values 0 to 8 match the keys of groupTypes, whose resource names equal the member names.
    /// So GetGroupTypeText((byte)GroupType.Vault) returns the Vault text. The lookup itself takes a
    /// plain byte and never uses this enum.
    /// </summary>
    internal enum GroupType : byte
    {
        Normal = 0x00,
        Lock_on_time = 0x01,
        Depends_and = 0x02,
        Depends_or = 0x03,
        According_timer_1_32 = 0x04,
        According_timer_33_64 = 0x05,
        Control_by_timer_1_32 = 0x06,
        Control_by_timer_33_64 = 0x07,
        Vault = 0x08,
    }

    /// <summary>
    /// Set only by Init. It stays null until then, which is what makes Inst throw.
    /// </summary>
    private static Proto? _inst = null;

    /// <summary>
    /// Per command, Item1 is the answer length normally expected and Item2 the length used when a
    /// longer answer is awaited; GetAnswerLength chooses between them. For the zone reads, (16, 32)
    /// unpacks through BytesToBitesList into 128 or 256 flags. For the partition reads, 4 bytes
    /// give 32 flags.
    /// </summary>
    private Dictionary<Commands, Tuple<byte, byte>> answerToLength;
    /// <summary>
    /// Only state reads (0x00 to 0x2F) appear. Trouble parts 1 to 7 are present with all four items
    /// null. The trouble memory parts, CMD_RTC_and_basic_status_bits and every non-state command
    /// are absent, so TryGetEventsByCommand returns false for them.
    /// </summary>
    private Dictionary<Commands, Tuple<string?, string?, string?, string?>> eventsAndStates;     // type,on,off,restore
    /// <summary>
    /// Keyed by event code. Item1 is a small class number that groups the entries (0 to 15 and 30
    /// to 32 occur). Item2 is the name reported when the event starts, and Item3 the name reported
    /// on restore. Codes not listed resolve to SYS_MSG in GetEventNameByEventCode.
    /// </summary>
    private Dictionary<int, Tuple<byte, string, string>> events;
    /// <summary>
    /// Texts are localized once, inside the constructor. A UI culture change after Init does not
    /// alter them; only the ErrorCaption fallback in GetTextOfAnswer is looked up at call time.
    /// </summary>
    private Dictionary<AnswerCodes, string> answerCodesText;
    /// <summary>
    /// Keyed by (object type, action) pairs. Tuple compares its items by value, so a freshly built
    /// Tuple with equal strings finds the entry. The default string comparison is ordinal and
    /// case-sensitive, so ("SATEL2_GROUP", "arming") does not match the ARMING entry.
    /// </summary>
    private Dictionary<Tuple<string, string>, Commands> reactsToCommand;
    /// <summary>
    /// Byte code to localized partition type text, with keys 0 to 8. Unknown codes get the UNKNOWN
    /// text in GetGroupTypeText.
    /// </summary>
    private Dictionary<byte, string> groupTypes;
    /// <summary>
    /// Byte code to localized zone reaction text, with keys 0 to 96 and no gaps.
    /// </summary>
    private Dictionary<byte, string> zoneReacts;
    /// <summary>
    /// Byte code to output type text, with keys 0 to 122 and no gaps.
    /// </summary>
    private Dictionary<byte, string> outputTypes;
    /// <summary>
    /// Model names are stored exactly as written and never passed through localize. Keys run from 1
    /// to 24.
    /// </summary>
    private Dictionary<byte, string> expanderTypes;
    /// <summary>
    /// Model names as written, not localized. Keys are 1 to 6, 8 and 10.
    /// </summary>
    private Dictionary<byte, string> LCDTypes;
    /// <summary>
    /// Number of users per panel type. GetMaxUsers falls back to 240 for types that are not listed.
    /// </summary>
    private Dictionary<Panel.PanelType, int> MaxUsers;

    /// <summary>
    /// Every localized text is requested from the localizer during this call, so the localizer and
    /// its resources must be ready now. A later change of culture is not reflected in the stored
    /// tables.
    /// </summary>
    internal static void Init(IStringLocalizer localizer)
    {
        _inst = new Proto(localizer);
    }

    /// <summary>
    /// There is no lazy creation. Until Init has run, every read throws an
    /// InvalidOperationException that has no message.
    /// </summary>
    internal static Proto Inst
    {
        get
        {
            if (_inst ==null)
            {
                throw new InvalidOperationException();
            }
            return _inst;
        }
    }

    /// <summary>
    /// Fills every table in a fixed order. Dictionary.Add throws ArgumentException on a repeated
    /// key, so a duplicated entry in any block makes the constructor, and with it Init, fail before
    /// _inst is assigned.
    /// </summary>
    private Proto(IStringLocalizer? localizer)
    {
        _localizer = localizer;

        // All eleven dictionaries must exist before the Add calls below. None of them is
        // reassigned after this point.
        answerToLength = [];
        eventsAndStates = [];
        events = [];
        answerCodesText = [];
        reactsToCommand = [];
        groupTypes = [];
        zoneReacts = [];
        outputTypes = [];
        expanderTypes = [];
        LCDTypes = [];
        MaxUsers = [];

        // Each pair is (normal length, longer length). Where both numbers are equal, the mode
        // passed to GetAnswerLength makes no difference. Zone, output and isolate reads differ (16
        // or 32), as do the bypass, unbypass, outputs, isolate and switch commands (24 or 40) and
        // door opening (32 or 48).
        answerToLength.Add(Commands.CMD_zones_violation, new(16, 32));
        answerToLength.Add(Commands.CMD_zones_tamper, new(16, 32));
        answerToLength.Add(Commands.CMD_zones_alarm, new(16, 32));
        answerToLength.Add(Commands.CMD_zones_tamper_alarm, new(16, 32));
        answerToLength.Add(Commands.CMD_zones_alarm_memory, new(16, 32));
        answerToLength.Add(Commands.CMD_zones_tamper_alarm_memory, new(16, 32));
        answerToLength.Add(Commands.CMD_zones_bypass, new(16, 32));
        answerToLength.Add(Commands.CMD_zones_NO_VIOLATION_trouble, new(16, 32));
        answerToLength.Add(Commands.CMD_zones_LONG_VIOLATION_trouble, new(16, 32));
        // The partition state reads all use 4 bytes in both modes, giving 32 flags once unpacked.
        answerToLength.Add(Commands.CMD_armed_partitions_SUPPRESSED, new(4, 4));
        answerToLength.Add(Commands.CMD_armed_partitions_REALLY, new(4, 4));
        answerToLength.Add(Commands.CMD_partitions_armed_in_mode_2, new(4, 4));
        answerToLength.Add(Commands.CMD_partitions_armed_in_mode_3, new(4, 4));
        answerToLength.Add(Commands.CMD_partitions_with_1st_code_entered, new(4, 4));
        answerToLength.Add(Commands.CMD_partitions_entry_time, new(4, 4));
        answerToLength.Add(Commands.CMD_partitions_exit_time_more_than_10s, new(4, 4));
        answerToLength.Add(Commands.CMD_partitions_exit_time_less_than_10s, new(4, 4));
        answerToLength.Add(Commands.CMD_partitions_temporary_blocked, new(4, 4));
        answerToLength.Add(Commands.CMD_partitions_blocked_for_guard_round, new(4, 4));
        answerToLength.Add(Commands.CMD_partitions_alarm, new(4, 4));
        answerToLength.Add(Commands.CMD_partitions_fire_alarm, new(4, 4));
        answerToLength.Add(Commands.CMD_partitions_alarm_memory, new(4, 4));
        answerToLength.Add(Commands.CMD_partitions_fire_alarm_memory, new(4, 4));
        // The output state read is sized like the zone reads, 16 or 32 bytes, so 128 or 256 flags.
        answerToLength.Add(Commands.CMD_outputs_state, new(16, 32));
        // Door reads use 8 bytes in both modes, which unpacks to 64 flags.
        answerToLength.Add(Commands.CMD_doors_opened, new(8, 8));
        answerToLength.Add(Commands.CMD_doors_opened_long, new(8, 8));
        answerToLength.Add(Commands.CMD_RTC_and_basic_status_bits, new(9, 9));
        // Trouble and trouble-memory parts have fixed, differing sizes. For example, part 2 is 26
        // bytes but memory part 2 is 39, and part 5 is 31 bytes but memory part 5 is 48, so
        // neither table can be derived from the other.
        answerToLength.Add(Commands.CMD_troubles_part_1, new(47, 47));
        answerToLength.Add(Commands.CMD_troubles_part_2, new(26, 26));
        answerToLength.Add(Commands.CMD_troubles_part_3, new(60, 60));
        answerToLength.Add(Commands.CMD_troubles_part_4, new(30, 30));
        answerToLength.Add(Commands.CMD_troubles_part_5, new(31, 31));
        answerToLength.Add(Commands.CMD_troubles_memory_part_1, new(47, 47));
        answerToLength.Add(Commands.CMD_troubles_memory_part_2, new(39, 39));
        answerToLength.Add(Commands.CMD_troubles_memory_part_3, new(60, 60));
        answerToLength.Add(Commands.CMD_troubles_memory_part_4, new(30, 30));
        answerToLength.Add(Commands.CMD_troubles_memory_part_5, new(48, 48));
        answerToLength.Add(Commands.CMD_partitions_with_violated_zones, new(4, 4));
        answerToLength.Add(Commands.CMD_zones_isolate, new(16, 32));
        answerToLength.Add(Commands.CMD_partitions_with_verified_alarms, new(4, 4));
        answerToLength.Add(Commands.CMD_zones_masked, new(16, 32));
        answerToLength.Add(Commands.CMD_zones_masked_memory, new(16, 32));
        answerToLength.Add(Commands.CMD_partitions_armed_in_mode_1, new(4, 4));
        answerToLength.Add(Commands.CMD_partitions_with_warning_alarms, new(4, 4));
        answerToLength.Add(Commands.CMD_troubles_part_6, new(45, 45));
        answerToLength.Add(Commands.CMD_troubles_part_7, new(47, 47));
        answerToLength.Add(Commands.CMD_troubles_memory_part_6, new(45, 45));
        answerToLength.Add(Commands.CMD_troubles_memory_part_7, new(48, 48));
        answerToLength.Add(Commands.CMD_INT_RS_ETHM_1_module_version, new(12, 12));
        answerToLength.Add(Commands.CMD_read_zone_temperature, new(3, 3));
        answerToLength.Add(Commands.CMD_INTEGRA_version, new(14, 14));
        // The only entry whose two lengths differ by one: GetAnswerLength returns 5 normally and 6
        // when the longer answer is awaited.
        answerToLength.Add(Commands.CMD_GET_ALL_STATES, new(5, 6));
        answerToLength.Add(Commands.CMD_Arm_in_mode_0, new(12, 12));
        answerToLength.Add(Commands.CMD_Arm_in_mode_1, new(12, 12));
        answerToLength.Add(Commands.CMD_Arm_in_mode_2, new(12, 12));
        answerToLength.Add(Commands.CMD_Arm_in_mode_3, new(12, 12));
        answerToLength.Add(Commands.CMD_Disarm, new(12, 12));
        answerToLength.Add(Commands.CMD_Clear_alarm, new(12, 12));
        answerToLength.Add(Commands.CMD_Force_arm_in_mode_0, new(12, 12));
        answerToLength.Add(Commands.CMD_Force_arm_in_mode_1, new(12, 12));
        answerToLength.Add(Commands.CMD_Force_arm_in_mode_2, new(12, 12));
        answerToLength.Add(Commands.CMD_Force_arm_in_mode_3, new(12, 12));
        answerToLength.Add(Commands.CMD_Zones_bypass, new(24, 40));
        answerToLength.Add(Commands.CMD_Zones_unbypass, new(24, 40));
        answerToLength.Add(Commands.CMD_Outputs_on, new(24, 40));
        answerToLength.Add(Commands.CMD_Outputs_off, new(24, 40));
        answerToLength.Add(Commands.CMD_Open_door, new(32, 48));
        answerToLength.Add(Commands.CMD_Clear_trouble_memory, new(8, 8));
        answerToLength.Add(Commands.CMD_Result, new(1, 1));
        answerToLength.Add(Commands.CMD_Set_RTC_clock, new(22, 22));
        answerToLength.Add(Commands.CMD_Zones_isolate, new(24, 40));
        answerToLength.Add(Commands.CMD_Outputs_switch, new(24, 40));
        answerToLength.Add(Commands.CMD_Read_device_name, new(19, 19));
        answerToLength.Add(Commands.CMD_Enter_1st_code, new(15, 15));
        answerToLength.Add(Commands.CMD_Read_event, new(14, 14));
        answerToLength.Add(Commands.CMD_Get_event_text, new(51, 51));
        answerToLength.Add(Commands.CMD_READ_SELF_INFO, new(29, 29));
        answerToLength.Add(Commands.CMD_READ_USER, new(28, 28));
        answerToLength.Add(Commands.CMD_READ_USER_LIST, new(61, 61));
        answerToLength.Add(Commands.CMD_READ_USER_LOCKS, new(9, 9));
        answerToLength.Add(Commands.CMD_MANAGE_CARD, new(4, 4));
        //////////////////////////eventsAndstates
        eventsAndStates.Add(Commands.CMD_zones_violation, new Tuple<string?, string?, string?, string?>("SATEL2_ZONE", "VIOLATION", "VIOLATION_END", "VIOLATION"));
        // Most zone and partition reads carry only a restore name, with the on and off items null.
        // Only zone violation, output state and partitions with violated zones also carry on and
        // off names. For example, output state gives SATEL2_RELAY with ON, OFF and ON.
        eventsAndStates.Add(Commands.CMD_zones_tamper, new Tuple<string?, string?, string?, string?>("SATEL2_ZONE", null, null, "TAMPER"));
        eventsAndStates.Add(Commands.CMD_zones_alarm, new Tuple<string?, string?, string?, string?>("SATEL2_ZONE", null, null, "ALARM"));
        eventsAndStates.Add(Commands.CMD_zones_tamper_alarm, new Tuple<string?, string?, string?, string?>("SATEL2_ZONE", null, null, "TAMPER_ALARM"));
        eventsAndStates.Add(Commands.CMD_zones_alarm_memory, new Tuple<string?, string?, string?, string?>("SATEL2_ZONE", null, null, "ALARM_MEM"));
        eventsAndStates.Add(Commands.CMD_zones_tamper_alarm_memory, new Tuple<string?, string?, string?, string?>("SATEL2_ZONE", null, null, "TAMPER_ALARM_MEM"));
        eventsAndStates.Add(Commands.CMD_zones_bypass, new Tuple<string?, string?, string?, string?>("SATEL2_ZONE", null, null, "BYPASS"));
        eventsAndStates.Add(Commands.CMD_zones_NO_VIOLATION_trouble, new Tuple<string?, string?, string?, string?>("SATEL2_ZONE", null, null, "NO_VIOLATION"));
        eventsAndStates.Add(Commands.CMD_zones_LONG_VIOLATION_trouble, new Tuple<string?, string?, string?, string?>("SATEL2_ZONE", null, null, "LONG_VIOLATION"));
        // Suppressed, really armed and modes 1 to 3 all map to the same ARM restore name. The
        // tuple alone cannot tell the arming mode apart; the command that produced the bits
        // carries that difference.
        eventsAndStates.Add(Commands.CMD_armed_partitions_SUPPRESSED, new Tuple<string?, string?, string?, string?>("SATEL2_GROUP", null, null, "ARM"));
        eventsAndStates.Add(Commands.CMD_armed_partitions_REALLY, new Tuple<string?, string?, string?, string?>("SATEL2_GROUP", null, null, "ARM"));
        eventsAndStates.Add(Commands.CMD_partitions_armed_in_mode_2, new Tuple<string?, string?, string?, string?>("SATEL2_GROUP", null, null, "ARM"));
        eventsAndStates.Add(Commands.CMD_partitions_armed_in_mode_3, new Tuple<string?, string?, string?, string?>("SATEL2_GROUP", null, null, "ARM"));
        eventsAndStates.Add(Commands.CMD_partitions_with_1st_code_entered, new Tuple<string?, string?, string?, string?>("SATEL2_GROUP", null, null, "1ST_CODE"));
        eventsAndStates.Add(Commands.CMD_partitions_entry_time, new Tuple<string?, string?, string?, string?>("SATEL2_GROUP", null, null, "WITH_ENTRY_TIME"));
        eventsAndStates.Add(Commands.CMD_partitions_exit_time_more_than_10s, new Tuple<string?, string?, string?, string?>("SATEL2_GROUP", null, null, "EXIT_TIME_M10"));
        eventsAndStates.Add(Commands.CMD_partitions_exit_time_less_than_10s, new Tuple<string?, string?, string?, string?>("SATEL2_GROUP", null, null, "EXIT_TIME_L10"));
        // Temporary blocked and blocked for guard round both report DISARM, so they are told apart
        // only by their command.
        eventsAndStates.Add(Commands.CMD_partitions_temporary_blocked, new Tuple<string?, string?, string?, string?>("SATEL2_GROUP", null, null, "DISARM"));
        eventsAndStates.Add(Commands.CMD_partitions_blocked_for_guard_round, new Tuple<string?, string?, string?, string?>("SATEL2_GROUP", null, null, "DISARM"));
        eventsAndStates.Add(Commands.CMD_partitions_alarm, new Tuple<string?, string?, string?, string?>("SATEL2_GROUP", null, null, "ALARM"));
        eventsAndStates.Add(Commands.CMD_partitions_fire_alarm, new Tuple<string?, string?, string?, string?>("SATEL2_GROUP", null, null, "FIRE_ALARM"));
        eventsAndStates.Add(Commands.CMD_partitions_alarm_memory, new Tuple<string?, string?, string?, string?>("SATEL2_GROUP", null, null, "ALARM_MEM"));
        eventsAndStates.Add(Commands.CMD_partitions_fire_alarm_memory, new Tuple<string?, string?, string?, string?>("SATEL2_GROUP", null, null, "FIRE_ALARM_MEM"));
        eventsAndStates.Add(Commands.CMD_outputs_state, new Tuple<string?, string?, string?, string?>("SATEL2_RELAY", "ON", "OFF", "ON"));
        eventsAndStates.Add(Commands.CMD_doors_opened, new Tuple<string?, string?, string?, string?>("SATEL2_DOOR", null, null, "OPEN"));
        eventsAndStates.Add(Commands.CMD_doors_opened_long, new Tuple<string?, string?, string?, string?>("SATEL2_DOOR", null, null, "OPEN_LONG"));
        eventsAndStates.Add(Commands.CMD_partitions_with_violated_zones, new Tuple<string?, string?, string?, string?>("SATEL2_GROUP", "VIOLATED_ZONES", "VIOLATED_ZONES_END", "VIOLATED_ZONES"));
        eventsAndStates.Add(Commands.CMD_zones_isolate, new Tuple<string?, string?, string?, string?>("SATEL2_ZONE", null, null, "ISOLATED"));
        eventsAndStates.Add(Commands.CMD_partitions_with_verified_alarms, new Tuple<string?, string?, string?, string?>("SATEL2_GROUP", null, null, "ALARMS_VERIFIED"));
        eventsAndStates.Add(Commands.CMD_zones_masked, new Tuple<string?, string?, string?, string?>("SATEL2_ZONE", null, null, "MASKED"));
        eventsAndStates.Add(Commands.CMD_zones_masked_memory, new Tuple<string?, string?, string?, string?>("SATEL2_ZONE", null, null, "MASKED_MEM"));
        eventsAndStates.Add(Commands.CMD_partitions_armed_in_mode_1, new Tuple<string?, string?, string?, string?>("SATEL2_GROUP", null, null, "ARM"));
        eventsAndStates.Add(Commands.CMD_partitions_with_warning_alarms, new Tuple<string?, string?, string?, string?>("SATEL2_GROUP", null, null, "WARNING_ALARMS"));

        // Trouble parts get an entry whose four items are all null. TryGetEventsByCommand succeeds
        // for them, so callers must check each item for null rather than relying on the return
        // value alone.
        eventsAndStates.Add(Commands.CMD_troubles_part_1, new Tuple<string?, string?, string?, string?>(null, null, null, null));
        eventsAndStates.Add(Commands.CMD_troubles_part_2, new Tuple<string?, string?, string?, string?>(null, null, null, null));
        eventsAndStates.Add(Commands.CMD_troubles_part_3, new Tuple<string?, string?, string?, string?>(null, null, null, null));
        eventsAndStates.Add(Commands.CMD_troubles_part_4, new Tuple<string?, string?, string?, string?>(null, null, null, null));
        eventsAndStates.Add(Commands.CMD_troubles_part_5, new Tuple<string?, string?, string?, string?>(null, null, null, null));
        eventsAndStates.Add(Commands.CMD_troubles_part_6, new Tuple<string?, string?, string?, string?>(null, null, null, null));
        eventsAndStates.Add(Commands.CMD_troubles_part_7, new Tuple<string?, string?, string?, string?>(null, null, null, null));

        ////////////////////////////////Events
        events.Add(30, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG"));  // User code entered (Level1)    
        // When Item2 and Item3 are equal, as with SYS_MSG here, the restore flag makes no
        // difference. Otherwise GetEventNameByEventCode switches names: code 99 gives VIOLATION,
        // or VIOLATION_END when restored.
        events.Add(31, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG"));  // User code entered (Level2)
        events.Add(33, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG"));  // User code entered (Level1) active until reset
        events.Add(34, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG")); //User code entered (Level2) active until reset
        events.Add(41, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG")); //Duress code entered (Level 1)
        events.Add(42, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG")); //Duress code entered (Level 2)
        events.Add(68, new Tuple<byte, string, string>(0, "CLOCK_SETED", "SYS_MSG")); //Time and date has been changed by the user.
        events.Add(75, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG")); //Duress code entered (Level 3)
        events.Add(88, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG")); //Partition armed in mode 2 (by user)
        events.Add(90, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG")); //Partition armed in mode 0 (by user)
        events.Add(91, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG")); //Partition armed in mode 1 (by user)
        events.Add(303, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG")); //Partition partial armed in mode 2 (by user)
        events.Add(306, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG")); //Partition partial armed in mode 0 (by user)
        events.Add(350, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG")); //Partition armed in mode 3 (by user)
        events.Add(351, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG")); //Partition partial armed in mode 3 (by user)
        events.Add(411, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG")); //Command of arming in mode 0 given by configuration software
        events.Add(412, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG")); //Command of arming in mode 1 given by configuration software
        events.Add(413, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG")); //Command of arming in mode 2 given by configuration software
        events.Add(602, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG")); //Amount of unauthorised access attempts in the same zone too high.
        events.Add(621, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG")); //Event log reset
        events.Add(622, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG")); //Event log is 50% full
        events.Add(623, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG")); //Event log is 90% full
        events.Add(998, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG")); //Can not arm in partition because of troubles in partition.
        events.Add(999, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG")); //Can not arm in partition. ("The following zones are violated: ")
        events.Add(1004, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG")); //Duress code entered (Level 4)
        events.Add(1022, new Tuple<byte, string, string>(0, "SYS_MSG", "SYS_MSG")); //Duress code entered (Level 5)

        // Class 1 mostly pairs a start name with a distinct end name. Code 84 gives TAMPER_ALARM,
        // or TAMPER_ALARM_END when restored; code 110 gives FIRE_ALARM or FIRE_ALARM_END.
        events.Add(39, new Tuple<byte, string, string>(1, "SYS_MSG", "SYS_MSG")); //Disarming unknown user (for example code included to access control system)
        events.Add(53, new Tuple<byte, string, string>(1, "SYS_MSG", "SYS_MSG")); //Incorrect code
        events.Add(66, new Tuple<byte, string, string>(1, "SYS_MSG", "SYS_MSG")); //Changed 1st code
        events.Add(67, new Tuple<byte, string, string>(1, "SYS_MSG", "SYS_MSG")); //Changed 2nd code
        events.Add(77, new Tuple<byte, string, string>(1, "SYS_MSG", "SYS_MSG")); //Panic alarm (from device)
        events.Add(83, new Tuple<byte, string, string>(1, "SYS_MSG", "SYS_MSG")); //Panic alarm (from software)
        events.Add(84, new Tuple<byte, string, string>(1, "TAMPER_ALARM", "TAMPER_ALARM_END")); //Tamper alarm from expander
        events.Add(92, new Tuple<byte, string, string>(1, "TAMPER_ALARM", "TAMPER_ALARM_END")); //Tamper alarm in keypads with 2 terminals
        events.Add(93, new Tuple<byte, string, string>(1, "TAMPER_ALARM", "TAMPER_ALARM_END")); //Tamper alarm in keypads with 3 terminals
        events.Add(94, new Tuple<byte, string, string>(1, "TAMPER_ALARM", "TAMPER_ALARM_END")); //Tamper alarm in keypads with 4 terminals
        // The restore name here is spelled L_VIOLATION_END, not LONG_VIOLATION_END, so any code
        // that matches on the returned string must use this exact text.
        events.Add(97, new Tuple<byte, string, string>(1, "LONG_VIOLATION", "L_VIOLATION_END")); //Long zone violation
        events.Add(98, new Tuple<byte, string, string>(1, "NO_VIOLATION", "NO_VIOLATION_END")); //No zone violation
        events.Add(99, new Tuple<byte, string, string>(1, "VIOLATION", "VIOLATION_END")); //Zone violation
        events.Add(100, new Tuple<byte, string, string>(1, "SYS_MSG", "SYS_MSG")); //Medical panic alarm (from device)
        events.Add(101, new Tuple<byte, string, string>(1, "SYS_MSG", "SYS_MSG")); //Medical panic alarm (from software)
        events.Add(110, new Tuple<byte, string, string>(1, "FIRE_ALARM", "FIRE_ALARM_END")); //Fire alarm (One combination of key)
        events.Add(111, new Tuple<byte, string, string>(1, "FIRE_ALARM", "FIRE_ALARM_END")); //Fire alarm (Two combinations of keys)
        events.Add(112, new Tuple<byte, string, string>(1, "FIRE_ALARM", "FIRE_ALARM_END")); //Fire alarm from device
        events.Add(113, new Tuple<byte, string, string>(1, "FIRE_ALARM", "FIRE_ALARM_END")); //Fire alarm from software
        events.Add(114, new Tuple<byte, string, string>(1, "FIRE_ALARM", "FIRE_ALARM_END")); //Fire alarm from zone using configured zone type
        events.Add(115, new Tuple<byte, string, string>(1, "FIRE_ALARM", "FIRE_ALARM_END")); //Fire alarm verification
        events.Add(116, new Tuple<byte, string, string>(1, "FIRE_ALARM", "FIRE_ALARM_END")); //Fire alarm from zone using “NC with verification”, “NO with verification” type
        events.Add(117, new Tuple<byte, string, string>(1, "FIRE_ALARM", "FIRE_ALARM_END")); //Fire alarm from zone using “Fire” type (only one zone alarm possible)
        events.Add(120, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Robbery alarm (One combination of key)
        events.Add(122, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Robbery alarm (Two combinations of keys)
        events.Add(123, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Robbery alarm from device
        events.Add(130, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Intrusion alarm
        events.Add(131, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Intrusion alarm verification
        events.Add(132, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Robbery alarm from software
        events.Add(133, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Alarm from zone using “24H Silent” type
        events.Add(134, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Entry alarm
        events.Add(135, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Day alarm
        events.Add(136, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Alarm from zone using “24H Audible” type
        events.Add(137, new Tuple<byte, string, string>(1, "TAMPER_ALARM", "TAMPER_ALARM_END")); //Tamper alarm
        // Verified alarms have a start name but restore to SYS_MSG, so there is no dedicated end
        // state for them.
        events.Add(139, new Tuple<byte, string, string>(1, "ALARMS_VERIFIED", "SYS_MSG")); //Verified alarms
        events.Add(144, new Tuple<byte, string, string>(1, "TAMPER_ALARM", "TAMPER_ALARM_END")); //Tamper alarm from expander (3 attempts of code entry)
        events.Add(145, new Tuple<byte, string, string>(1, "TAMPER_ALARM", "TAMPER_ALARM_END")); //Tamper alarm from keypad (3 attempts of code entry)
        events.Add(150, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //24H Silent”, type alarm verification
        events.Add(151, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Gas detector alarm verification
        events.Add(152, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Refrigeration alarm verification
        events.Add(153, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Flood alarm verification
        events.Add(154, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Gas detector alarm
        events.Add(155, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Gas detector tamper alarm
        events.Add(156, new Tuple<byte, string, string>(1, "TAMPER_ALARM", "TAMPER_ALARM_END")); //Power supply tamper alarm
        events.Add(157, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Gas detector short circuit alarm
        events.Add(158, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //High temperature alarm
        events.Add(159, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Low temperature alarm
        events.Add(161, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Loss of synchro. alarm
        events.Add(162, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Flood alarm: dangerous level
        events.Add(163, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Flood alarm: high level
        events.Add(200, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Alarm from zone using “NC” type
        events.Add(201, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Alarm from zone using “NO” type
        events.Add(202, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Alarm from zone using “Balanced tamper” type
        events.Add(203, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Alarm from zone using “EOL” type
        events.Add(204, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Alarm from zone using “Dual End Of Line” type
        events.Add(205, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Alarm from zone using “Shock” type
        events.Add(206, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Alarm from zone using “Magnetic trigger” type
        events.Add(220, new Tuple<byte, string, string>(1, "TAMPER_ALARM", "TAMPER_ALARM_END")); //Tamper alarm from zone using “Tamper” or “Dual End Of Line + Tamper” type
        events.Add(312, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Shock sensor alarm verification
        events.Add(370, new Tuple<byte, string, string>(1, "TAMPER_ALARM", "TAMPER_ALARM_END")); //Zone tamper alarm
        events.Add(373, new Tuple<byte, string, string>(1, "TAMPER_ALARM", "TAMPER_ALARM_END")); //Fire tamper alarm
        events.Add(380, new Tuple<byte, string, string>(1, "MASKED", "MASKED_END")); //Zone masked
        events.Add(383, new Tuple<byte, string, string>(1, "TAMPER_ALARM", "TAMPER_ALARM_END")); //Expander tamper alarm
        events.Add(388, new Tuple<byte, string, string>(1, "MASKED", "MASKED_END")); //Faulty expander
        events.Add(408, new Tuple<byte, string, string>(1, "DISARM", "ARM")); //Arming (by other user, from software)
        events.Add(409, new Tuple<byte, string, string>(1, "DISARM", "ARM")); //Arming (by hand held transmitter)
        events.Add(423, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Access denied alarm (serial number not changed)
        events.Add(442, new Tuple<byte, string, string>(1, "DISARM", "ARM")); //Partial arming (by hand held transmitter)
        events.Add(461, new Tuple<byte, string, string>(1, "ALARM", "ALARM_END")); //Access denied alarm
        // Codes 570 to 575 and 991 all share BYPASSES and UNBYPASSES. Only the event code, not the
        // returned name, separates one of these events from another.
        events.Add(570, new Tuple<byte, string, string>(1, "BYPASSES", "UNBYPASSES")); //Zone bypassed from software
        events.Add(571, new Tuple<byte, string, string>(1, "BYPASSES", "UNBYPASSES")); //Fire zone automatic bypass
        events.Add(572, new Tuple<byte, string, string>(1, "BYPASSES", "UNBYPASSES")); //Zone unbypassed from software
        events.Add(573, new Tuple<byte, string, string>(1, "BYPASSES", "UNBYPASSES")); //Zone (with “Force arming” attribute) unbypassed
        events.Add(574, new Tuple<byte, string, string>(1, "BYPASSES", "UNBYPASSES")); //Zone (with “Force arming” attribute) bypassed from software
        events.Add(575, new Tuple<byte, string, string>(1, "BYPASSES", "UNBYPASSES")); //24H zone automatic bypass
        events.Add(611, new Tuple<byte, string, string>(1, "SYS_MSG", "SYS_MSG")); //Soft zone test
        events.Add(612, new Tuple<byte, string, string>(1, "SYS_MSG", "SYS_MSG")); //Hard zone test
        events.Add(613, new Tuple<byte, string, string>(1, "SYS_MSG", "SYS_MSG")); //Exit of monitoring mode
        events.Add(614, new Tuple<byte, string, string>(1, "SYS_MSG", "SYS_MSG")); //Entering of monitoring mode
        events.Add(615, new Tuple<byte, string, string>(1, "SYS_MSG", "SYS_MSG")); //Zone test with GT2 detector
        events.Add(984, new Tuple<byte, string, string>(1, "TAMPER_ALARM", "TAMPER_ALARM_END")); // Wireless receiver tamper alarm
        events.Add(986, new Tuple<byte, string, string>(1, "WARNING_ALARM", "SYS_MSG")); //DT6000 driver Warning Alarm
        events.Add(988, new Tuple<byte, string, string>(1, "SYS_MSG", "SYS_MSG")); //Receiver driver Fire Alarm generated
        events.Add(991, new Tuple<byte, string, string>(1, "BYPASSES", "UNBYPASSES")); //Zone tamper bypassed
        events.Add(1000, new Tuple<byte, string, string>(1, "TROUBLE", "TROUBLE_END")); //Jamming signal alarm
        events.Add(1007, new Tuple<byte, string, string>(1, "EXIT_TIME", "EXIT_TIME_END")); //Exit time (partition)

        // Class 2 holds mostly partition-level names. Codes 400 to 405, 407 and 441 all give
        // DISARM at start and ARM on restore.
        events.Add(26, new Tuple<byte, string, string>(2, "SYS_MSG", "SYS_MSG")); //Alarm confirmed (partition)
        events.Add(37, new Tuple<byte, string, string>(2, "1_CODE_ENTER", "SYS_MSG")); //Code from defined user entered
        events.Add(45, new Tuple<byte, string, string>(2, "1_CODE_CANCELLED", "SYS_MSG")); //Delayed command cancelled
        events.Add(87, new Tuple<byte, string, string>(2, "TEMP_BLOCKED", "TEMP_BLOCKED_END")); //Partition temporary blocked
        events.Add(121, new Tuple<byte, string, string>(2, "ALARM", "ALARM_END")); //Alarm of defined partition (group) ended
        events.Add(400, new Tuple<byte, string, string>(2, "DISARM", "ARM")); //Disarmed (by user)
        events.Add(401, new Tuple<byte, string, string>(2, "DISARM", "ARM")); //Disarmed (by user) after alarm
        events.Add(402, new Tuple<byte, string, string>(2, "DISARM", "ARM")); //Disarmed (by user) during arming procedure
        events.Add(404, new Tuple<byte, string, string>(2, "DISARM", "ARM")); //Disarmed (by user) with loss of entry time
        events.Add(405, new Tuple<byte, string, string>(2, "DISARM", "ARM")); //Disarmed (by user) with loss of entry time after alarm
        events.Add(406, new Tuple<byte, string, string>(2, "ALARM_CLEARD", "SYS_MSG")); //Disarmed (remote, SMS, DTMF) / alarm clearing
        events.Add(407, new Tuple<byte, string, string>(2, "DISARM", "ARM")); //Disarmed (remote, SMS, DTMF, GPS)
        events.Add(441, new Tuple<byte, string, string>(2, "DISARM", "ARM")); //Armed (with remote controller, SMS, DTMF, or software)
        events.Add(454, new Tuple<byte, string, string>(2, "SYS_MSG", "SYS_MSG")); //Alarm confirmed (partition)
        events.Add(458, new Tuple<byte, string, string>(2, "SYS_MSG", "SYS_MSG")); //Alarm confirmed (partition)
        events.Add(604, new Tuple<byte, string, string>(2, "SYS_MSG", "SYS_MSG")); //Arming failed (by user)
        events.Add(607, new Tuple<byte, string, string>(2, "SYS_MSG", "SYS_MSG")); //Arming failed (automatic, ex. RTC)
        events.Add(987, new Tuple<byte, string, string>(2, "WARNING_ALARM_CLEARED", "SYS_MSG")); //DT6000 driver Warning Alarm Cleared
        events.Add(1001, new Tuple<byte, string, string>(2, "FORCED_ARMING", "SYS_MSG")); //Forced arming (without entry time)
        events.Add(1003, new Tuple<byte, string, string>(2, "ARMING_ABORTED", "SYS_MSG")); //Abort arming
        events.Add(1008, new Tuple<byte, string, string>(2, "EXIT_TIME", "EXIT_TIME_END")); //Exit time (zone)

        // In this class Item2 and Item3 are often identical; for example, 422 gives ACCESS_IN
        // either way, so the restore flag does not change the name.
        events.Add(2, new Tuple<byte, string, string>(3, "SYS_MSG", "SYS_MSG")); //Replacement of battery
        events.Add(27, new Tuple<byte, string, string>(3, "BREAKING_USER_CODE", "BREAKING_USER_CODE")); //Breaking user code
        events.Add(28, new Tuple<byte, string, string>(3, "USER_CODE_BROKEN", "USER_CODE_BROKEN")); //User code broken
        events.Add(38, new Tuple<byte, string, string>(3, "SYS_MSG", "SYS_MSG")); //Battery voltage normalize
        events.Add(86, new Tuple<byte, string, string>(3, "ACCESS_OUT1", "ACCESS_OUT1")); //First access related for output
        events.Add(421, new Tuple<byte, string, string>(3, "ACCESS_DENIED", "ACCESS_DENIED")); //Access denied (with reason)
        events.Add(422, new Tuple<byte, string, string>(3, "ACCESS_IN", "ACCESS_IN")); //Access granted
        events.Add(462, new Tuple<byte, string, string>(3, "SYS_MSG", "SYS_MSG")); //Access denied (with reason)
        events.Add(995, new Tuple<byte, string, string>(3, "SYS_MSG", "SYS_MSG")); //No response from GSM network warning alarm
        events.Add(996, new Tuple<byte, string, string>(3, "SYS_MSG", "SYS_MSG")); //Res. from GSM net. warn. alarm
        events.Add(1019, new Tuple<byte, string, string>(3, "SYS_MSG", "SYS_MSG")); //Powerline failed to respond: connection terminated

        // Many class 4 entries pair TROUBLE with SYS_MSG. A restore of code 300 therefore returns
        // SYS_MSG rather than an end state, while 89 returns OPENED_LONG or OPENED_LONG_CLOSED.
        events.Add(19, new Tuple<byte, string, string>(4, "SYS_MSG", "SYS_MSG")); //Test of battery low
        events.Add(32, new Tuple<byte, string, string>(4, "SYS_MSG", "SYS_MSG")); //Power supply: overload
        events.Add(51, new Tuple<byte, string, string>(4, "SYS_MSG", "SYS_MSG")); //Telephone 1 line break
        events.Add(64, new Tuple<byte, string, string>(4, "SYS_MSG", "SYS_MSG")); //No response to phone call
        events.Add(65, new Tuple<byte, string, string>(4, "SYS_MSG", "SYS_MSG")); //GSM module turned off
        events.Add(78, new Tuple<byte, string, string>(4, "TROUBLE", "SYS_MSG")); //Zone short circuit trouble
        events.Add(85, new Tuple<byte, string, string>(4, "ALARM", "SYS_MSG")); //Zone restore from tamper alarm
        events.Add(89, new Tuple<byte, string, string>(4, "OPENED_LONG", "OPENED_LONG_CLOSED")); //Door opened too long trouble
        events.Add(300, new Tuple<byte, string, string>(4, "TROUBLE", "SYS_MSG")); //Power supply: failure
        events.Add(301, new Tuple<byte, string, string>(4, "TROUBLE", "SYS_MSG")); //230V AC mains failure
        events.Add(302, new Tuple<byte, string, string>(4, "TROUBLE", "SYS_MSG")); //Battery discharged
        events.Add(305, new Tuple<byte, string, string>(4, "SYS_MSG", "SYS_MSG")); //Test of battery
        events.Add(339, new Tuple<byte, string, string>(4, "SYS_MSG", "SYS_MSG")); //Zone instability
        events.Add(344, new Tuple<byte, string, string>(4, "TROUBLE", "SYS_MSG")); //Jamming
        events.Add(627, new Tuple<byte, string, string>(4, "SYS_MSG", "SYS_MSG")); //Short circuit in communication between INT-RS and expander
        events.Add(628, new Tuple<byte, string, string>(4, "SYS_MSG", "SYS_MSG")); //Short circuit in communication between INT-RS and keypad
        events.Add(801, new Tuple<byte, string, string>(4, "SYS_MSG", "SYS_MSG")); //Telephone line restore
        events.Add(802, new Tuple<byte, string, string>(4, "SYS_MSG", "SYS_MSG")); //Reporter communication failure restore
        events.Add(803, new Tuple<byte, string, string>(4, "SYS_MSG", "SYS_MSG")); //Failed to call back (5 unsuccessful attempts)
        events.Add(804, new Tuple<byte, string, string>(4, "SYS_MSG", "SYS_MSG")); //Event report failure
        events.Add(805, new Tuple<byte, string, string>(4, "SYS_MSG", "SYS_MSG")); //Event monitoring failure restore
        events.Add(979, new Tuple<byte, string, string>(4, "TROUBLE", "SYS_MSG")); //Out of range transmitter
        events.Add(980, new Tuple<byte, string, string>(4, "TROUBLE", "SYS_MSG")); // Lack of shared DT6000 receiver connection driver
        events.Add(990, new Tuple<byte, string, string>(4, "TROUBLE", "SYS_MSG")); //Low battery
        events.Add(997, new Tuple<byte, string, string>(4, "TROUBLE", "SYS_MSG")); //Lack of communication with wireless device
        events.Add(1002, new Tuple<byte, string, string>(4, "TROUBLE", "SYS_MSG")); //Bypassed troubles
        events.Add(1006, new Tuple<byte, string, string>(4, "TROUBLE", "SYS_MSG")); //Supervision message failure
        events.Add(1014, new Tuple<byte, string, string>(4, "TROUBLE", "SYS_MSG")); //Shared DT6000 receiver connection failure join the CA-64 system
        events.Add(1015, new Tuple<byte, string, string>(4, "TROUBLE", "SYS_MSG")); // Shared DT6000 receiver connection failure join the CA-64 system
        events.Add(1020, new Tuple<byte, string, string>(4, "TROUBLE", "SYS_MSG")); //PowerLine issue
        events.Add(1021, new Tuple<byte, string, string>(4, "SYS_MSG", "SYS_MSG")); // Powerline connection restored after a break

        events.Add(44, new Tuple<byte, string, string>(5, "1_CODE_EXPIRED", "SYS_MSG")); //Delayed command execution time expired
        events.Add(126, new Tuple<byte, string, string>(5, "ALARM", "SYS_MSG")); //Alarm from zone using “NC with attributes” type

        // Class 6 is largest and mostly SYS_MSG. The USER_FUNCTIONS entries 8 to 13 give the same
        // name at start and restore.
        events.Add(1, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //Communication in downloading with RSW software started
        events.Add(3, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //Communication in downloading with DLOADX software started
        events.Add(4, new Tuple<byte, string, string>(6, "ZONES_BYPASSES", "SYS_MSG")); //Zone bypass at disarming
        events.Add(5, new Tuple<byte, string, string>(6, "ZONES_RESET", "SYS_MSG")); //Zone reset all attributes
        events.Add(6, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //Zone bypass at arming
        events.Add(7, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //Zone bypass & clear attributes
        events.Add(8, new Tuple<byte, string, string>(6, "USER_FUNCTIONS", "USER_FUNCTIONS")); //User to enter to engineer mode
        events.Add(9, new Tuple<byte, string, string>(6, "USER_FUNCTIONS", "USER_FUNCTIONS")); //User to exit from engineer mode
        events.Add(10, new Tuple<byte, string, string>(6, "USER_FUNCTIONS", "USER_FUNCTIONS")); //User to enter to tech. program (“0” code)
        events.Add(11, new Tuple<byte, string, string>(6, "USER_FUNCTIONS", "USER_FUNCTIONS")); //User to exit from programming mode (“0” code)
        events.Add(12, new Tuple<byte, string, string>(6, "USER_FUNCTIONS", "USER_FUNCTIONS")); //User to enter to user functions menu
        events.Add(13, new Tuple<byte, string, string>(6, "USER_FUNCTIONS", "USER_FUNCTIONS")); //User to exit from user functions menu
        events.Add(14, new Tuple<byte, string, string>(6, "BREAKING_USER_CODE", "SYS_MSG")); //Breaking user code started
        events.Add(15, new Tuple<byte, string, string>(6, "USER_CODE_BROKEN", "SYS_MSG")); //User to start breaking
        events.Add(16, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //User code and transmitters deleted
        events.Add(17, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //User code deleted
        events.Add(18, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //Transmitters deleted
        events.Add(20, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //Battery RESET done
        events.Add(21, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //Test zones
        events.Add(22, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //Compare program in memory with program in control panel
        events.Add(23, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //INT-RSC PROG activated
        events.Add(24, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //RESET control panel to factory defaults
        events.Add(40, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //LED menu (hold *)
        events.Add(43, new Tuple<byte, string, string>(6, "GUARD_ROUND", "SYS_MSG")); //Guard round running accepted
        events.Add(52, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //Power on mains
        events.Add(62, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //Event log empty
        events.Add(63, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //Phone number of user not set
        events.Add(69, new Tuple<byte, string, string>(6, "TROUBLES_MEMORY_CLEARED", "SYS_MSG")); //Trouble memory cleared
        events.Add(70, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //Time and date has been changed by DLOADX software
        events.Add(71, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //Changed engineer code
        events.Add(72, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //Changed installer code
        events.Add(74, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //Approach
        events.Add(76, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //Event lost
        events.Add(601, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //User made system reset
        events.Add(625, new Tuple<byte, string, string>(6, "SET_CLOCK", "SYS_MSG")); //Set clock (decision of algorithm)
        events.Add(800, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //Test report
        events.Add(981, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //Tamper alarm confirmed
        events.Add(982, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //Max number of confirmed alarms
        events.Add(983, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); // Event log restore pending to upload event
        events.Add(992, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //Function activated from telephone
        events.Add(993, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //Request for new PIN code from telephone
        events.Add(994, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); // Troubles restore pending to upload event
        events.Add(1005, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //Service mode entry (when INTEGRA panel in service mode)
        events.Add(1012, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //User entered access code after confirmation request
        events.Add(1013, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //User granted remote access after confirmation request
        events.Add(1016, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //Communication started with configuration software
        events.Add(1023, new Tuple<byte, string, string>(6, "SYS_MSG", "SYS_MSG")); //User forced event review using the keypad

        events.Add(29, new Tuple<byte, string, string>(7, "SYS_MSG", "SYS_MSG")); //Event counter zeroed for zone
        events.Add(36, new Tuple<byte, string, string>(7, "SYS_MSG", "SYS_MSG")); //Zone alarms counter reset (by user)
        events.Add(46, new Tuple<byte, string, string>(7, "SYS_MSG", "SYS_MSG")); //Zone status changed (disarmed to armed)
        events.Add(989, new Tuple<byte, string, string>(7, "SYS_MSG", "SYS_MSG")); //Zone tamper unbypassed

        events.Add(330, new Tuple<byte, string, string>(8, "SYS_MSG", "SYS_MSG")); //Expander communication trouble

        events.Add(79, new Tuple<byte, string, string>(9, "SYS_MSG", "SYS_MSG")); //Zone pre-alarm
        events.Add(80, new Tuple<byte, string, string>(9, "SYS_MSG", "SYS_MSG")); //Zone pre-alarm loss of supervision
        events.Add(81, new Tuple<byte, string, string>(9, "SYS_MSG", "SYS_MSG")); //Zone pre-alarm restore of supervision
        events.Add(82, new Tuple<byte, string, string>(9, "SYS_MSG", "SYS_MSG")); //Zone pre-alarm cancel
        events.Add(1017, new Tuple<byte, string, string>(9, "SYS_MSG", "SYS_MSG")); //DT6000 driver Pre-alarm
        events.Add(1018, new Tuple<byte, string, string>(9, "SYS_MSG", "SYS_MSG")); //DT6000 driver Pre-alarm cleared

        events.Add(47, new Tuple<byte, string, string>(10, "SYS_MSG", "SYS_MSG")); //Outputs which are belonged to partition switched off

        events.Add(143, new Tuple<byte, string, string>(11, "ALARM", "ALARM_END")); //Intrusion alarm of defined output (zone)
        events.Add(333, new Tuple<byte, string, string>(11, "TROUBLE", "TROUBLE_END")); //INT-E trouble

        events.Add(95, new Tuple<byte, string, string>(12, "TROUBLE", "TROUBLE_END")); //Incorrect hardware version of expander
        events.Add(96, new Tuple<byte, string, string>(12, "SYS_MSG", "SYS_MSG")); //Incorrect software version of expander

        events.Add(73, new Tuple<byte, string, string>(13, "DOOR_OPENED", "DOOR_OPENED"));      //Door opened
        events.Add(1009, new Tuple<byte, string, string>(14, "SYS_MSG", "SYS_MSG"));              //Shutter open
        events.Add(1010, new Tuple<byte, string, string>(14, "SYS_MSG", "SYS_MSG"));              //Shutter stopped
        events.Add(1011, new Tuple<byte, string, string>(14, "SYS_MSG", "SYS_MSG"));              //Shutter close

        events.Add(403, new Tuple<byte, string, string>(15, "DISARM", "ARM"));                    //Disarmed (by user with access control)
        events.Add(985, new Tuple<byte, string, string>(15, "EXIT_TIME", "SYS_MSG"));             //Arming (access control)

        // Codes 54 to 61 carry no description. Like the other SYS_MSG pairs, they resolve to
        // SYS_MSG regardless of the restore flag.
        events.Add(48, new Tuple<byte, string, string>(30, "SYS_MSG", "SYS_MSG"));                //Zone violation (if zone can be read only in armed mode)
        events.Add(49, new Tuple<byte, string, string>(30, "SYS_MSG", "SYS_MSG"));                //Lack of communication with object defined in RF transmitter information frame
        events.Add(54, new Tuple<byte, string, string>(30, "SYS_MSG", "SYS_MSG"));
        events.Add(55, new Tuple<byte, string, string>(30, "SYS_MSG", "SYS_MSG"));
        events.Add(56, new Tuple<byte, string, string>(30, "SYS_MSG", "SYS_MSG"));
        events.Add(57, new Tuple<byte, string, string>(30, "SYS_MSG", "SYS_MSG"));
        events.Add(58, new Tuple<byte, string, string>(30, "SYS_MSG", "SYS_MSG"));
        events.Add(59, new Tuple<byte, string, string>(30, "SYS_MSG", "SYS_MSG"));
        events.Add(60, new Tuple<byte, string, string>(30, "SYS_MSG", "SYS_MSG"));
        events.Add(61, new Tuple<byte, string, string>(30, "SYS_MSG", "SYS_MSG"));
       
        events.Add(50, new Tuple<byte, string, string>(31, "SYS_MSG", "SYS_MSG"));                //NO_NET_PREALARM

        events.Add(381, new Tuple<byte, string, string>(32, "SYS_MSG", "SYS_MSG"));               //GSM driver Jamming
        events.Add(384, new Tuple<byte, string, string>(32, "SYS_MSG", "SYS_MSG"));               //GSM driver Troubles 

        answerCodesText.Add(AnswerCodes.ANS_OK, localize(localize("ANS_OK")));
        // Each text is looked up now. With no localizer, localize returns the key, so
        // GetTextOfAnswer would then return strings such as ANS_No_access.
        answerCodesText.Add(AnswerCodes.ANS_Requesting_user_code_not_found, localize("ANS_Requesting_user_code_not_found"));
        answerCodesText.Add(AnswerCodes.ANS_No_access, localize("ANS_No_access"));
        answerCodesText.Add(AnswerCodes.ANS_Selected_user_does_not_exist, localize("ANS_Selected_user_does_not_exist"));
        answerCodesText.Add(AnswerCodes.ANS_Selected_user_already_exists, localize("ANS_Selected_user_already_exists"));
        answerCodesText.Add(AnswerCodes.ANS_Wrong_code_or_code_already_exists, localize("ANS_Wrong_code_or_code_already_exists"));
        answerCodesText.Add(AnswerCodes.ANS_Telephone_code_already_exists, localize("ANS_Telephone_code_already_exists"));
        answerCodesText.Add(AnswerCodes.ANS_Changed_code_is_the_same, localize("ANS_Changed_code_is_the_same"));
        answerCodesText.Add(AnswerCodes.ANS_Other_error, localize("ANS_Other_error"));
        answerCodesText.Add(AnswerCodes.ANS_Can_not_arm_but_can_use_force_arm, localize("ANS_Can_not_arm_but_can_use_force_arm"));
        answerCodesText.Add(AnswerCodes.ANS_Can_not_arm, localize("ANS_Can_not_arm"));
        answerCodesText.Add(AnswerCodes.ANS_Command_accepted, localize("ANS_Command_accepted"));

        //react -> commands
        reactsToCommand.Add(new Tuple<string, string>("SATEL2_GROUP", "ARMING"), Commands.CMD_Arm_in_mode_0);
        // ARMING without a suffix selects mode 0, and the suffixes _1 to _3 select modes 1 to 3.
        // The FORCE_ARMING variants follow the same pattern with the force arm commands.
        reactsToCommand.Add(new Tuple<string, string>("SATEL2_GROUP", "ARMING_1"), Commands.CMD_Arm_in_mode_1);
        reactsToCommand.Add(new Tuple<string, string>("SATEL2_GROUP", "ARMING_2"), Commands.CMD_Arm_in_mode_2);
        reactsToCommand.Add(new Tuple<string, string>("SATEL2_GROUP", "ARMING_3"), Commands.CMD_Arm_in_mode_3);
        reactsToCommand.Add(new Tuple<string, string>("SATEL2_GROUP", "DISARMING"), Commands.CMD_Disarm);
        reactsToCommand.Add(new Tuple<string, string>("SATEL2_GROUP", "CLEAR_ALARM"), Commands.CMD_Clear_alarm);
        reactsToCommand.Add(new Tuple<string, string>("SATEL2_GROUP", "FORCE_ARMING"), Commands.CMD_Force_arm_in_mode_0);
        reactsToCommand.Add(new Tuple<string, string>("SATEL2_GROUP", "FORCE_ARMING_1"), Commands.CMD_Force_arm_in_mode_1);
        reactsToCommand.Add(new Tuple<string, string>("SATEL2_GROUP", "FORCE_ARMING_2"), Commands.CMD_Force_arm_in_mode_2);
        reactsToCommand.Add(new Tuple<string, string>("SATEL2_GROUP", "FORCE_ARMING_3"), Commands.CMD_Force_arm_in_mode_3);
        // Three actions share CMD_Enter_1st_code. Get1stCodeAction turns the action string into
        // the byte that tells them apart (0, 1 or 2).
        reactsToCommand.Add(new Tuple<string, string>("SATEL2_GROUP", "1ST_CODE_ARM"), Commands.CMD_Enter_1st_code);
        reactsToCommand.Add(new Tuple<string, string>("SATEL2_GROUP", "1ST_CODE_DISARM"), Commands.CMD_Enter_1st_code);
        reactsToCommand.Add(new Tuple<string, string>("SATEL2_GROUP", "1ST_CODE_CANCEL"), Commands.CMD_Enter_1st_code);
        reactsToCommand.Add(new Tuple<string, string>("SATEL2_RELAY", "MAKE_ON"), Commands.CMD_Outputs_on);
        reactsToCommand.Add(new Tuple<string, string>("SATEL2_RELAY", "MAKE_OFF"), Commands.CMD_Outputs_off);
        reactsToCommand.Add(new Tuple<string, string>("SATEL2_RELAY", "SWITCH"), Commands.CMD_Outputs_switch);
        // OPEN_DOOR can be reached from both SATEL2_RELAY and SATEL2_DOOR, and both pairs give
        // CMD_Open_door.
        reactsToCommand.Add(new Tuple<string, string>("SATEL2_RELAY", "OPEN_DOOR"), Commands.CMD_Open_door);
        reactsToCommand.Add(new Tuple<string, string>("SATEL2_ZONE", "BYPASSING"), Commands.CMD_Zones_bypass);
        reactsToCommand.Add(new Tuple<string, string>("SATEL2_ZONE", "UNBYPASSING"), Commands.CMD_Zones_unbypass);
        reactsToCommand.Add(new Tuple<string, string>("SATEL2_ZONE", "ISOLATING"), Commands.CMD_Zones_isolate);
        // The bare SATEL2 type covers panel-wide actions: clearing trouble memory and setting the
        // clock.
        reactsToCommand.Add(new Tuple<string, string>("SATEL2", "HANDLE_TROUBLE"), Commands.CMD_Clear_trouble_memory);
        reactsToCommand.Add(new Tuple<string, string>("SATEL2", "SET_CLOCK"), Commands.CMD_Set_RTC_clock);
        reactsToCommand.Add(new Tuple<string, string>("SATEL2_DOOR", "OPEN_DOOR"), Commands.CMD_Open_door);
        //group Types
        groupTypes.Add(0, localize("Normal"));
        // Keys 0 to 8 mirror the GroupType values. Each resource name equals the matching enum
        // member name.
        groupTypes.Add(1, localize("Lock_on_time"));
        groupTypes.Add(2, localize("Depends_and"));
        groupTypes.Add(3, localize("Depends_or"));
        groupTypes.Add(4, localize("According_timer_1_32"));
        groupTypes.Add(5, localize("According_timer_33_64"));
        groupTypes.Add(6, localize("Control_by_timer_1_32"));
        groupTypes.Add(7, localize("Control_by_timer_33_64"));
        groupTypes.Add(8, localize("Vault"));

        //zone reacts
        zoneReacts.Add(0, localize("ZoneReacts_0"));
        // Keys from 0 to 15, 32 to 63 and 80 to 96 each have their own resource. Any byte above 96
        // makes GetZoneReactText return the UNKNOWN text.
        zoneReacts.Add(1, localize("ZoneReacts_1"));
        zoneReacts.Add(2, localize("ZoneReacts_2"));
        zoneReacts.Add(3, localize("ZoneReacts_3"));
        zoneReacts.Add(4, localize("ZoneReacts_4"));
        zoneReacts.Add(5, localize("ZoneReacts_5"));
        zoneReacts.Add(6, localize("ZoneReacts_6"));
        zoneReacts.Add(7, localize("ZoneReacts_7"));
        zoneReacts.Add(8, localize("ZoneReacts_8"));
        zoneReacts.Add(9, localize("ZoneReacts_9"));
        zoneReacts.Add(10, localize("ZoneReacts_10"));
        zoneReacts.Add(11, localize("ZoneReacts_11"));
        zoneReacts.Add(12, localize("ZoneReacts_12"));
        zoneReacts.Add(13, localize("ZoneReacts_13"));
        zoneReacts.Add(14, localize("ZoneReacts_14"));
        zoneReacts.Add(15, localize("ZoneReacts_15"));
        // Codes 16 to 31 share one template filled with L1 to L16 through String.Format. If the
        // resource contains {0}, it is replaced. If it contains no placeholder, the argument is
        // ignored and all sixteen texts come out equal, which is what happens with no localizer,
        // because the key itself has no braces. A template with malformed braces throws
        // FormatException here, inside Init.
        zoneReacts.Add(16, String.Format(localize("ZoneReacts_16_31"), "L1"));
        zoneReacts.Add(17, String.Format(localize("ZoneReacts_16_31"), "L2"));
        zoneReacts.Add(18, String.Format(localize("ZoneReacts_16_31"), "L3"));
        zoneReacts.Add(19, String.Format(localize("ZoneReacts_16_31"), "L4"));
        zoneReacts.Add(20, String.Format(localize("ZoneReacts_16_31"), "L5"));
        zoneReacts.Add(21, String.Format(localize("ZoneReacts_16_31"), "L6"));
        zoneReacts.Add(22, String.Format(localize("ZoneReacts_16_31"), "L7"));
        zoneReacts.Add(23, String.Format(localize("ZoneReacts_16_31"), "L8"));
        zoneReacts.Add(24, String.Format(localize("ZoneReacts_16_31"), "L9"));
        zoneReacts.Add(25, String.Format(localize("ZoneReacts_16_31"), "L10"));
        zoneReacts.Add(26, String.Format(localize("ZoneReacts_16_31"), "L11"));
        zoneReacts.Add(27, String.Format(localize("ZoneReacts_16_31"), "L12"));
        zoneReacts.Add(28, String.Format(localize("ZoneReacts_16_31"), "L13"));
        zoneReacts.Add(29, String.Format(localize("ZoneReacts_16_31"), "L14"));
        zoneReacts.Add(30, String.Format(localize("ZoneReacts_16_31"), "L15"));
        zoneReacts.Add(31, String.Format(localize("ZoneReacts_16_31"), "L16"));
        zoneReacts.Add(32, localize("ZoneReacts_32"));
        zoneReacts.Add(33, localize("ZoneReacts_33"));
        zoneReacts.Add(34, localize("ZoneReacts_34"));
        zoneReacts.Add(35, localize("ZoneReacts_35"));
        zoneReacts.Add(36, localize("ZoneReacts_36"));
        zoneReacts.Add(37, localize("ZoneReacts_37"));
        zoneReacts.Add(38, localize("ZoneReacts_38"));
        zoneReacts.Add(39, localize("ZoneReacts_39"));
        zoneReacts.Add(40, localize("ZoneReacts_40"));
        zoneReacts.Add(41, localize("ZoneReacts_41"));
        zoneReacts.Add(42, localize("ZoneReacts_42"));
        zoneReacts.Add(43, localize("ZoneReacts_43"));
        zoneReacts.Add(44, localize("ZoneReacts_44"));
        zoneReacts.Add(45, localize("ZoneReacts_45"));
        zoneReacts.Add(46, localize("ZoneReacts_46"));
        zoneReacts.Add(47, localize("ZoneReacts_47"));
        zoneReacts.Add(48, localize("ZoneReacts_48"));
        zoneReacts.Add(49, localize("ZoneReacts_49"));
        zoneReacts.Add(50, localize("ZoneReacts_50"));
        zoneReacts.Add(51, localize("ZoneReacts_51"));
        zoneReacts.Add(52, localize("ZoneReacts_52"));
        zoneReacts.Add(53, localize("ZoneReacts_53"));
        zoneReacts.Add(54, localize("ZoneReacts_54"));
        zoneReacts.Add(55, localize("ZoneReacts_55"));
        zoneReacts.Add(56, localize("ZoneReacts_56"));
        zoneReacts.Add(57, localize("ZoneReacts_57"));
        zoneReacts.Add(58, localize("ZoneReacts_58"));
        zoneReacts.Add(59, localize("ZoneReacts_59"));
        zoneReacts.Add(60, localize("ZoneReacts_60"));
        zoneReacts.Add(61, localize("ZoneReacts_61"));
        zoneReacts.Add(62, localize("ZoneReacts_62"));
        zoneReacts.Add(63, localize("ZoneReacts_63"));
        // Codes 64 to 79 reuse one template with the numbers 1 to 16, i.e. key minus 63: key 64
        // gets "1" and key 79 gets "16". The same placeholder rules apply as for the L-numbered
        // block.
        zoneReacts.Add(64, String.Format(localize("ZoneReacts_64_79"), "1"));
        zoneReacts.Add(65, String.Format(localize("ZoneReacts_64_79"), "2"));
        zoneReacts.Add(66, String.Format(localize("ZoneReacts_64_79"), "3"));
        zoneReacts.Add(67, String.Format(localize("ZoneReacts_64_79"), "4"));
        zoneReacts.Add(68, String.Format(localize("ZoneReacts_64_79"), "5"));
        zoneReacts.Add(69, String.Format(localize("ZoneReacts_64_79"), "6"));
        zoneReacts.Add(70, String.Format(localize("ZoneReacts_64_79"), "7"));
        zoneReacts.Add(71, String.Format(localize("ZoneReacts_64_79"), "8"));
        zoneReacts.Add(72, String.Format(localize("ZoneReacts_64_79"), "9"));
        zoneReacts.Add(73, String.Format(localize("ZoneReacts_64_79"), "10"));
        zoneReacts.Add(74, String.Format(localize("ZoneReacts_64_79"), "11"));
        zoneReacts.Add(75, String.Format(localize("ZoneReacts_64_79"), "12"));
        zoneReacts.Add(76, String.Format(localize("ZoneReacts_64_79"), "13"));
        zoneReacts.Add(77, String.Format(localize("ZoneReacts_64_79"), "14"));
        zoneReacts.Add(78, String.Format(localize("ZoneReacts_64_79"), "15"));
        zoneReacts.Add(79, String.Format(localize("ZoneReacts_64_79"), "16"));
        zoneReacts.Add(80, localize("ZoneReacts_80"));
        zoneReacts.Add(81, localize("ZoneReacts_81"));
        zoneReacts.Add(82, localize("ZoneReacts_82"));
        zoneReacts.Add(83, localize("ZoneReacts_83"));
        zoneReacts.Add(84, localize("ZoneReacts_84"));
        zoneReacts.Add(85, localize("ZoneReacts_85"));
        zoneReacts.Add(86, localize("ZoneReacts_86"));
        zoneReacts.Add(87, localize("ZoneReacts_87"));
        zoneReacts.Add(88, localize("ZoneReacts_88"));
        zoneReacts.Add(89, localize("ZoneReacts_89"));
        zoneReacts.Add(90, localize("ZoneReacts_90"));
        zoneReacts.Add(91, localize("ZoneReacts_91"));
        zoneReacts.Add(92, localize("ZoneReacts_92"));
        zoneReacts.Add(93, localize("ZoneReacts_93"));
        zoneReacts.Add(94, localize("ZoneReacts_94"));
        zoneReacts.Add(95, localize("ZoneReacts_95"));
        zoneReacts.Add(96, localize("ZoneReacts_96"));

        //output types
        outputTypes.Add(0, localize("OutputTypes_0"));
        // Keys 0 to 47 and 80 to 122 each have their own resource. The blocks in between are
        // filled from shared templates.
        outputTypes.Add(1, localize("OutputTypes_1"));
        outputTypes.Add(2, localize("OutputTypes_2"));
        outputTypes.Add(3, localize("OutputTypes_3"));
        outputTypes.Add(4, localize("OutputTypes_4"));
        outputTypes.Add(5, localize("OutputTypes_5"));
        outputTypes.Add(6, localize("OutputTypes_6"));
        outputTypes.Add(7, localize("OutputTypes_7"));
        outputTypes.Add(8, localize("OutputTypes_8"));
        outputTypes.Add(9, localize("OutputTypes_9"));
        outputTypes.Add(10, localize("OutputTypes_10"));
        outputTypes.Add(11, localize("OutputTypes_11"));
        outputTypes.Add(12, localize("OutputTypes_12"));
        outputTypes.Add(13, localize("OutputTypes_13"));
        outputTypes.Add(14, localize("OutputTypes_14"));
        outputTypes.Add(15, localize("OutputTypes_15"));
        outputTypes.Add(16, localize("OutputTypes_16"));
        outputTypes.Add(17, localize("OutputTypes_17"));
        outputTypes.Add(18, localize("OutputTypes_18"));
        outputTypes.Add(19, localize("OutputTypes_19"));
        outputTypes.Add(20, localize("OutputTypes_20"));
        outputTypes.Add(21, localize("OutputTypes_21"));
        outputTypes.Add(22, localize("OutputTypes_22"));
        outputTypes.Add(23, localize("OutputTypes_23"));
        outputTypes.Add(24, localize("OutputTypes_24"));
        outputTypes.Add(25, localize("OutputTypes_25"));
        outputTypes.Add(26, localize("OutputTypes_26"));
        outputTypes.Add(27, localize("OutputTypes_27"));
        outputTypes.Add(28, localize("OutputTypes_28"));
        outputTypes.Add(29, localize("OutputTypes_29"));
        outputTypes.Add(30, localize("OutputTypes_30"));
        outputTypes.Add(31, localize("OutputTypes_31"));
        outputTypes.Add(32, localize("OutputTypes_32"));
        outputTypes.Add(33, localize("OutputTypes_33"));
        outputTypes.Add(34, localize("OutputTypes_34"));
        outputTypes.Add(35, localize("OutputTypes_35"));
        outputTypes.Add(36, localize("OutputTypes_36"));
        outputTypes.Add(37, localize("OutputTypes_37"));
        outputTypes.Add(38, localize("OutputTypes_38"));
        outputTypes.Add(39, localize("OutputTypes_39"));
        outputTypes.Add(40, localize("OutputTypes_40"));
        outputTypes.Add(41, localize("OutputTypes_41"));
        outputTypes.Add(42, localize("OutputTypes_42"));
        outputTypes.Add(43, localize("OutputTypes_43"));
        outputTypes.Add(44, localize("OutputTypes_44"));
        outputTypes.Add(45, localize("OutputTypes_45"));
        outputTypes.Add(46, localize("OutputTypes_46"));
        outputTypes.Add(47, localize("OutputTypes_47"));
        outputTypes.Add(48, localize("OutputTypes_48_63"));
        // Codes 49 to 63 fill their template with 1 to 15, i.e. key minus 48. Codes 64 to 79 then
        // use a second template with key minus 63, so key 64 again gets "1".
        outputTypes.Add(49, String.Format(localize("OutputTypes_48_63"), "1"));
        outputTypes.Add(50, String.Format(localize("OutputTypes_48_63"), "2"));
        outputTypes.Add(51, String.Format(localize("OutputTypes_48_63"), "3"));
        outputTypes.Add(52, String.Format(localize("OutputTypes_48_63"), "4"));
        outputTypes.Add(53, String.Format(localize("OutputTypes_48_63"), "5"));
        outputTypes.Add(54, String.Format(localize("OutputTypes_48_63"), "6"));
        outputTypes.Add(55, String.Format(localize("OutputTypes_48_63"), "7"));
        outputTypes.Add(56, String.Format(localize("OutputTypes_48_63"), "8"));
        outputTypes.Add(57, String.Format(localize("OutputTypes_48_63"), "9"));
        outputTypes.Add(58, String.Format(localize("OutputTypes_48_63"), "10"));
        outputTypes.Add(59, String.Format(localize("OutputTypes_48_63"), "11"));
        outputTypes.Add(60, String.Format(localize("OutputTypes_48_63"), "12"));
        outputTypes.Add(61, String.Format(localize("OutputTypes_48_63"), "13"));
        outputTypes.Add(62, String.Format(localize("OutputTypes_48_63"), "14"));
        outputTypes.Add(63, String.Format(localize("OutputTypes_48_63"), "15"));
        outputTypes.Add(64, String.Format(localize("OutputTypes_64_79"), "1"));
        outputTypes.Add(65, String.Format(localize("OutputTypes_64_79"), "2"));
        outputTypes.Add(66, String.Format(localize("OutputTypes_64_79"), "3"));
        outputTypes.Add(67, String.Format(localize("OutputTypes_64_79"), "4"));
        outputTypes.Add(68, String.Format(localize("OutputTypes_64_79"), "5"));
        outputTypes.Add(69, String.Format(localize("OutputTypes_64_79"), "6"));
        outputTypes.Add(70, String.Format(localize("OutputTypes_64_79"), "7"));
        outputTypes.Add(71, String.Format(localize("OutputTypes_64_79"), "8"));
        outputTypes.Add(72, String.Format(localize("OutputTypes_64_79"), "9"));
        outputTypes.Add(73, String.Format(localize("OutputTypes_64_79"), "10"));
        outputTypes.Add(74, String.Format(localize("OutputTypes_64_79"), "11"));
        outputTypes.Add(75, String.Format(localize("OutputTypes_64_79"), "12"));
        outputTypes.Add(76, String.Format(localize("OutputTypes_64_79"), "13"));
        outputTypes.Add(77, String.Format(localize("OutputTypes_64_79"), "14"));
        outputTypes.Add(78, String.Format(localize("OutputTypes_64_79"), "15"));
        outputTypes.Add(79, String.Format(localize("OutputTypes_64_79"), "16"));
        outputTypes.Add(80, localize("OutputTypes_80"));
        outputTypes.Add(81, localize("OutputTypes_81"));
        outputTypes.Add(82, localize("OutputTypes_82"));
        outputTypes.Add(83, localize("OutputTypes_83"));
        outputTypes.Add(84, localize("OutputTypes_84"));
        outputTypes.Add(85, localize("OutputTypes_85"));
        outputTypes.Add(86, localize("OutputTypes_86"));
        outputTypes.Add(87, localize("OutputTypes_87"));
        outputTypes.Add(88, localize("OutputTypes_88"));
        outputTypes.Add(89, localize("OutputTypes_89"));
        outputTypes.Add(90, localize("OutputTypes_90"));
        outputTypes.Add(91, localize("OutputTypes_91"));
        outputTypes.Add(92, localize("OutputTypes_92"));
        outputTypes.Add(93, localize("OutputTypes_93"));
        outputTypes.Add(94, localize("OutputTypes_94"));
        outputTypes.Add(95, localize("OutputTypes_95"));
        outputTypes.Add(96, localize("OutputTypes_96"));
        outputTypes.Add(97, localize("OutputTypes_97"));
        outputTypes.Add(98, localize("OutputTypes_98"));
        outputTypes.Add(99, localize("OutputTypes_99"));
        outputTypes.Add(100, localize("OutputTypes_100"));
        outputTypes.Add(101, localize("OutputTypes_101"));
        outputTypes.Add(102, localize("OutputTypes_102"));
        outputTypes.Add(103, localize("OutputTypes_103"));
        outputTypes.Add(104, localize("OutputTypes_104"));
        outputTypes.Add(105, localize("OutputTypes_105"));
        outputTypes.Add(106, localize("OutputTypes_106"));
        outputTypes.Add(107, localize("OutputTypes_107"));
        outputTypes.Add(108, localize("OutputTypes_108"));
        outputTypes.Add(109, localize("OutputTypes_109"));
        outputTypes.Add(110, localize("OutputTypes_110"));
        outputTypes.Add(111, localize("OutputTypes_111"));
        outputTypes.Add(112, localize("OutputTypes_112"));
        outputTypes.Add(113, localize("OutputTypes_113"));
        outputTypes.Add(114, localize("OutputTypes_114"));
        outputTypes.Add(115, localize("OutputTypes_115"));
        outputTypes.Add(116, localize("OutputTypes_116"));
        outputTypes.Add(117, localize("OutputTypes_117"));
        outputTypes.Add(118, localize("OutputTypes_118"));
        outputTypes.Add(119, localize("OutputTypes_119"));
        outputTypes.Add(120, localize("OutputTypes_120"));
        outputTypes.Add(121, localize("OutputTypes_121"));
        outputTypes.Add(122, localize("OutputTypes_122"));
        //types of expanders
        expanderTypes.Add(1, "CA-64 PP");
        // Keys start at 1. Byte 0 and anything above 24 make GetExpanderTypeText return the
        // UNKNOWN text.
        expanderTypes.Add(2, "CA-64 E");
        expanderTypes.Add(3, "CA-64 O");
        expanderTypes.Add(4, "CA-64 EPS");
        expanderTypes.Add(5, "CA-64 OPS");
        expanderTypes.Add(6, "CA-64 ADR");
        expanderTypes.Add(7, "INT-ORS");
        expanderTypes.Add(8, "INT-S/SK");
        expanderTypes.Add(9, "INT-SZ/SZK");
        expanderTypes.Add(10, "CA-64 DR");
        expanderTypes.Add(11, "CA-64 SR");
        expanderTypes.Add(12, "ACU-100");
        expanderTypes.Add(13, "INT-IORS");
        expanderTypes.Add(14, "CA-64 Ei");
        expanderTypes.Add(15, "CA-64 SM");
        expanderTypes.Add(16, "INT-AV");
        expanderTypes.Add(17, "INT-IT");
        expanderTypes.Add(18, "CA-64 EPSi");
        expanderTypes.Add(19, "INT-SCR");
        expanderTypes.Add(20, "INT-ENT");
        expanderTypes.Add(21, "INT-RX");
        expanderTypes.Add(22, "INT-TXM");
        expanderTypes.Add(23, "INT-VG");
        expanderTypes.Add(24, "INT-KNX");
        //types of lcd keypads
        LCDTypes.Add(1, "INT-KLCD");
        // Keys 7 and 9 are absent, so GetLCDTypeText(7) returns the UNKNOWN text, as do 0 and any
        // value above 10.
        LCDTypes.Add(2, "INT-KLCDR");
        LCDTypes.Add(3, "INT-PTSA");
        LCDTypes.Add(4, "INT-RS");
        LCDTypes.Add(5, "ETHM-1");
        LCDTypes.Add(6, "INT-KSG");
        LCDTypes.Add(8, "INT-TSI");
        LCDTypes.Add(10, "INT-TSG");
        //max users
        MaxUsers.Add(Panel.PanelType.INTEGRA, 16);
        // The 240 fallback in GetMaxUsers equals the largest value stored here, so an unlisted
        // panel type gets the highest count.
        MaxUsers.Add(Panel.PanelType.INTEGRA_Plus, 64);
        MaxUsers.Add(Panel.PanelType.INTEGRA_128, 192);
        MaxUsers.Add(Panel.PanelType.INTEGRA_128_WRL_LT, 192);
        MaxUsers.Add(Panel.PanelType.INTEGRA_256_PLUS, 240);
        MaxUsers.Add(Panel.PanelType.INTEGRA_256_WRL_LT, 240);
        MaxUsers.Add(Panel.PanelType.INTEGRA_128_WRL_SIM300, 240);
        MaxUsers.Add(Panel.PanelType.INTEGRA_128_WRL_LEON, 240);
        MaxUsers.Add(Panel.PanelType.INTEGRA_256, 240);

    }

    /// <summary>
    /// For a command without an entry, this returns false and sets the out value to null. When it
    /// returns true, any of the four items may still be null; for example, CMD_zones_tamper gives
    /// null on and off names, and the trouble parts give four nulls.
    /// </summary>
    public bool TryGetEventsByCommand(Commands cmd, out Tuple<string?, string?, string?, string?> EventsAndStates)
    {
        return eventsAndStates.TryGetValue(cmd, out EventsAndStates);
    }

    /// <summary>
    /// restore chooses Item3 over Item2, and the class number in Item1 is not consulted. For
    /// example, code 408 gives DISARM, or ARM when restored. A code with no entry, such as 500,
    /// gives SYS_MSG either way, so unknown events look the same as listed SYS_MSG events.
    /// </summary>
    public String GetEventNameByEventCode(int code, bool restore)
    {
        if (events.TryGetValue(code, out var TphNO))
        {
            if (restore)
            {
                return TphNO.Item3;
            }
             return TphNO.Item2;
        }
        return "SYS_MSG";
    }

    public int GetAnswerLength(Commands answer, bool waitingLongerAnswer)
    {
        if (answerToLength.TryGetValue(answer, out var len))
        {
            // For example, CMD_zones_violation gives 16 when waitingLongerAnswer is false and 32
            // when it is true. CMD_Result gives 1 either way.
            return waitingLongerAnswer ? len.Item2 : len.Item1;
        }
        // Commands without an entry, such as CMD_CREATE_USER, get 255. A caller waiting for that
        // many bytes will wait for a full byte's worth unless it limits the wait itself.
        return Byte.MaxValue;
    }
    /// <summary>
    /// Stored texts keep the culture that was active during Init. Only the fallback is localized at
    /// call time, so it follows the UI culture current at the moment of the call.
    /// </summary>
    public string GetTextOfAnswer(AnswerCodes answerCode)
    {
        if (answerCodesText.TryGetValue(answerCode, out var Text))
        {
            return Text;
        }
        return localize("ErrorCaption");
    }

    /// <summary>
    /// When the pair is not found, this returns false and the out value is default(Commands), which
    /// is 0 and so equals CMD_zones_violation. The return value, not the command, tells whether a
    /// match exists.
    /// </summary>
    public bool TryGetCommandForReacts(Tuple<string, string> react, out Proto.Commands command)
    {
        return reactsToCommand.TryGetValue(react, out command);
    }

    /// <summary>
    /// Returns the stored localized text for codes 0 to 8. Any other byte gets the UNKNOWN
    /// resource, looked up at call time.
    /// </summary>
    public string GetGroupTypeText(byte type)
    {
        if (groupTypes.TryGetValue(type, out var Text))
        {
            return Text;
        }
        return localize("UNKNOWN");
    }

    /// <summary>
    /// Returns the stored text for 0 to 96. Any other byte gets the UNKNOWN text, localized when
    /// the call happens.
    /// </summary>
    public string GetZoneReactText(byte type)
    {
        if (zoneReacts.TryGetValue(type, out var Text))
        {
            return Text;
        }

        return localize("UNKNOWN");
    }

    /// <summary>
    /// Returns the stored text for 0 to 122. Any other byte gets the UNKNOWN text.
    /// </summary>
    public string GetOutputTypeText(byte type)
    {
        if (outputTypes.TryGetValue(type, out var Text))
        {
            return Text;
        }
        return localize("UNKNOWN");
    }

    /// <summary>
    /// Returns the unlocalized model name for 1 to 24. Other bytes get the localized UNKNOWN text.
    /// </summary>
    public string GetExpanderTypeText(byte type)
    {
        if (expanderTypes.TryGetValue(type, out var Text))
        {
            return Text;
        }
        return localize("UNKNOWN");
    }

    /// <summary>
    /// Returns the model name for 1 to 6, 8 and 10. Every other byte, including 7 and 9, gets the
    /// UNKNOWN text.
    /// </summary>
    public string GetLCDTypeText(byte type)
    {
        if (LCDTypes.TryGetValue(type, out var Text))
        {
            return Text;
        }
        return localize("UNKNOWN");
    }

    /// <summary>
    /// Listed panel types return their own count, for example 16 or 64. Anything else returns 240.
    /// </summary>
    public int GetMaxUsers(Panel.PanelType type)
    {
        if (MaxUsers.TryGetValue(type, out var count))
        {
            return count;
        }
        return 240;
    }

    /// <summary>
    /// Uses exact, case-sensitive comparison. 1ST_CODE_ARM gives 0 and 1ST_CODE_DISARM gives 1.
    /// Anything else, including 1ST_CODE_CANCEL, null or a misspelled action, gives 2.
    /// </summary>
    public byte Get1stCodeAction(string action)
    {
        if (action == "1ST_CODE_ARM")
        {
            return 0;
        }
        else if (action == "1ST_CODE_DISARM")
        {
            return 1;
        }
        return 2;
    }

    /// <summary>
    /// Packs decimal digits two per byte, first digit in the high nibble. An empty string returns
    /// eight 0xFF bytes, and "1234" returns 0x12, 0x34 and then six 0xFF.
    /// </summary>
    public List<byte> GetPassAsList(string pass)
    {
        // Eight bytes preset to 0xFF hold at most 16 digits. Bytes the loop never reaches keep
        // 0xFF as filler.
        List<byte> code = new List<byte> { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
        int i = 0, ic = 0;
        while (i < pass.Length)
        {
            uint a, b;
            // Each character must be a decimal digit, or UInt32.Parse throws FormatException.
            // Shifting by 4 puts the digit in the high nibble, so '9' becomes 0x90.
            a = UInt32.Parse(pass[i].ToString()) << 4;
            // For an odd length, the last digit is paired with 0xF instead of a second digit.
            // "123" gives 0x12, then 0x3F, then six 0xFF.
            b = (i + 1 == pass.Length) ? 0xF : UInt32.Parse(pass[i + 1].ToString());
            // Input longer than 16 digits makes ic reach 8, and the list indexer then throws
            // ArgumentOutOfRangeException.
            code[ic] = (byte)(a | b);
            i += 2; ic++;
        }
        return code;
    }

    /// <summary>
    /// Returns 14 bytes, each the character code of one digit of the host's local time, in the
    /// order year (four digits), month, day, hour (24-hour), minute, second. Digit '0' becomes 0x30
    /// and '9' becomes 0x39, so the bytes are text digits, not binary values.
    /// </summary>
    public List<byte> GetTimeAsList()
    {
        var buf = new List<byte>();
        // DateTime.Now uses the host's local time zone, so the panel receives local wall-clock
        // time, not UTC.
        string tempStr = System.DateTime.Now.ToString("yyyyMMddHHmmss");
        for (int i = 0; i < tempStr.Length; i++)
        {
            buf.Add(Convert.ToByte(tempStr[i]));
        }
        return buf;
    }

    /// <summary>
    /// Flattens bytes into flags, 8 per byte, least significant bit first, so flag index = byte
    /// index × 8 + bit number. [0x05, 0x80] gives 16 flags with indexes 0, 2 and 15 true. An empty
    /// list gives an empty result.
    /// </summary>
    internal List<bool> BytesToBitesList(List<byte> data)
    {
        var ret = new List<bool>();
        foreach (var b in data)
        {
            ret.AddRange(ConvertByteToBit(b));
        }
        return ret;
    }

    /// <summary>
    /// Always returns exactly 8 flags. It tests bit 0 and then shifts right, so 0x05 yields true,
    /// false, true and then five false.
    /// </summary>
    internal List<bool> ConvertByteToBit(byte b)
    {
        var ret = new List<bool>();
        for (int i = 0; i < 8; i++)
        {
            ret.Add((b & 0x01) == 1);
            b = (byte)(b >> 1);
        }
        return ret;
    }

    internal List<string> GetDataAsStringsList(List<byte> data)
    {
        // Casts each byte straight to char, which keeps the byte value as the UTF-16 code point.
        // Bytes 0x80 and above therefore decode differently from GetDataAsString's code page 1250,
        // and nothing is trimmed.
        return data.ConvertAll(
                delegate (byte x) { return ((char)x).ToString(); }).ToList();
    }

    internal string GetDataAsString(List<byte> data)
    {
        // Decodes with Windows code page 1250 and trims whitespace at both ends, such as space
        // padding. Zero bytes are not whitespace, so they remain inside the result. On .NET Core
        // and later, GetEncoding(1250) works only after CodePagesEncodingProvider.Instance has
        // been registered through Encoding.RegisterProvider; otherwise it throws.
        return Encoding.GetEncoding(1250).GetString(data.ToArray()).Trim();
    }

    /// <summary>
    /// Writes each byte as two uppercase hex digits followed by a space. [0x0A, 0xFF] gives "0A FF
    /// " with a trailing space, and an empty list gives an empty string.
    /// </summary>
    public string PrintBytesList(List<byte> list)
    {
        string ret = "";
        foreach (var b in list)
        {
            ret += string.Format("{0:X2} ", b);
        }
        return ret;
    }

    /// <summary>
    /// The indexer returns a LocalizedString whose Value is used. The ?? supplies the key only when
    /// the localizer is null. Standard localizers also return the key as Value when a resource is
    /// missing, so a missing resource shows up as its own key either way.
    /// </summary>
    private string localize(string name)
    {
        return _localizer?[name]?.Value??name;
    }

}
