/*
 * Describes the BioSmart 4 controller to the driver: its type and localization keys, and two
 * tables that link the unit's named system parameters to numeric device parameter ids.
 * getSysParamsMapByParamId reads each named value from an IUnit and files it under its id.
 * getSysParamsMapByPropertyName goes the other way: it reads the values back out of SysParamsMap
 * under the same ids and files them by name. Both tables use the same id-to-name pairs, so an
 * entry added to one must also be added to the other.
 */
namespace dralaria.driver.biosmart2.module.api.models.implements;

using boilerplate.data.enumeration;

using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

using dralaria.driver.biosmart2.module.extensions;
using dralaria.driver.biosmart2.module.sdk.models;
using dralaria.driver.biosmart2.module.sdk.models.base_models;
using dralaria.driver.biosmart2.module.api.models;
using dralaria.driver.biosmart2.module.api.models.base_models;

using System.Collections.Generic;

public class BioSmart4 : BaseBioSmartController
{
    /// <summary>
    /// Fixed identifier for this device kind. It differs from the reader's "AX_BIOSMART_4_READER"
    /// and the output's "AX_BIOSMART4_IO_OUTPUT", so any code that matches on it must use this
    /// exact string.
    /// </summary>
    public override string InternalType
        => "AX_BIOSMART_4";

    /// <summary>
    /// Key used to look up the localized display name, not the display name itself.
    /// </summary>
    public override string LocalizationNameKey
        => "object_name_biosmart4";
    /// <summary>
    /// Builds a new map on each call, from each parameter id to the value the unit holds for the
    /// matching sys_param_ name. It covers 37 ids: 0 and 2 through 37, with id 1 not listed.
    /// Entries are grouped by feature, not by id; for example, the fire sensor at 37 comes before
    /// 7. That has no effect on lookups, which go by key and not by position.
    /// </summary>
    protected override Dictionary<int, int> getSysParamsMapByParamId(IUnit unit)
    {
        return new Dictionary<int, int>
        {
            { 0, unit.GetSysParam("sys_param_ident_type") },
            { 2, unit.GetSysParam("sys_param_scan_type") },
            { 3, unit.GetSysParam("sys_param_scan_far") },
            { 4, unit.GetSysParam("sys_param_scan_finger_rotate") },
            { 5, unit.GetSysParam("sys_param_scan_speed") },
            { 6, unit.GetSysParam("sys_param_crack_count") },

            { 25, unit.GetSysParam("sys_param_sensor") },
            { 26, unit.GetSysParam("sys_param_sensor_mode") },
            { 27, unit.GetSysParam("sys_param_sensor_relay_mode") },
            { 28, unit.GetSysParam("sys_param_sensor_wtc") },
            { 29, unit.GetSysParam("sys_param_sensor_crack_door_on") },

            { 37, unit.GetSysParam("sys_param_fire_sensor") },
            { 7, unit.GetSysParam("sys_param_crack_timeout") },
            { 8, unit.GetSysParam("sys_param_tamper") },
            { 9, unit.GetSysParam("sys_param_rfid_mode") },
            { 10, unit.GetSysParam("sys_param_verify_from_host") },
            { 11, unit.GetSysParam("sys_param_direction") },
            { 12, unit.GetSysParam("sys_param_sensitivity") },
            { 13, unit.GetSysParam("sys_param_port_2_device") },
            { 14, unit.GetSysParam("sys_param_wiegand_out_mode") },
            { 15, unit.GetSysParam("sys_param_wiegand_in_mode") },
            { 16, unit.GetSysParam("sys_param_bypass_mode") },
            { 17, unit.GetSysParam("sys_param_bypass_timer") },

            { 18, unit.GetSysParam("sys_param_relay_out") },
            { 19, unit.GetSysParam("sys_param_relay_out_timeout") },
            { 20, unit.GetSysParam("sys_param_relay_out_trigger_mode") },
            { 21, unit.GetSysParam("sys_param_relay_out_block_from_host") },
            { 22, unit.GetSysParam("sys_param_button_relay_input") },
            { 23, unit.GetSysParam("sys_param_button_relay") },
            { 24, unit.GetSysParam("sys_param_button_relay_timeout") },

            { 30, unit.GetSysParam("sys_param_sensor_timer") },
            { 31, unit.GetSysParam("sys_param_wiegand_out_datatype") },
            { 32, unit.GetSysParam("sys_param_wiegand_out_pulse_time") },
            { 33, unit.GetSysParam("sys_param_wiegand_out_pulse_period") },

            { 34, unit.GetSysParam("sys_param_ignore_template") },
            { 35, unit.GetSysParam("sys_param_access_finger_on_card") },
            { 36, unit.GetSysParam("sys_param_facility_code_wiegand") }
        };
    }

