/*
 * Registers the Trezor driver with the unit framework by fixing its brand, model, version and
 * service owner, and builds units from an internal type string. CreateUnit maps each of three
 * known type strings to an IxrarenUnit with a matching UnitType. Device and channel units also get
 * a states container from the private helpers, while the service unit is created without one.
 */
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.states;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.trezor.module.services
{
    /// <summary>
    /// The Driver factory class.
    /// </summary>
    /// <param name="logger">logger.</param>
    /// <param name="stringLocalizer">The string localizer.</param>
    public class TrezorFactory(
        ILogger<TrezorFactory> logger,
        IStringLocalizer<TrezorFactory> stringLocalizer) : UnitFactory<TrezorFactory>(logger, stringLocalizer)
    {
        #region Implementation of Unit

        /// <inheritdoc />
        public override string Brand => "Trezor";

        /// <inheritdoc />
        public override string Model => "TREZOR";

        /// <inheritdoc />
        public override string Version => "1.0.0";

        /// <inheritdoc />
        public override string ServiceOwner => "AX_TREZOR";

        /// <summary>
        /// Builds the device's states container with two groups of state names, one for connection
        /// status and one for arming, and an empty third argument.
        /// </summary>
        private static IStates getDeviceContainer(string uid)
        {
            return new StatesContainer(uid, [["CONNECTED", "DISCONNECTED", "UNKNOWN"], ["ARM", "DISARM"]],[]);
        }

        /// <summary>
        /// Builds a channel's container with a single arming group; unlike the device container,
        /// the third argument is null rather than empty.
        /// </summary>
        private static IStates getChannelContainer(string uid)
        {
            return new StatesContainer(uid, [["ARM", "DISARM"]], null);
        }
        
        /// <summary>Create new unit.</summary>
        /// <param name="uid">Uids.</param>
        /// <param name="internalType">The internal type.</param>
        /// <param name="name">The object name.</param>
        /// <param name="settings">Unit settings.</param>
        /// <returns>New unit interface <see cref="IUnit" />.</returns>
        /// <exception cref="CoreException">Model is unknown.</exception>
        public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
        {
            // Matching is exact and case-sensitive. For example, "AX_TREZOR_DEVICE" yields a
            // DEVICE unit with the two-group container, while "ax_trezor_device" or any other
            // string falls to the default arm and throws CoreException with RecordNotFound.
            return internalType switch
            {
                "AX_TREZOR" => new IxrarenUnit(uid, internalType, name, UnitType.Service, settings),
                "AX_TREZOR_DEVICE" => new IxrarenUnit(uid, internalType, name, UnitType.DEVICE, settings,
                    getDeviceContainer(uid)),
                "AX_TREZOR_DEVICE_CHANNEL" => new IxrarenUnit(uid, internalType, name, UnitType.INTRUSION_ALARM_CHANNEL, settings,
                    getChannelContainer(uid)),
                _ => throw new CoreException("Model is unknown", CoreError.RecordNotFound)
            };
        }

        #endregion
    }
}
