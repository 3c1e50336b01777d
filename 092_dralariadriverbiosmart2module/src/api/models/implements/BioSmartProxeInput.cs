/*
 * Describes one of six inputs on a BioSmart Proxe. Every input uses the same four named parameters
 * (active level, event, relay and timer), but each input places them under its own block of ids,
 * chosen by Index. getSysParamsMapByParamId picks the block and fills it from a unit;
 * getSysParamsMapByPropertyName picks the same block and reads its values back out of
 * SysParamsMap. Index must be 0 to 5, or both methods throw.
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

using System;
using System.Collections.Generic;

public class BioSmartProxeInput : BaseBioSmartInput
{
    /// <summary>
    /// Each case uses four consecutive ids starting from a base: Index 0 uses 2080 to 2083, and the
    /// bases for 1 to 5 are 4128, 6176, 8224, 32800 and 65568. The first four bases rise by 2048
    /// each time, but the last two do not, so the ids cannot be computed from Index with one
    /// formula. For Index 2, "sys_param_in_event" is stored under 6177, the base plus 1; each name
    /// keeps the same offset in every block.
    /// </summary>
    protected override Dictionary<int, int> getSysParamsMapByParamId(IUnit unit)
    {
        // Left unassigned here. Every case either sets it or throws, which the compiler requires
        // before the return.
        Dictionary<int, int> map;

        switch (Index)
        {
            case 0:
                map = new(){
                    { 2080, unit.GetSysParam("sys_param_in_active_lvl") },
                    { 2081, unit.GetSysParam("sys_param_in_event") },
                    { 2082, unit.GetSysParam("sys_param_in_relay") },
                    { 2083, unit.GetSysParam("sys_param_in_timer") }
                };

                break;

            case 1:

                map = new(){
                    { 4128, unit.GetSysParam("sys_param_in_active_lvl") },
                    { 4129, unit.GetSysParam("sys_param_in_event") },
                    { 4130, unit.GetSysParam("sys_param_in_relay") },
                    { 4131, unit.GetSysParam("sys_param_in_timer") }
                };

                break;

            case 2:

                map = new(){
                    { 6176, unit.GetSysParam("sys_param_in_active_lvl") },
                    { 6177, unit.GetSysParam("sys_param_in_event") },
                    { 6178, unit.GetSysParam("sys_param_in_relay") },
                    { 6179, unit.GetSysParam("sys_param_in_timer") }
                };

                break;

            case 3:

                map = new(){
                    { 8224, unit.GetSysParam("sys_param_in_active_lvl") },
                    { 8225, unit.GetSysParam("sys_param_in_event") },
                    { 8226, unit.GetSysParam("sys_param_in_relay") },
                    { 8227, unit.GetSysParam("sys_param_in_timer") }
                };

                break;

            case 4:

                map = new(){
                    { 32800, unit.GetSysParam("sys_param_in_active_lvl") },
                    { 32801, unit.GetSysParam("sys_param_in_event") },
                    { 32802, unit.GetSysParam("sys_param_in_relay") },
                    { 32803, unit.GetSysParam("sys_param_in_timer") }
                };

                break;

            case 5:
                map = new() {
                    { 65568, unit.GetSysParam("sys_param_in_active_lvl") },
                    { 65569, unit.GetSysParam("sys_param_in_event") },
                    { 65570, unit.GetSysParam("sys_param_in_relay") },
                    { 65571, unit.GetSysParam("sys_param_in_timer") }
                };

                break;

            // Any Index outside 0 to 5, including a negative one, ends here with
            // InvalidOperationException rather than an empty map.
            default:
                throw new InvalidOperationException($"Index is incorrect. Index must be >= 0 and <= 5");
        }

        return map;
    }

    /// <summary>
    /// Mirrors the switch above: the same Index selects the same four ids, and each name reads
    /// SysParamsMap at its id. For example, Index 4 gives "sys_param_in_timer" the value at
    /// SysParamsMap[32803]. The indexer throws KeyNotFoundException if SysParamsMap lacks the block
    /// for this Index, so the ids here and above must change together.
    /// </summary>
    protected override Dictionary<string, int> getSysParamsMapByPropertyName()
    {
        Dictionary<string, int> map;

        switch (Index)
        {
            case 0:
                map = new(){
                    { "sys_param_in_active_lvl", SysParamsMap[2080] },
                    { "sys_param_in_event", SysParamsMap[2081] },
                    { "sys_param_in_relay", SysParamsMap[2082] },
                    { "sys_param_in_timer", SysParamsMap[2083] }
                };

                break;

            case 1:

                map = new(){
                    { "sys_param_in_active_lvl", SysParamsMap[4128] },
                    { "sys_param_in_event", SysParamsMap[4129] },
                    { "sys_param_in_relay", SysParamsMap[4130] },
                    { "sys_param_in_timer", SysParamsMap[4131] }
                };

                break;

            case 2:

                map = new(){
                    { "sys_param_in_active_lvl", SysParamsMap[6176] },
                    { "sys_param_in_event", SysParamsMap[6177] },
                    { "sys_param_in_relay", SysParamsMap[6178] },
                    { "sys_param_in_timer", SysParamsMap[6179] }
                };

                break;

            case 3:

                map = new(){
                    { "sys_param_in_active_lvl", SysParamsMap[8224] },
                    { "sys_param_in_event", SysParamsMap[8225] },
                    { "sys_param_in_relay", SysParamsMap[8226] },
                    { "sys_param_in_timer", SysParamsMap[8227] }
                };

                break;

            case 4:

                map = new(){
                    { "sys_param_in_active_lvl", SysParamsMap[32800] },
                    { "sys_param_in_event", SysParamsMap[32801] },
                    { "sys_param_in_relay", SysParamsMap[32802] },
                    { "sys_param_in_timer", SysParamsMap[32803] }
                };

                break;

            case 5:
                map = new() {
                    { "sys_param_in_active_lvl", SysParamsMap[65568] },
                    { "sys_param_in_event", SysParamsMap[65569] },
                    { "sys_param_in_relay", SysParamsMap[65570] },
                    { "sys_param_in_timer", SysParamsMap[65571] }
                };

                break;

            // Same range check as the id map, so an out-of-range Index fails in either map.
            default:
                throw new InvalidOperationException($"Index is incorrect. Index must be >= 0 and <= 5");
        }

        return map;
    }

    public override string InternalType
        => "AX_BIOSMART_PROXE_INPUT";

    /// <summary>
    /// The index argument goes to the base constructor, while the maps above accept only Index
    /// values 0 to 5. The parent serial may be null.
    /// </summary>
    public BioSmartProxeInput(BioSmartProxeSdkClient sdkClient, int index, uint? serialNumberOfParent)
        : base(sdkClient, index, serialNumberOfParent)
    {
    }

    public BioSmartProxeInput(IUnit unit)
        : base(unit)
    {
    }
}
