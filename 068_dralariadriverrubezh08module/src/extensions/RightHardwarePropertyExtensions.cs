/*
 * Reads the permission settings of a right unit. Inhibition, zone name, zone status, TCO type and
 * group sit directly in unit.Settings. Every other value is a bool flag inside a nested ISettings
 * map fetched by a right_map_* key. Each flag getter first calls its map getter, so the nested map
 * is looked up again on every call, and then reads the flag from it with false as the fallback. No
 * state is kept between calls.
 */
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class RightHardwarePropertyExtensions
{
    #region right_inhibition

    public static bool GetRightInhibition(this IRightUnit unit)
    {
        // This flag is stored at the top level of unit.Settings, not inside any of the nested maps
        // below.
        return unit.Settings.Get("right_inhibition", false);
    }

    #endregion
    
    #region right_zone_name

    public static string GetRightZoneName(this IRightUnit unit)
    {
        // An empty string is the fallback passed for the zone name.
        return unit.Settings.Get("right_zone_name", "");
    }

    #endregion

    #region right_zone_status

    /// <summary>
    /// Zone status, TCO type and group below are bytes read from the top level, each with a 0
    /// fallback.
    /// </summary>
    public static byte GetRightZoneStatus(this IRightUnit unit)
    {
        return unit.Settings.Get("right_zone_status", (byte)0);
    }

    #endregion
    
    #region right_tco_type

    public static byte GetRightTcoType(this IRightUnit unit)
    {
        return unit.Settings.Get("right_tco_type", (byte)0);
    }

    #endregion

    #region right_group

    public static byte GetRightGroup(this IRightUnit unit)
    {
        return unit.Settings.Get("right_group", (byte)0);
    }

    #endregion
    
    #region right_map_common_settings

    /// <summary>
    /// The generic Get call here takes no fallback argument, and the return type is ISettings?,
    /// which allows null. The common-map flags below depend on this lookup.
    /// </summary>
    public static ISettings? GetMapCommonSettings(this IRightUnit unit)
    {
        return unit.Settings.Get<ISettings>("right_map_common_settings");
    }
    
    #region right_view

    public static bool GetRightView(this IRightUnit unit)
    {
        // Looks up the common map again and then reads right_view from it. right_tco_restore and
        // right_info_events below follow the same two-step path.
        return unit.GetMapCommonSettings().Get("right_view", false);
    }

    #endregion

    #region right_tco_restore

    public static bool GetRightTcoRestore(this IRightUnit unit)
    {
        return unit.GetMapCommonSettings().Get("right_tco_restore", false);
    }

    #endregion

    #region right_info_events

    public static bool GetRightInfoEvents(this IRightUnit unit)
    {
        return unit.GetMapCommonSettings().Get("right_info_events", false);
    }

    #endregion

    #endregion
    
    #region right_map_access_point_settings

    /// <summary>
    /// The access-point map holds the six right_ap_* flags below: in, lock open, block, deblock,
    /// reset and out.
    /// </summary>
    public static ISettings? GetMapAccessPointSettings(this IRightUnit unit)
    {
        return unit.Settings.Get<ISettings>("right_map_access_point_settings");
    }
    
    #region right_ap_in

    public static bool GetRightApIn(this IRightUnit unit)
    {
        // Each right_ap_* getter repeats the map lookup and then reads its own key with a false
        // fallback.
        return unit.GetMapAccessPointSettings().Get("right_ap_in", false);
    }

    #endregion

    #region right_ap_lock_open

    public static bool GetRightApLockOpen(this IRightUnit unit)
    {
        return unit.GetMapAccessPointSettings().Get("right_ap_lock_open", false);
    }

    #endregion

    #region right_ap_block

    public static bool GetRightApBlock(this IRightUnit unit)
    {
        return unit.GetMapAccessPointSettings().Get("right_ap_block", false);
    }

    #endregion

    #region right_ap_deblock

    public static bool GetRightApDeblock(this IRightUnit unit)
    {
        return unit.GetMapAccessPointSettings().Get("right_ap_deblock", false);
    }

    #endregion

    #region right_ap_reset

    public static bool GetRightApReset(this IRightUnit unit)
    {
        return unit.GetMapAccessPointSettings().Get("right_ap_reset", false);
    }

    #endregion

    #region right_ap_out

    public static bool GetRightApOut(this IRightUnit unit)
    {
        return unit.GetMapAccessPointSettings().Get("right_ap_out", false);
    }

    #endregion

    #endregion
    
    #region right_map_aspt_settings

    /// <summary>
    /// The ASPT map holds five flags: automatic on, automatic off, remote start, cancel start and
    /// reset.
    /// </summary>
    public static ISettings? GetMapAsptSettings(this IRightUnit unit)
    {
        return unit.Settings.Get<ISettings>("right_map_aspt_settings");
    }
    
    #region right_aspt_automatic_on

    public static bool GetRightAsptAutomaticOn(this IRightUnit unit)
    {
        return unit.GetMapAsptSettings().Get("right_aspt_automatic_on", false);
    }

    #endregion

    #region right_aspt_automatic_off

    public static bool GetRightAsptAutomaticOff(this IRightUnit unit)
    {
        return unit.GetMapAsptSettings().Get("right_aspt_automatic_off", false);
    }

    #endregion

    #region right_aspt_remote_start

    public static bool GetRightAsptRemoteStart(this IRightUnit unit)
    {
        return unit.GetMapAsptSettings().Get("right_aspt_remote_start", false);
    }

    #endregion

    #region right_aspt_cancel_start

    public static bool GetRightAsptCancelStart(this IRightUnit unit)
    {
        return unit.GetMapAsptSettings().Get("right_aspt_cancel_start", false);
    }

    #endregion

    #region right_aspt_reset

    public static bool GetRightAsptReset(this IRightUnit unit)
    {
        return unit.GetMapAsptSettings().Get("right_aspt_reset", false);
    }

    #endregion

    #endregion
    
    #region right_map_secure_settings

    /// <summary>
    /// The right_alarm_* flags (arm, disarm, reset train, bypass) live in this secure map, not in
    /// the map named right_map_alarm_settings.
    /// </summary>
    public static ISettings? GetMapSecureSettings(this IRightUnit unit)
    {
        return unit.Settings.Get<ISettings>("right_map_secure_settings");
    }
    
    #region right_alarm_arm

    public static bool GetRightAlarmArm(this IRightUnit unit)
    {
        return unit.GetMapSecureSettings().Get("right_alarm_arm", false);
    }

    #endregion

    #region right_alarm_disarm

    public static bool GetRightAlarmDisarm(this IRightUnit unit)
    {
        return unit.GetMapSecureSettings().Get("right_alarm_disarm", false);
    }

    #endregion

    #region right_alarm_reset_train

    public static bool GetRightAlarmResetTrain(this IRightUnit unit)
    {
        return unit.GetMapSecureSettings().Get("right_alarm_reset_train", false);
    }

    #endregion

    #region right_alarm_bypass

    public static bool GetRightAlarmBypass(this IRightUnit unit)
    {
        return unit.GetMapSecureSettings().Get("right_alarm_bypass", false);
    }

    #endregion

    #endregion
    
    #region right_map_alarm_settings

    /// <summary>
    /// Despite its key, this alarm map holds only the two right_panic_* flags. The right_alarm_*
    /// flags are read from the secure map above.
    /// </summary>
    public static ISettings? GetMapAlarmSettings(this IRightUnit unit)
    {
        return unit.Settings.Get<ISettings>("right_map_alarm_settings");
    }
    
    #region right_panic_reset_train

    public static bool GetRightPanicResetTrain(this IRightUnit unit)
    {
        return unit.GetMapAlarmSettings().Get("right_panic_reset_train", false);
    }

    #endregion

    #region right_panic_test

    public static bool GetRightPanicTest(this IRightUnit unit)
    {
        return unit.GetMapAlarmSettings().Get("right_panic_test", false);
    }

    #endregion

    #endregion
    
    #region right_map_fire_settings

    /// <summary>
    /// The fire map holds a single flag, right_fire_reset_train.
    /// </summary>
    public static ISettings? GetMapFireSettings(this IRightUnit unit)
    {
        return unit.Settings.Get<ISettings>("right_map_fire_settings");
    }
    
    #region right_fire_reset_train

    public static bool GetRightFireResetTrain(this IRightUnit unit)
    {
        return unit.GetMapFireSettings().Get("right_fire_reset_train", false);
    }

    #endregion

    #endregion
    
    #region right_map_terminal_settings

    /// <summary>
    /// The terminal map holds four flags: block, reset, work and request.
    /// </summary>
    public static ISettings? GetMapTerminalSettings(this IRightUnit unit)
    {
        return unit.Settings.Get<ISettings>("right_map_terminal_settings");
    }
    
    #region right_terminal_block

    public static bool GetRightTerminalBlock(this IRightUnit unit)
    {
        // Like every nested flag getter, this one reads the key from the map returned by
        // GetMapTerminalSettings, not from unit.Settings directly.
        return unit.GetMapTerminalSettings().Get("right_terminal_block", false);
    }

    #endregion

    #region right_terminal_reset

    public static bool GetRightTerminalReset(this IRightUnit unit)
    {
        return unit.GetMapTerminalSettings().Get("right_terminal_reset", false);
    }

    #endregion

    #region right_terminal_work

    public static bool GetRightTerminalWork(this IRightUnit unit)
    {
        return unit.GetMapTerminalSettings().Get("right_terminal_work", false);
    }

    #endregion

    #region right_terminal_request

    public static bool GetRightTerminalRequest(this IRightUnit unit)
    {
        return unit.GetMapTerminalSettings().Get("right_terminal_request", false);
    }

    #endregion

    #endregion
    
    #region right_map_exec_settings

    /// <summary>
    /// This group holds the two "right_ed_*" flags, read from "right_map_exec_settings".
    /// </summary>
    public static ISettings? GetMapExecSettings(this IRightUnit unit)
    {
        // Uses the same lookup as the other map getters: a generic Get with no fallback, returning
        // ISettings?.
        return unit.Settings.Get<ISettings>("right_map_exec_settings");
    }
    
    #region right_ed_on

    public static bool GetRightEdOn(this IRightUnit unit)
    {
        // Reads right_ed_on from the exec map. GetRightEdOff reads its paired flag from the same
        // map.
        return unit.GetMapExecSettings().Get("right_ed_on", false);
    }

    #endregion

    #region right_ed_off

    public static bool GetRightEdOff(this IRightUnit unit)
    {
        return unit.GetMapExecSettings().Get("right_ed_off", false);
    }

    #endregion
    
    #endregion
}