    /// <summary>
    /// Builds the name-to-value map by indexing SysParamsMap with the same ids used above; for
    /// example, "sys_param_scan_type" reads SysParamsMap[2]. The indexer throws
    /// KeyNotFoundException if SysParamsMap lacks any of the 37 ids, so SysParamsMap must already
    /// hold every one of them when this runs. Id 1 is absent here as well.
    /// </summary>
    protected override Dictionary<string, int> getSysParamsMapByPropertyName()
    {
        return new Dictionary<string, int>
        {
            { "sys_param_ident_type", SysParamsMap[0] },
            { "sys_param_scan_type", SysParamsMap[2] },
            { "sys_param_scan_far", SysParamsMap[3] },
            { "sys_param_scan_finger_rotate", SysParamsMap[4] },
            { "sys_param_scan_speed", SysParamsMap[5] },
            { "sys_param_crack_count", SysParamsMap[6] },
            { "sys_param_crack_timeout", SysParamsMap[7] },
            { "sys_param_tamper", SysParamsMap[8] },
            { "sys_param_rfid_mode", SysParamsMap[9] },
            { "sys_param_verify_from_host", SysParamsMap[10] },
            { "sys_param_direction", SysParamsMap[11] },
            { "sys_param_sensitivity", SysParamsMap[12] },
            { "sys_param_port_2_device", SysParamsMap[13] },
            { "sys_param_wiegand_out_mode", SysParamsMap[14] },
            { "sys_param_wiegand_in_mode", SysParamsMap[15] },
            { "sys_param_bypass_mode", SysParamsMap[16] },
            { "sys_param_bypass_timer", SysParamsMap[17] },
            { "sys_param_relay_out", SysParamsMap[18] },
            { "sys_param_relay_out_timeout", SysParamsMap[19] },
            { "sys_param_relay_out_trigger_mode", SysParamsMap[20] },
            { "sys_param_relay_out_block_from_host", SysParamsMap[21] },
            { "sys_param_button_relay_input", SysParamsMap[22] },
            { "sys_param_button_relay", SysParamsMap[23] },
            { "sys_param_button_relay_timeout", SysParamsMap[24] },
            { "sys_param_sensor", SysParamsMap[25] },
            { "sys_param_sensor_mode", SysParamsMap[26] },
            { "sys_param_sensor_relay_mode", SysParamsMap[27] },
            { "sys_param_sensor_wtc", SysParamsMap[28] },
            { "sys_param_sensor_crack_door_on", SysParamsMap[29] },
            { "sys_param_sensor_timer", SysParamsMap[30] },
            { "sys_param_wiegand_out_datatype", SysParamsMap[31] },
            { "sys_param_wiegand_out_pulse_time", SysParamsMap[32] },
            { "sys_param_wiegand_out_pulse_period", SysParamsMap[33] },
            { "sys_param_ignore_template", SysParamsMap[34] },
            { "sys_param_access_finger_on_card", SysParamsMap[35] },
            { "sys_param_facility_code_wiegand", SysParamsMap[36] },
            { "sys_param_fire_sensor", SysParamsMap[37] },
        };
    }
    /// <summary>
    /// Takes the BioSmart 4 SDK client and the parent's serial number, which is nullable and so may
    /// be passed as null.
    /// </summary>
    public BioSmart4(BioSmart4SdkClient sdkClient, uint? serialNumberOfParent)
        : base(sdkClient, serialNumberOfParent)
    {
    }

    /// <summary>
    /// Second way to build the object: from an IUnit alone, with no SDK client and no parent
    /// serial.
    /// </summary>
    public BioSmart4(IUnit unit)
        : base(unit)
    {
    }
}
