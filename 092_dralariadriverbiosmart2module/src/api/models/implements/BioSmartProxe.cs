/*
 * Describes the BioSmart Proxe controller, which is declared internal. It supplies its type and
 * localization keys and two tables that link its ten named system parameters to device ids 0
 * through 9. The id map reads each value from a unit, and the name map reads those same ids back
 * from SysParamsMap.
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

internal class BioSmartProxe : BaseBioSmartController
{
    public override string InternalType
        => "AX_BIOSMART_PROXE";

    public override string LocalizationNameKey
        => "object_name_proxe";

    /// <summary>
    /// Builds a new map over ids 0 to 9, one per name, each holding the value GetSysParam returns
    /// for that name from the given unit.
    /// </summary>
    protected override Dictionary<int, int> getSysParamsMapByParamId(IUnit unit)
    {
        return new Dictionary<int, int>
        {
            { 0, unit.GetSysParam("sys_param_ident_mode") },
            { 1, unit.GetSysParam("sys_param_shell_break_ctl") },
            { 2, unit.GetSysParam("sys_param_break_count") },
            { 3, unit.GetSysParam("sys_param_break_timer") },
            { 4, unit.GetSysParam("sys_param_door_break_ctl") },
            { 5, unit.GetSysParam("sys_param_fire_alarm_mode") },
            { 6, unit.GetSysParam("sys_param_relay_block_from_host") },
            { 7, unit.GetSysParam("sys_param_wout_mode") },
            { 8, unit.GetSysParam("sys_param_bypass_mode") },
            { 9, unit.GetSysParam("sys_param_access_type") }
        };
    }

    /// <summary>
    /// Reads SysParamsMap at ids 0 to 9; for example, "sys_param_break_count" gets SysParamsMap[2].
    /// If SysParamsMap lacks any of these ids, the indexer throws KeyNotFoundException.
    /// </summary>
    protected override Dictionary<string, int> getSysParamsMapByPropertyName()
    {
        return new Dictionary<string, int>
        {
            { "sys_param_ident_mode", SysParamsMap[0] },
            { "sys_param_shell_break_ctl", SysParamsMap[1] },
            { "sys_param_break_count", SysParamsMap[2] },
            { "sys_param_break_timer", SysParamsMap[3] },
            { "sys_param_door_break_ctl", SysParamsMap[4] },
            { "sys_param_fire_alarm_mode", SysParamsMap[5] },
            { "sys_param_relay_block_from_host", SysParamsMap[6] },
            { "sys_param_wout_mode", SysParamsMap[7] },
            { "sys_param_bypass_mode", SysParamsMap[8] },
            { "sys_param_access_type", SysParamsMap[9] }
        };
    }
    /// <summary>
    /// Takes the Proxe SDK client and a nullable parent serial.
    /// </summary>
    public BioSmartProxe(
        BioSmartProxeSdkClient sdkClient,
        uint? serialNumberOfParent
    ) : base(
        sdkClient,
        serialNumberOfParent
    )
    {
    }

    /// <summary>
    /// Builds the object from an IUnit alone.
    /// </summary>
    public BioSmartProxe(
        IUnit unit
    ) : base(
        unit
    )
    {
    }
}
