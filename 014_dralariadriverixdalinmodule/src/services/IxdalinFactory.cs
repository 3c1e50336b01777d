/*
 * Factory that the driver abstraction uses to create Ixdalin units. It reports fixed brand, model,
 * service owner and version strings. CreateUnit picks a unit class from the internal type string:
 * "AX_IXDALIN_FR" or "AX_IXDALIN_FINGERPRINT".
 */
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System;
using dralaria.lib.driver.abstraction;

namespace dralaria.driver.ixdalin.module.services
{
    public class IxdalinFactory : UnitFactory<IxdalinFactory>
    {
        private readonly ILogger _logger;

        public override string Brand => "Ixdalin";

        public override string Model => "FaceID";

        public override string ServiceOwner => "IXDALIN_SYSTEM";

        public override string Version => "1.0.0";

        public IxdalinFactory(ILogger<IxdalinFactory> logger, IStringLocalizer<IxdalinFactory> stringLocalizer) : base(logger, stringLocalizer)
        {
            _logger = logger;
        }

        public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
        {
            // Both known types are built as Reader units with the same arguments. Any other
            // string, including null, throws InvalidOperationException, so the caller receives no
            // unit.
            IUnit answer = internalType switch
            {
                "AX_IXDALIN_FR" => new devices.child_devices.FRDeviceUnit(uid, internalType, name, dralaria.primitives.consts.UnitType.Reader, settings),
                "AX_IXDALIN_FINGERPRINT" => new devices.child_devices.FingerprintDeviceUnit(uid, internalType, name, dralaria.primitives.consts.UnitType.Reader, settings),
                _ => throw new InvalidOperationException("Bad tree structure"),
            };

            return answer;
        }
    }
}
