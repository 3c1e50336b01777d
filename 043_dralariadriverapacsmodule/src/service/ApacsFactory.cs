/*
 * Creates unit objects for the device system. CreateUnit derives a unit kind from the internal
 * type code and wraps it, together with the given uid, type string, name and settings, in an
 * IxrarenUnit. The kind comes from the suffix after the last underscore of the internal type,
 * looked up in a fixed table of codes. The factory keeps no state of its own beyond what its base
 * constructor receives.
 */
using System.Linq;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.apacs.module.service
{
    /// <summary>
    /// The generic argument is the factory's own type, matching the logger and localizer types its
    /// constructor passes to the base.
    /// </summary>
    public class ApacsFactory : UnitFactory<ApacsFactory>
    {
        /// <summary>
        /// These identity values are fixed literals overriding the base members, so no
        /// configuration can change them.
        /// </summary>
        public override string Brand { get; } = "AAM SYSTEMS";
        public override string Model { get; } = "APACS";
        public override string Version { get; } = "1.0.0";
        public override string ServiceOwner { get; } = "AX_APACS";

        public ApacsFactory(ILogger<ApacsFactory> logger, IStringLocalizer<ApacsFactory> stringLocalizer) : base(logger, stringLocalizer)
        {
        }
        
        /// <summary>
        /// The unit kind is the only value computed here; the other arguments pass through
        /// unchanged, so a null name or settings reaches the unit as is. For example, internalType
        /// "X_Y_U13" yields a PulseDevice unit.
        /// </summary>
        public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
        {
            // A null internalType throws a NullReferenceException inside getUnitType, before any
            // unit is built.
            UnitType type =  getUnitType(internalType);

            return new IxrarenUnit(
                uid: uid,
                internalType: internalType,
                name: name,
                type: type,
                @params: settings
            );
        }
        
        /// <summary>
        /// The method is static and has no side effects, so the same input always yields the same
        /// kind. "A_B_U09" gives suffix "U09" and kind IO, while "A_B_XYZ" gives Undefined. Only
        /// the two-digit forms match, so "U9" is Undefined.
        /// </summary>
        private static UnitType getUnitType(string internalType)
        {
            // Split never returns an empty array, so Last always has a value; an input ending in
            // '_' yields an empty suffix, which falls to Undefined.
            var lastType = internalType.Split('_').Last();
            
            // Several codes share one kind, so the mapping is many-to-one and cannot be reversed.
            // Matching is case-sensitive: "u45" is Undefined.
            switch (lastType)
            {
                // Every code from U01 to U61 has a case, plus RT and SRV. The cases are unordered,
                // so search the whole list before adding one, because a duplicate case label does
                // not compile.
                case "U45":
                    return UnitType.PrivacyDevice;
                case "U13":
                    return UnitType.PulseDevice;
                case "U05":
                    return UnitType.IpDevice;
                case "U46":
                    return UnitType.PrivacyDevice;
                // IO is reached only from U09, U15 and U35.
                case "U09":
                    return UnitType.IO;
                case "U47":
                    return UnitType.IpDevice;
                case "U55":
                    return UnitType.PrivacyDevice;
                case "U54":
                    return UnitType.PrivacyDevice;
                case "U52":
                    return UnitType.PrivacyDevice;
                case "U53":
                    return UnitType.PrivacyDevice;
                // LedDriver comes only from U07, U08, U21 and U61.
                case "U07":
                    return UnitType.LedDriver;
                case "U28":
                    return UnitType.PrivacyDevice;
                case "U18":
                    return UnitType.PrivacyDevice;
                case "U04":
                    return UnitType.PrivacyDevice;
                // LpuDevice comes only from U10, U22, U40, U44, U56 and U57.
                case "U44":
                    return UnitType.LpuDevice;
                case "U08":
                    return UnitType.LedDriver;
                case "U12":
                    return UnitType.IpDevice;
                // U25 is the only code mapped to Biometric.
                case "U25":
                    return UnitType.Biometric;
                case "U43":
                    return UnitType.IpDevice;
                case "U20":
                    return UnitType.IpDevice;
                case "U01":
                    return UnitType.PulseDevice;
                case "U32":
                    return UnitType.IpDevice;
                case "U33":
                    return UnitType.IpDevice;
                case "U39":
                    return UnitType.IpDevice;
                case "U03":
                    return UnitType.PulseDevice;
                case "U36":
                    return UnitType.PulseDevice;
                // RT and SRV are the only codes without the U prefix, and both give IpDevice.
                case "RT":
                    return UnitType.IpDevice;
                case "U50":
                    return UnitType.IpDevice;
                case "U21":
                    return UnitType.LedDriver;
                case "U24":
                    return UnitType.PulseDevice;
                case "U48":
                    return UnitType.PulseDevice;
                case "U22":
                    return UnitType.LpuDevice;
                // U17 is the only code mapped to Timer.
                case "U17":
                    return UnitType.Timer;
                case "U49":
                    return UnitType.PrivacyDevice;
                case "U35":
                    return UnitType.IO;
                case "U29":
                    return UnitType.PulseDevice;
                case "U34":
                    return UnitType.PrivacyDevice;
                case "U42":
                    return UnitType.PrivacyDevice;
                case "U40":
                    return UnitType.LpuDevice;
                case "SRV":
                    return UnitType.IpDevice;
                case "U41":
                    return UnitType.PulseDevice;
                case "U19":
                    return UnitType.PulseDevice;
                case "U02":
                    return UnitType.IpDevice;
                case "U30":
                    return UnitType.PulseDevice;
                case "U31":
                    return UnitType.IpDevice;
                case "U11":
                    return UnitType.IpDevice;
                case "U10":
                    return UnitType.LpuDevice;
                case "U16":
                    return UnitType.PulseDevice;
                case "U27":
                    return UnitType.IpDevice;
                case "U26":
                    return UnitType.IpDevice;
                case "U37":
                    return UnitType.PulseDevice;
                case "U06":
                    return UnitType.PulseDevice;
                case "U14":
                    return UnitType.PrivacyDevice;
                case "U15":
                    return UnitType.IO;
                case "U23":
                    return UnitType.PrivacyDevice;
                case "U38":
                    return UnitType.IpDevice;
                case "U51":
                    return UnitType.PulseDevice;
                case "U57":
                    return UnitType.LpuDevice;
                case "U56":
                    return UnitType.LpuDevice;
                case "U59":
                    return UnitType.PulseDevice;
                case "U58":
                    return UnitType.PulseDevice;
                case "U60":
                    return UnitType.PulseDevice;
                // U61 is the highest numbered code.
                case "U61":
                    return UnitType.LedDriver;
                // Any unlisted code, including a new device type, becomes Undefined rather than
                // failing, so adding a type needs a new case here.
                default:
                    return UnitType.Undefined;
            }
        }
    }
}
