/*
 * Turns a scheme entry into a unit for the Trezor2 driver. The base factory is given the brand,
 * model, version and owning type from the shared constants. CreateUnit then picks the UnitType
 * from the entry's internal type. Every unit is an IxrarenUnit that carries the uid, name and
 * settings as given, and only its UnitType differs.
 */
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System;

namespace dralaria.driver.trezor2.module.services
{
    /// <summary>
    /// Factory for creating Trezor2 ixraren unit from scheme and config.
    /// </summary>
    /// <param name="logger"></param>
    /// <param name="localizer"></param>
    internal class Trezor2Factory(ILogger<Trezor2Factory> logger, IStringLocalizer<Trezor2Factory> localizer) : UnitFactory<Trezor2Factory>(logger, localizer)
    {
        #region Properties

        /// <inheritdoc />
        public override string Brand => Consts.BRAND;

        /// <inheritdoc />
        public override string Model => Consts.MODEL;

        /// <inheritdoc />
        public override string Version => Consts.VERSION;

        /// <inheritdoc />
        public override string ServiceOwner => Consts.Types.ROOT;

        #endregion

        /// <inheritdoc />
        public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
        {
            // Circle entries become LINE units, device entries become DEVICE and port entries
            // become Other. Any other internal type throws, including null, which only the discard
            // arm matches. A scheme with an unknown type therefore fails here instead of producing
            // a unit.
            return internalType switch
            {
                Consts.Types.CIRCLE => new IxrarenUnit(uid: uid, internalType: internalType, name: name, type: UnitType.LINE, @params: settings),
                Consts.Types.DEVICE => new IxrarenUnit(uid: uid, internalType: internalType, name: name, type: UnitType.DEVICE, @params: settings),
                Consts.Types.PORT => new IxrarenUnit(uid: uid, internalType: internalType, name: name, type: UnitType.Other, @params: settings),
                _ => throw new InvalidOperationException($"Unknown internal type: {internalType}")
            };
        }
    }
}
