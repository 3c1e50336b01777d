/*
 * Describes the BioSmart Mini reader: its type and localization keys, and two maps between its
 * named system parameters and device parameter ids 12, 13, 15 to 17 and 19 to 25. Unlike the
 * controller classes, the name map here holds the ids themselves, not values read back from
 * SysParamsMap.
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

/// <summary>BioSmart Miniのリーダー</summary>
public class BioSmartMiniReader : BaseBioSmartReader
{
    /// <summary>
    /// Takes the base SDK client type, so any BaseBioSmartSdkClient subtype is accepted. The parent
    /// serial may be null.
    /// </summary>
    public BioSmartMiniReader(BaseBioSmartSdkClient sdkClient, uint? serialNumberOfParent)
        : base(sdkClient, serialNumberOfParent)
    {
    }

    public BioSmartMiniReader(IUnit unit)
        : base(unit)
    {
    }

    public override string InternalType
        => "AX_BIOSMART_MINI";

    public override string LocalizationNameKey
        => "object_name_mini";
    /// <summary>
    /// Builds a new map from 12 parameter ids to the unit's values for the matching names; ids 14
    /// and 18 are not listed. Names with the rdr_mini prefix take ids 19 to 25, and the plain rdr
    /// names take 12 to 17.
    /// </summary>
    protected override Dictionary<int, int> getSysParamsMapByParamId(IUnit unit)
    {
        return new Dictionary<int, int>
        {
            { 19, unit.GetSysParam("sys_param_rdr_mini_ident_type") },
            { 20, unit.GetSysParam("sys_param_rdr_mini_sensor_type") },
            { 21, unit.GetSysParam("sys_param_rdr_mini_scan_far") },
            { 22, unit.GetSysParam("sys_param_rdr_mini_scan_finger_rotate") },
            { 23, unit.GetSysParam("sys_param_rdr_mini_scan_speed") },
            { 24, unit.GetSysParam("sys_param_rdr_mini_sensitivity") },
            { 25, unit.GetSysParam("sys_param_rdr_mini_rfid_enabled") },

            { 12, unit.GetSysParam("sys_param_rdr_direction") },
            { 13, unit.GetSysParam("sys_param_rdr_input") },

            { 15, unit.GetSysParam("sys_param_rdr_id_length") },
            { 16, unit.GetSysParam("sys_param_rdr_close_mode") },
            { 17, unit.GetSysParam("sys_param_rdr_trigger_mode") }
        };
    }

    /// <summary>
    /// Maps each name to its constant id, for example "sys_param_rdr_direction" to 12, and never
    /// reads SysParamsMap, so it cannot throw on a missing key. Keep these ids in step with the map
    /// above.
    /// </summary>
    protected override Dictionary<string, int> getSysParamsMapByPropertyName()
    {
        return new Dictionary<string, int>
        {
            { "sys_param_rdr_mini_ident_type", 19 },
            { "sys_param_rdr_mini_sensor_type", 20 },
            { "sys_param_rdr_mini_scan_far", 21 },
            { "sys_param_rdr_mini_scan_finger_rotate", 22 },
            { "sys_param_rdr_mini_scan_speed", 23 },
            { "sys_param_rdr_mini_sensitivity", 24 },
            { "sys_param_rdr_mini_rfid_enabled", 25 },

            { "sys_param_rdr_direction", 12 },
            { "sys_param_rdr_input", 13 },

            { "sys_param_rdr_id_length", 15 },
            { "sys_param_rdr_close_mode", 16 },
            { "sys_param_rdr_trigger_mode", 17 }
        };
    }
}
