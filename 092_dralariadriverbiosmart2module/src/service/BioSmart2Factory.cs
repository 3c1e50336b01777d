/*
 * Builds driver units for BioSmart devices. It also reports the brand, model, version and service
 * owner the platform reads from a unit factory. CreateUnit picks a UnitType from the configured
 * device-type string and wraps it, with the caller's uid, name and settings, in an IxrarenUnit.
 * Device types it does not know fail with an exception and produce no unit.
 */
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using static dralaria.driver.biosmart2.module.consts.DriverConsts;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.biosmart2.module.service
{
    public class BioSmart2Factory : UnitFactory<BioSmart2Factory>
    {
        /// <summary>
        /// Brand, Model and Version match the three strings the DI module passes to
        /// GetDeviceController, so keep them in step when changing either side.
        /// </summary>
        public override string Brand => "BioSmart";
        public override string Model => "BioSmart";
        public override string Version => "1.0.0";
        /// <summary>
        /// Equals the internal type that CreateUnit maps to UnitType.Controller.
        /// </summary>
        public override string ServiceOwner => "AX_BIOSMART";

        public BioSmart2Factory(ILogger<BioSmart2Factory> logger, IStringLocalizer<BioSmart2Factory> stringLocalizer)
            : base(logger, stringLocalizer) { }

        /// <summary>
        /// Matching is exact and case-sensitive on the whole string; for example
        /// "AX_BIOSMART_PROXE_RELAY" yields a Relay unit, while "ax_biosmart" throws
        /// InvalidOperationException. The uid, name and settings are passed through unchanged, and
        /// internalType is both the switch key and a value stored on the unit.
        /// </summary>
        public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
        {
            // LogId comes from the statically imported DriverConsts.
            Logger.LogDebug(LogId, "Create {uid} with type {internalType}", uid, internalType);

            // Maps each configured device type to the unit kind the platform builds; several
            // device types share Lock or Reader, so the unit type alone does not identify
            // the device.
            return internalType switch
            {
                "AX_BIOSMART" => new IxrarenUnit(uid, internalType, name, UnitType.Controller, settings),
                "AX_BIOSMART_4" => new IxrarenUnit(uid, internalType, name, UnitType.Lock, settings),
                "AX_BIOSMART_4_READER" => new IxrarenUnit(uid, internalType, name, UnitType.Reader, settings),
                "AX_BIOSMART_PROXE" => new IxrarenUnit(uid, internalType, name, UnitType.Lock, settings),
                "AX_BIOSMART_PROXE_RELAY" => new IxrarenUnit(uid, internalType, name, UnitType.Relay, settings),
                "AX_BIOSMART_PROXE_INPUT" => new IxrarenUnit(uid, internalType, name, UnitType.Input, settings),
                "AX_BIOSMART_PROXE_IO_OUTPUT" => new IxrarenUnit(uid, internalType, name, UnitType.Output, settings),
                "AX_BIOSMART_MINI" => new IxrarenUnit(uid, internalType, name, UnitType.Reader, settings),
                "AX_BIOSMART_PROXE_READER" => new IxrarenUnit(uid, internalType, name, UnitType.Reader, settings),
                "AX_BIOSMART_UNIPASS2" => new IxrarenUnit(uid, internalType, name, UnitType.Lock, settings),
                "AX_BIOSMART_UNIPASS2_INPUT" => new IxrarenUnit(uid, internalType, name, UnitType.Input, settings),
                "AX_BIOSMART_UNIPASS2_PVWM" => new IxrarenUnit(uid, internalType, name, UnitType.Reader, settings),
                "AX_BIOSMART4_IO_OUTPUT" => new IxrarenUnit(uid, internalType, name, UnitType.Output, settings),
                _ => throw new InvalidOperationException("Bad tree structure")
            };
        }
    }
}
