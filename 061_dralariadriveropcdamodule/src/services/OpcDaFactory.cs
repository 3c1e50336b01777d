/*
 * Builds the OPC DA unit objects from their internal type strings for the shared UnitFactory base,
 * reporting the same brand, model, version and service owner as the driver.
 */
using dralaria.driver.opc.da.module.consts;
using dralaria.driver.opc.da.module.units;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System;

namespace dralaria.driver.opc.da.module.services
{
    internal sealed class OpcDaFactory : UnitFactory<OpcDaFactory>
    {
        public OpcDaFactory(ILogger<OpcDaFactory> logger, IStringLocalizer<OpcDaFactory> localizer)
            : base(logger, localizer)
        {
        }

        public override string Brand => "Generic-protocols";

        public override string Model => "OPC-DA";

        public override string Version => "1.0.0";

        public override string ServiceOwner => "DRALARIA_OPC_DA";

        /// <summary>
        /// Each of the seven known type strings maps to one unit class that receives the same uid,
        /// type, name and settings; any other string, null included, falls to the discard arm and
        /// throws InvalidOperationException.
        /// </summary>
        public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
        {
            Logger.LogDebug(DriverConsts.LogId, "Create {0} with type {1}", uid, internalType);

            return internalType switch
            {
                "DRALARIA_OPC_DA_GROUP" => new Group(uid, internalType, name, settings),
                "DRALARIA_OPC_DA_SERVER" => new Server(uid, internalType, name, settings),
                "DRALARIA_OPC_DA_INTEGER_ITEM" => new IntegerItem(uid, internalType, name, settings),
                "DRALARIA_OPC_DA_UNSIGNED_INTEGER_ITEM" => new UnsignedIntegerItem(uid, internalType, name, settings),
                "DRALARIA_OPC_DA_DOUBLE_ITEM" => new DoubleItem(uid, internalType, name, settings),
                "DRALARIA_OPC_DA_STRING_ITEM" => new StringItem(uid, internalType, name, settings),
                "DRALARIA_OPC_DA_BOOLEAN_ITEM" => new BooleanItem(uid, internalType, name, settings),
                _ => throw new InvalidOperationException("Bad tree structure"),
            };
        }
    }
}
