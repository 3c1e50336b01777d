/*
 * Maps an internal node-type string to a unit category and builds an IxrarenUnit from it, so the
 * rest of the driver gets units whose category follows from their type. Brand, model, service
 * owner and version are fixed strings reported by the factory. Unknown types stop creation with an
 * exception rather than producing a unit.
 */
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System;

namespace dralaria.driver.elsys.module.service;

public sealed class Elsys2Factory : UnitFactory<Elsys2Factory>
{
    public override string Brand => "TwinPro";
    public override string Model => "Elsys";
    public override string ServiceOwner => "AX_ELSYS2";
    public override string Version => "1.0.0";

    public Elsys2Factory(ILogger<Elsys2Factory> logger, IStringLocalizer<Elsys2Factory> stringLocalizer)
        : base(logger, stringLocalizer) { }

    /// <summary>
    /// Several internal types share one category: KSK and DEV both give Controller, GLOBAL_PART and
    /// GROUP_PART give GlobalContainer, DOOR, GATE and TURN give Object, and each of their _RDR
    /// variants gives Reader. The string match is exact and case-sensitive, so "ax_elsys2_dev" does
    /// not match AX_ELSYS2_DEV.
    /// </summary>
    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
    {
        UnitType unitType;
        switch (internalType)
        {
            case "AX_ELSYS2_KSK":
                unitType = UnitType.Controller;
                break;
            case "AX_ELSYS2_LOCAL_PART":
                unitType = UnitType.Container;
                break;
            case "AX_ELSYS2_GLOBAL_PART":
                unitType = UnitType.GlobalContainer;
                break;
            case "AX_ELSYS2_GROUP_PART":
                unitType = UnitType.GlobalContainer;
                break;
            case "AX_ELSYS2_CTRL_GROUP":
                unitType = UnitType.ControllerDevGrp;
                break;
            case "AX_ELSYS2_DEV":
                unitType = UnitType.Controller;
                break;
            case "AX_ELSYS2_DEV_IN":
                unitType = UnitType.Input;
                break;
            case "AX_ELSYS2_DEV_OUT":
                unitType = UnitType.Output;
                break;
            case "AX_ELSYS2_DEV_OUT_GROUP":
                unitType = UnitType.Container;
                break;
            case "AX_ELSYS2_DEV_PART":
                unitType = UnitType.Container;
                break;
            case "AX_ELSYS2_DEV_RDR":
                unitType = UnitType.Reader;
                break;
            case "AX_ELSYS2_DEV_DOOR":
                unitType = UnitType.Object;
                break;
            case "AX_ELSYS2_DEV_DOOR_RDR":
                unitType = UnitType.Reader;
                break;
            case "AX_ELSYS2_DEV_GATE":
                unitType = UnitType.Object;
                break;
            case "AX_ELSYS2_DEV_GATE_RDR":
                unitType = UnitType.Reader;
                break;
            case "AX_ELSYS2_DEV_TURN":
                unitType = UnitType.Object;
                break;
            case "AX_ELSYS2_DEV_TURN_RDR":
                unitType = UnitType.Reader;
                break;
            default:
                // Any unlisted string ends here, including null and differently cased names, so a
                // new node type needs its own case before units of that type can be created.
                throw new InvalidOperationException("Bad tree structure");
        }

        // The uid, internal type, name and settings are passed through unchanged, together with
        // the category resolved above.
        return new IxrarenUnit(uid, internalType, name, unitType, settings);
    }
}
