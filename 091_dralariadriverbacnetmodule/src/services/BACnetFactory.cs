/*
 * Creates BACnet units for the driver framework from a type string. CreateUnit picks a device or a
 * property class, and the overridden properties supply fixed brand, model, version and owner
 * strings.
 */
using dralaria.boilerplate.common;
using dralaria.driver.bacnet.module.devices;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.bacnet.module.services
{
    /// <summary>
    /// Фабрика юнитов протокола BACnet/IP
    /// </summary>
    public class BACnetFactory : UnitFactory<BACnetFactory>
    {
        private readonly ILogger _logger;

        public BACnetFactory(ILogger<BACnetFactory> logger, IStringLocalizer<BACnetFactory> stringLocalizer) : base(logger, stringLocalizer)
        {
            // _logger keeps the same logger that is also handed to the base class.
            _logger = logger;
        }

        public override string Brand => "Generic-protocols";

        public override string Model
        {
            get { return "BACnet Client"; }
        }

        public override string Version => "1.0.0";

        public override string ServiceOwner => "AX_BACNET_SYSTEM";

        public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
        {
            // internalType must match exactly, including case. AX_BACNET_DEVICE yields a DEVICE
            // unit and AX_BACNET_PROPERTY a Variable unit; any other value, null included, throws
            // InvalidOperationException.
            return internalType switch
            {
                "AX_BACNET_DEVICE" => new BACnetDevice(uid, internalType, name, UnitType.DEVICE, settings),
                "AX_BACNET_PROPERTY" => new BACnetDeviceProperty(uid, internalType, name, UnitType.Variable, settings),
                _ => throw new InvalidOperationException("Bad tree structure"),
            };
        }
    }
}
