/*
 * Models one output channel of a device (a relay, LED, speaker, Wiegand line and the other IOOut
 * values), with four per-event settings: period, count, active level and an enabled flag, kept for
 * each event the subclass lists in AvailableEvents. The SDK constructor fills the four maps from
 * the device's IO config, filtered to this output's code. ToIxrarenSettings writes the same values
 * out as flat key/value pairs, and readPropertyFromSettings reads them back from a stored unit.
 * Both directions build their keys through the four get*PropertyName switches, so the keys always
 * match. Equality and hashing add Index to the identity defined by the base class.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.driver.biosmart2.module.dsdk;
using dralaria.driver.biosmart2.module.sdk.models.base_models;
using static dralaria.driver.biosmart2.module.dsdk.DeviceSDK;

namespace dralaria.driver.biosmart2.module.api.models.base_models;
public abstract class BaseBioSmartOutput : BaseBioSmartObject
{
    /// <summary>
    /// Stays -1 until a constructor or readPropertyFromSettings sets it, and is stored under
    /// param_child_index; Equals and GetHashCode both use it.
    /// </summary>
    public int Index { get; set; } = -1;
    /// <summary>
    /// Set only by the SDK constructor or readPropertyFromSettings; it selects the device entries
    /// by out_code and drives LocalizationNameKey.
    /// </summary>
    public IOOut Output { get; private set; }
    /// <summary>
    /// Keyed by IOEvent with the device's period value; events the device did not list for this
    /// output hold 0.
    /// </summary>
    public Dictionary<IOEvent, ushort> PeriodMap { get; private set; } = new();
    public Dictionary<IOEvent, ushort> CountMap { get; private set; } = new();
    /// <summary>
    /// Filled from the device entry's start_value field, or 0 when the event is not listed for this
    /// output.
    /// </summary>
    public Dictionary<IOEvent, ushort> ActiveLevelMap { get; private set; } = new();
    /// <summary>
    /// True only when the device's IO config has an entry for this output and event, or when the
    /// stored setting equals 1.
    /// </summary>
    public Dictionary<IOEvent, bool> EnableStatusMap { get; private set; } = new();
    /// <summary>
    /// Every loop in this class walks this array, so each event it returns must have a case in all
    /// four name switches, or an ArgumentException is thrown.
    /// </summary>
    public abstract IOEvent[] AvailableEvents { get; }

    /// <summary>
    /// Extends the base settings with the output code as an int, the index, and four keys per
    /// available event.
    /// </summary>
    public override Dictionary<string, object> ToIxrarenSettings()
    {
        Dictionary<string, object> settings = base.ToIxrarenSettings();
        settings["io_config_output"] = (int)Output;
        settings["param_child_index"] = Index;
        foreach (var availableEvent in AvailableEvents)
        {
            // map event -> property names to keep consistent with readPropertyFromSettings
            var osEventPeriodStr = getPeriodPropertyName(availableEvent);
            var osEventCountStr = getCountPropertyName(availableEvent);
            var osEventActiveLevelStr = getActiveLevelPropertyName(availableEvent);
            var osEventEnableStatusStr = getEnableStatusPropertyName(availableEvent);

            // The indexer throws KeyNotFoundException when a map has no entry for the event, so
            // the maps must have been filled for the same AvailableEvents. The ushort values are
            // widened to int, the type readPropertyFromSettings requests with Get<int>.
            settings[osEventPeriodStr] = (int)PeriodMap[availableEvent];
            settings[osEventCountStr] = (int)CountMap[availableEvent];
            settings[osEventActiveLevelStr] = (int)ActiveLevelMap[availableEvent];
            // Stored as 1 or 0 because the reading side treats only 1 as enabled.
            settings[osEventEnableStatusStr] = EnableStatusMap[availableEvent] ? 1 : 0;
        }
        return settings;
    }

    /// <summary>
    /// An IOOut value with no case here, such as one cast from an unmapped integer, throws with
    /// both its name and its numeric value.
    /// </summary>
    public override string LocalizationNameKey => Output switch
    {
        IOOut.IOO_RELAY_1 => "io_config_out_type_relay_1",
        IOOut.IOO_RELAY_2 => "io_config_out_type_relay_2",
        IOOut.IOO_LED_RED => "io_config_out_type_led_red",
        IOOut.IOO_LED_GREEN => "io_config_out_type_led_green",
        IOOut.IOO_LED_BLUE => "io_config_out_type_led_blue",
        IOOut.IOO_SPEAKER => "io_config_out_type_speaker",
        IOOut.IOO_WIEGAND_1 => "io_config_out_type_wiegand_1",
        IOOut.IOO_WIEGAND_2 => "io_config_out_type_wiegand_2",
        IOOut.IOO_OPTORELAY => "io_config_out_type_optorelay",
        IOOut.IOO_RELAY_BUR_1 => "io_config_out_type_relay_bur_1",
        IOOut.IOO_RELAY_BUR_2 => "io_config_out_type_relay_bur_2",
        _ => throw new ArgumentException($"Unknown IOOut = {Output}. Value = {(int)Output}")
    };

    /// <summary>
    /// The four switches cover the same 23 events and differ only in key prefix, so a new event has
    /// to be added to all four.
    /// </summary>
    protected string getEnableStatusPropertyName(IOEvent @event) => @event switch
    {
        IOEvent.IOE_BATTERY_LOW => "io_config_enable_status_battery_low",
        IOEvent.IOE_HACK_CASE => "io_config_enable_status_hack_case",
        IOEvent.IOE_POWER_SUPPLY_FAILED => "io_config_enable_status_power_supply_failed",
        IOEvent.IOE_FIRE_ALARM => "io_config_enable_status_fire_alarm",
        IOEvent.IOE_IDENTIFICATION_SUCCESSED => "io_config_enable_status_identification_successed",
        IOEvent.IOE_IDENTIFICATION_FAILED => "io_config_enable_status_identification_failed",
        IOEvent.IOE_WAIT_FINGERPRINT => "io_config_enable_status_wait_fingerprint",
        IOEvent.IOE_HACK_DOOR => "io_config_enable_status_hack_door",
        IOEvent.IOE_USER_BLOCKED => "io_config_enable_status_user_blocked",
        IOEvent.IOE_USER_BLOCKED_SCHEDULE => "io_config_enable_status_user_blocked_schedule",
        IOEvent.IOE_USER_ANTI_PASSBACK => "io_config_enable_status_user_anti_passback",
        IOEvent.IOE_SYSTEM_START => "io_config_enable_status_system_start",
        IOEvent.IOE_WAIT_WIEGAND => "io_config_enable_status_wait_wiegand",
        IOEvent.IOE_IDENT_PROCESSING => "io_config_enable_status_ident_processing",
        IOEvent.IOE_WAIT_FINGER_WIEGAND => "io_config_enable_status_wait_finger_wiegand",
        IOEvent.IOE_USER_BLOCKED_HOLIDAY => "io_config_enable_status_user_blocked_holiday",
        IOEvent.IOE_FREE_EXIT => "io_config_enable_status_free_exit",
        IOEvent.IOE_IN_BUTTON => "io_config_enable_status_in_button",
        IOEvent.IOE_OUT_BUTTON => "io_config_enable_status_out_button",
        IOEvent.IOE_ALCO_TEST_SUCCESS => "io_config_enable_status_alco_test_success",
        IOEvent.IOE_ALCO_TEST_FAILED => "io_config_enable_status_alco_test_failed",
        IOEvent.IOE_EXIT_BUTTON => "io_config_enable_status_exit_button",
        IOEvent.IOE_DOOR_WAS_NOT_CLOSED => "io_config_enable_status_door_was_not_closed",
        _ => throw new ArgumentException($"Unknown IOEvent getEnableStatusPropertyName({@event}). Value = {(int)@event}")
    };

    /// <summary>
    /// The key holds the value taken from the device's start_value field.
    /// </summary>
    protected string getActiveLevelPropertyName(IOEvent @event) => @event switch
    {
        IOEvent.IOE_BATTERY_LOW => "io_config_active_level_battery_low",
        IOEvent.IOE_HACK_CASE => "io_config_active_level_hack_case",
        IOEvent.IOE_POWER_SUPPLY_FAILED => "io_config_active_level_power_supply_failed",
        IOEvent.IOE_FIRE_ALARM => "io_config_active_level_fire_alarm",
        IOEvent.IOE_IDENTIFICATION_SUCCESSED => "io_config_active_level_identification_successed",
        IOEvent.IOE_IDENTIFICATION_FAILED => "io_config_active_level_identification_failed",
        IOEvent.IOE_WAIT_FINGERPRINT => "io_config_active_level_wait_fingerprint",
        IOEvent.IOE_HACK_DOOR => "io_config_active_level_hack_door",
        IOEvent.IOE_USER_BLOCKED => "io_config_active_level_user_blocked",
        IOEvent.IOE_USER_BLOCKED_SCHEDULE => "io_config_active_level_user_blocked_schedule",
        IOEvent.IOE_USER_ANTI_PASSBACK => "io_config_active_level_user_anti_passback",
        IOEvent.IOE_SYSTEM_START => "io_config_active_level_system_start",
        IOEvent.IOE_WAIT_WIEGAND => "io_config_active_level_wait_wiegand",
        IOEvent.IOE_IDENT_PROCESSING => "io_config_active_level_ident_processing",
        IOEvent.IOE_WAIT_FINGER_WIEGAND => "io_config_active_level_wait_finger_wiegand",
        IOEvent.IOE_USER_BLOCKED_HOLIDAY => "io_config_active_level_user_blocked_holiday",
        IOEvent.IOE_FREE_EXIT => "io_config_active_level_free_exit",
        IOEvent.IOE_IN_BUTTON => "io_config_active_level_in_button",
        IOEvent.IOE_OUT_BUTTON => "io_config_active_level_out_button",
        IOEvent.IOE_ALCO_TEST_SUCCESS => "io_config_active_level_alco_test_success",
        IOEvent.IOE_ALCO_TEST_FAILED => "io_config_active_level_alco_test_failed",
        IOEvent.IOE_EXIT_BUTTON => "io_config_active_level_exit_button",
        IOEvent.IOE_DOOR_WAS_NOT_CLOSED => "io_config_active_level_door_was_not_closed",
        _ => throw new ArgumentException($"Unknown IOEvent getActiveLevelPropertyName({@event}). Value = {(int)@event}")
    };

    /// <summary>
    /// The key for the period value; it is the same for every output, because the settings
    /// dictionary belongs to one output object.
    /// </summary>
    protected string getPeriodPropertyName(IOEvent @event) => @event switch
    {
        IOEvent.IOE_BATTERY_LOW => "io_config_period_battery_low",
        IOEvent.IOE_HACK_CASE => "io_config_period_hack_case",
        IOEvent.IOE_POWER_SUPPLY_FAILED => "io_config_period_power_supply_failed",
        IOEvent.IOE_FIRE_ALARM => "io_config_period_fire_alarm",
        IOEvent.IOE_IDENTIFICATION_SUCCESSED => "io_config_period_identification_successed",
        IOEvent.IOE_IDENTIFICATION_FAILED => "io_config_period_identification_failed",
        IOEvent.IOE_WAIT_FINGERPRINT => "io_config_period_wait_fingerprint",
        IOEvent.IOE_HACK_DOOR => "io_config_period_hack_door",
        IOEvent.IOE_USER_BLOCKED => "io_config_period_user_blocked",
        IOEvent.IOE_USER_BLOCKED_SCHEDULE => "io_config_period_user_blocked_schedule",
        IOEvent.IOE_USER_ANTI_PASSBACK => "io_config_period_user_anti_passback",
        IOEvent.IOE_SYSTEM_START => "io_config_period_system_start",
        IOEvent.IOE_WAIT_WIEGAND => "io_config_period_wait_wiegand",
        IOEvent.IOE_IDENT_PROCESSING => "io_config_period_ident_processing",
        IOEvent.IOE_WAIT_FINGER_WIEGAND => "io_config_period_wait_finger_wiegand",
        IOEvent.IOE_USER_BLOCKED_HOLIDAY => "io_config_period_user_blocked_holiday",
        IOEvent.IOE_FREE_EXIT => "io_config_period_free_exit",
        IOEvent.IOE_IN_BUTTON => "io_config_period_in_button",
        IOEvent.IOE_OUT_BUTTON => "io_config_period_out_button",
        IOEvent.IOE_ALCO_TEST_SUCCESS => "io_config_period_alco_test_success",
        IOEvent.IOE_ALCO_TEST_FAILED => "io_config_period_alco_test_failed",
        IOEvent.IOE_EXIT_BUTTON => "io_config_period_exit_button",
        IOEvent.IOE_DOOR_WAS_NOT_CLOSED => "io_config_period_door_was_not_closed",
        _ => throw new ArgumentException($"Unknown IOEvent getPeriodPropertyName({@event}). Value = {(int)@event}")
    };

    /// <summary>
    /// The key for the count value, built the same way as the other three.
    /// </summary>
    protected string getCountPropertyName(IOEvent @event) => @event switch
    {
        IOEvent.IOE_BATTERY_LOW => "io_config_count_battery_low",
        IOEvent.IOE_HACK_CASE => "io_config_count_hack_case",
        IOEvent.IOE_POWER_SUPPLY_FAILED => "io_config_count_power_supply_failed",
        IOEvent.IOE_FIRE_ALARM => "io_config_count_fire_alarm",
        IOEvent.IOE_IDENTIFICATION_SUCCESSED => "io_config_count_identification_successed",
        IOEvent.IOE_IDENTIFICATION_FAILED => "io_config_count_identification_failed",
        IOEvent.IOE_WAIT_FINGERPRINT => "io_config_count_wait_fingerprint",
        IOEvent.IOE_HACK_DOOR => "io_config_count_hack_door",
        IOEvent.IOE_USER_BLOCKED => "io_config_count_user_blocked",
        IOEvent.IOE_USER_BLOCKED_SCHEDULE => "io_config_count_user_blocked_schedule",
        IOEvent.IOE_USER_ANTI_PASSBACK => "io_config_count_user_anti_passback",
        IOEvent.IOE_SYSTEM_START => "io_config_count_system_start",
        IOEvent.IOE_WAIT_WIEGAND => "io_config_count_wait_wiegand",
        IOEvent.IOE_IDENT_PROCESSING => "io_config_count_ident_processing",
        IOEvent.IOE_WAIT_FINGER_WIEGAND => "io_config_count_wait_finger_wiegand",
        IOEvent.IOE_USER_BLOCKED_HOLIDAY => "io_config_count_user_blocked_holiday",
        IOEvent.IOE_FREE_EXIT => "io_config_count_free_exit",
        IOEvent.IOE_IN_BUTTON => "io_config_count_in_button",
        IOEvent.IOE_OUT_BUTTON => "io_config_count_out_button",
        IOEvent.IOE_ALCO_TEST_SUCCESS => "io_config_count_alco_test_success",
        IOEvent.IOE_ALCO_TEST_FAILED => "io_config_count_alco_test_failed",
        IOEvent.IOE_EXIT_BUTTON => "io_config_count_exit_button",
        IOEvent.IOE_DOOR_WAS_NOT_CLOSED => "io_config_count_door_was_not_closed",
        _ => throw new ArgumentException($"Unknown IOEvent getCountPropertyName({@event}). Value = {(int)@event}")
    };

    /// <summary>
    /// Loads every IO event entry from the device and keeps those whose out_code equals this
    /// output's code. Each event in AvailableEvents is enabled only if a kept entry has its
    /// event_code. For example, if the device lists (this output, event A) and (another output,
    /// event B), A is enabled with its stored values and B is disabled with zeros.
    /// </summary>
    public BaseBioSmartOutput(BaseBioSmartSdkClient sdkClient, IOOut output, int index, uint? serialNumberOfParent) : base(sdkClient, serialNumberOfParent)
    {
        Output = output;
        Index = index;
        List<DSDK_IO_EVENT> outsEvents = [];
        // GetIOConfig signals failure by returning false; throwing here means no object is built
        // with empty maps.
        if (!sdkClient.GetIOConfig(ref outsEvents))
        {
            throw new InvalidOperationException($"Failed to get IO config for device with serial number = {sdkClient.Serial}");
        }
        var targetOutAvailableEvents = outsEvents
            .Where(i => i.out_code == (ushort)output)
            .ToArray();
        
        foreach (var ioEvent in AvailableEvents)
        {
            // Matches by numeric event_code, so the IOEvent values must equal the SDK codes.
            var isAvailable = targetOutAvailableEvents
                .Any(e => e.event_code == (ushort)ioEvent);
            
            EnableStatusMap[ioEvent] = isAvailable;
            // If the device lists the same output and event more than once, First takes the
            // earliest entry and the rest are ignored.
            var ioEventSettings = isAvailable
                ? targetOutAvailableEvents.First(e => e.event_code == (ushort)ioEvent)
                : new DSDK_IO_EVENT();
            
            // Events the device did not list get 0 for count, period and active level, so every
            // AvailableEvents key exists in all four maps.
            CountMap[ioEvent] = isAvailable ? ioEventSettings!.count : (ushort) 0;
            PeriodMap[ioEvent] = isAvailable ? ioEventSettings!.period : (ushort) 0;
            ActiveLevelMap[ioEvent] = isAvailable ? ioEventSettings!.start_value : (ushort) 0;
        }
    }
    
    /// <summary>
    /// Does no work of its own; the state comes from the base class and from
    /// readPropertyFromSettings.
    /// </summary>
    public BaseBioSmartOutput(IUnit unit) : base(unit)
    {
    }
    
    /// <summary>
    /// Sealed, so subclasses cannot change the loading order: base properties first, then the index
    /// and output code, then four values per event under the same keys ToIxrarenSettings writes.
    /// </summary>
    protected sealed override void readPropertyFromSettings(IUnit unit)
    {
        base.readPropertyFromSettings(unit);
        Index = unit.Settings.Get<int>("param_child_index");
        Output = (IOOut)unit.Settings.Get<int>("io_config_output");
        foreach (var ioEvent in AvailableEvents)
        {
            var osEventPeriodStr = getPeriodPropertyName(ioEvent);
            var osEventCountStr = getCountPropertyName(ioEvent);
            var osEventActiveLevelStr = getActiveLevelPropertyName(ioEvent);
            var osEventEnableStatusStr = getEnableStatusPropertyName(ioEvent);
            
            // The int is cast to ushort; in the default unchecked context a stored 65536 becomes 0
            // and a stored -1 becomes 65535.
            PeriodMap[ioEvent] = (ushort) unit.Settings.Get<int>(osEventPeriodStr);
            CountMap[ioEvent] = (ushort) unit.Settings.Get<int>(osEventCountStr);
            ActiveLevelMap[ioEvent] = (ushort) unit.Settings.Get<int>(osEventActiveLevelStr);
            // Only a stored value of exactly 1 counts as enabled; 0 and, for example, 2 both read
            // as false.
            EnableStatusMap[ioEvent] = (ushort) unit.Settings.Get<int>(osEventEnableStatusStr) == 1;
        }
    }
    
    /// <summary>
    /// Two outputs of one device differ in Index, so they hash differently even though SerialNumber
    /// and InternalType match.
    /// </summary>
    public override int GetHashCode() => HashCode.Combine(SerialNumber, InternalType, Index);

    public override bool Equals(object? obj)
    {
        if (obj == null)
        {
            return false;
        }

        // The as cast yields null for any object that is not an output, which makes Equals return
        // false; otherwise the base comparison must pass and the indexes must match.
        BaseBioSmartOutput? other = obj as BaseBioSmartOutput;
        
        return other != null && base.Equals(other)
                             && other.Index == Index;
    }
}
