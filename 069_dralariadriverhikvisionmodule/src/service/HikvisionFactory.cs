/*
 * Builds units for this driver: the internal type string picks a UnitType, and an IxrarenUnit is
 * created with the caller's uid, name and settings plus a state container looked up from the uid
 * and type. The brand, model, version and service owner are fixed strings returned to the
 * UnitFactory base. Matching is exact and case-sensitive, and any other type string throws.
 */
using dralaria.driver.hikvision.module.extensions;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.hikvision.module.service;

#nullable disable

internal class HikvisionFactory : UnitFactory<HikvisionFactory> {
    /// <summary>
    /// Both arguments go straight to the UnitFactory base; nothing is stored here.
    /// </summary>
    public HikvisionFactory(ILogger<HikvisionFactory> logger, IStringLocalizer<HikvisionFactory> stringLocalizer) : base(logger, stringLocalizer) { }
    public override string Brand => "Hikvision";
    public override string Model => "IP Receiver Pro";
    public override string Version => "1.0.0";
    /// <summary>
    /// Same string as the root unit's internal type handled in CreateUnit.
    /// </summary>
    public override string ServiceOwner => "AX_HIKVISION_ROOT";

    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings) {
        // Fetched before the switch, so it is requested even when the type then proves unknown and
        // throws.
        var stateContainer = uid.GetStateContainer(internalType);
    
        IxrarenUnit unitData;
        switch (internalType) {
            case "AX_HIKVISION_ROOT":
                unitData = new IxrarenUnit(uid, internalType, name, UnitType.DEVICE, settings, stateContainer);
                break;
            case "AX_HIKVISION_PANEL":
                unitData = new IxrarenUnit(uid, internalType, name, UnitType.Controller, settings, stateContainer);
                break;
            case "AX_HIKVISION_SUBSYSTEM":
                unitData = new IxrarenUnit(uid, internalType, name, UnitType.SecurityParition, settings, stateContainer);
                break;
            case "AX_HIKVISION_ZONE":
                unitData = new IxrarenUnit(uid, internalType, name, UnitType.Zone, settings, stateContainer);
                break;
            case "AX_HIKVISION_OUTPUT":
                unitData = new IxrarenUnit(uid, internalType, name, UnitType.Output, settings, stateContainer);
                break;
            case "AX_HIKVISION_DEVICE":
                // Devices become Peripheral units, not DEVICE; only the root uses
                // UnitType.DEVICE.
                unitData = new IxrarenUnit(uid, internalType, name, UnitType.Peripheral, settings, stateContainer);
                break;
            default:
                // For example "ax_hikvision_zone" lands here, since string cases compare exactly.
                throw new InvalidOperationException("Bad tree structure");
        }
        
        return unitData;
    }
}
