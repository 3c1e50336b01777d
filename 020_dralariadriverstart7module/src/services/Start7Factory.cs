/*
 * Turns an internal type name into a Start7Unit, choosing its unit type and bind set. The root
 * type (Start7Driver.OWNER) becomes the Root with RootBinds, areas become Areas, and the remaining
 * device types become controllers, relays or sensors, all with DeviceBinds. Brand, model, version
 * and owner come from Start7Driver, so factory and driver agree.
 */
using dralaria.driver.start7.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.start7.module.services;

internal class Start7Factory(ILogger<Start7Factory> logger, IStringLocalizer<Start7Factory> stringLocalizer)
    : UnitFactory<Start7Factory>(logger, stringLocalizer)
{
    public override string Brand => Start7Driver.BRAND;
    public override string Model => Start7Driver.MODEL;
    public override string Version => Start7Driver.VERSION;
    public override string ServiceOwner => Start7Driver.OWNER;

    /// <summary>
    /// Names match exactly and case-sensitively; any other name, including the "UNDEFINED" type
    /// that Start7Driver.construct skips, throws InvalidOperationException with the name as its
    /// message.
    /// </summary>
    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings) =>
        internalType switch
        {
            Start7Driver.OWNER => new Start7Unit(uid, internalType, name, settings, UnitType.Root, Start7Unit.RootBinds),
            "AX_START7_AREA" => new Start7Unit(uid, internalType, name, settings, UnitType.Area, Start7Unit.DeviceBinds),
            "AX_START7_FLANK" or "AX_START7_RADIO_DEVICE" or "AX_START7_DEVICE" or "AX_START7_LINE_CONTROLLER"
                => new Start7Unit(uid, internalType, name, settings, UnitType.Controller, Start7Unit.DeviceBinds),
            "AX_START7_FLANK_EXECUTOR" or "AX_START7_DETECTOR_EXECUTOR" or "AX_START7_EXECUTOR"
                => new Start7Unit(uid, internalType, name, settings, UnitType.Relay, Start7Unit.DeviceBinds),
            "AX_START7_DETECTOR" or "AX_START7_MONOLIT" => new Start7Unit(uid, internalType, name, settings, UnitType.Sensor, Start7Unit.DeviceBinds),
            _ => throw new InvalidOperationException(internalType)
        };
}
