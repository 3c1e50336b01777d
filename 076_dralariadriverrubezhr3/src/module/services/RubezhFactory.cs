/*
 * Supplies the brand, model, version and owner identity for Rubezh R3 units, and builds each unit
 * from its internal type string. CreateUnit passes that string to the new IxrarenUnit twice: once
 * unchanged and once classified as a UnitType, so the unit gets both its raw type and its
 * category. GetUnitType is static, so a type can be classified without a factory instance.
 */
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_r3.module.services;

internal class RubezhFactory : UnitFactory<RubezhFactory>
{
    public override string Brand => "Rubezh";
    public override string Model => "R3";
    public override string Version => "1.0.0";
    public override string ServiceOwner => "AX_RUBEZH_R3";

    public RubezhFactory(ILogger<RubezhFactory> logger, IStringLocalizer<RubezhFactory> stringLocalizer) : base(
        logger,
        stringLocalizer)
    {

    }

    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings? settings)
    {
        return new IxrarenUnit(uid, internalType, name, GetUnitType(internalType), settings);
    }

    /// <summary>
    /// Matching is exact and case-sensitive; any string not listed, including an empty one, maps to
    /// UnitType.Undefined rather than throwing.
    /// </summary>
    internal static UnitType GetUnitType(string internalType)
    {
        // Each arm compares the whole string, so names that share a prefix can fall into different
        // groups: AX_RUBEZH_R3_CONTROLLER_LOOP is a Zone but AX_RUBEZH_R3_CONTROLLER_LOOP_SENSOR
        // is a Sensor, and AX_RUBEZH_R3_CHANNEL is a Zone while AX_RUBEZH_R3_CHANNEL_CONTROLLER is
        // a Controller.
        return internalType switch
        {
            "AX_RUBEZH_R3_CONTROLLER" or "AX_RUBEZH_R3_CHANNEL_CONTROLLER" or "AX_RUBEZH_R3_USB_CONTROLLER" => UnitType.Controller,
            "AX_RUBEZH_R3_CONTROLLER_SENSOR" or "AX_RUBEZH_R3_CONTROLLER_LOOP_SENSOR" or "AX_RUBEZH_R3_CHANNEL_CONTROLLER_SENSOR" or "AX_RUBEZH_R3_CHANNEL_CONTROLLER_LOOP_SENSOR" or "AX_RUBEZH_R3_USB_CONTROLLER_SENSOR" or "AX_RUBEZH_R3_USB_CONTROLLER_LOOP_SENSOR" => UnitType.Sensor,
            "AX_RUBEZH_R3_USB_CONTROLLER_LOOP_RELAY" or "AX_RUBEZH_R3_CONTROLLER_LOOP_RELAY" or "AX_RUBEZH_R3_CONTROLLER_RELAY" or "AX_RUBEZH_R3_CHANNEL_CONTROLLER_RELAY" or "AX_RUBEZH_R3_CHANNEL_CONTROLLER_LOOP_RELAY" or "AX_RUBEZH_R3_USB_CONTROLLER_RELAY" => UnitType.Relay,
            "AX_RUBEZH_R3_LOOP" or "AX_RUBEZH_R3_CONTROLLER_LOOP" or "AX_RUBEZH_R3_USB_CONTROLLER_LOOP" or "AX_RUBEZH_R3_CHANNEL" or "AX_RUBEZH_R3_CHANNEL_CONTROLLER_LOOP" => UnitType.Zone,
            "AX_RUBEZH_R3_AREA" => UnitType.Area,
            _ => UnitType.Undefined
        };
    }
}
