/*
 * Builds the driver's units and holds its tunable timings. `PercoFactory.CreateUnit` takes a unit
 * id, an internal type string, a display name and settings. It chooses a display name, then maps
 * the type string to a concrete object: a child device, a plain pad-bundle container, or a pad
 * marked as input or output. Any type it does not know raises an exception. `PercoOptions` is an
 * init-only record whose defaults apply for every key the bound configuration section leaves out.
 */
using dralaria.lib.driver;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;

namespace dralaria.driver.perco.module
{
    public partial class PercoDi : IDiModule
    {
        /// <summary>
        /// The constructor holds no state; the service registrations are made in
        /// `ConfigureServices` on this same partial class.
        /// </summary>
        public PercoDi() { }
    }

    /// <summary>
    /// The base class is generic over the factory's own type and receives its logger and string
    /// localizer through the constructor.
    /// </summary>
    public class PercoFactory : UnitFactory<PercoFactory>
    {
        /// <summary>
        /// These four fixed strings override base members and identify what this factory produces.
        /// </summary>
        public override string Brand => "PERCo";
        public override string Model => "S-30";
        public override string Version => "1.0.0";
        public override string ServiceOwner => "DRALARIA_PERCO";

        public PercoFactory(Microsoft.Extensions.Logging.ILogger<PercoFactory> logger, Microsoft.Extensions.Localization.IStringLocalizer<PercoFactory> stringLocalizer) : base(logger, stringLocalizer)
        {
        }

        /// <summary>
        /// For example, an empty name with internalType "DRALARIA_PERCO_EXEC" gives the name from
        /// localizer key "OBJECT_DRALARIA_PERCO_EXEC" and returns an `Executor`.
        /// </summary>
        public override dralaria.primitives.poco.interfaces.IUnit CreateUnit(string uid, string internalType, string name, dralaria.primitives.poco.interfaces.ISettings settings)
        {
            base.Logger.LogDebug("Create {uid} with type {internalType}", uid, internalType);
            // Only a null or empty name falls back to the localized type name; any other
            // caller-given name is kept as is.
            var localizedName = string.IsNullOrEmpty(name) ? Localizer["OBJECT_" + internalType] : name;

            switch (internalType)
            {
                case "DRALARIA_PERCO_READER":
                    return new unit.child.Reader(uid, internalType, localizedName, settings);
                case "DRALARIA_PERCO_READER_OBJ":
                    return new unit.child.ReaderObj(uid, internalType, localizedName, settings);
                case "DRALARIA_PERCO_EXEC":
                    return new unit.child.Executor(uid, internalType, localizedName, settings);
                case "DRALARIA_PERCO_ALCOBARYER":
                    return new unit.child.Alcobaryer(uid, internalType, localizedName, settings);
                case "DRALARIA_PERCO_EXTERNAL_DEVICE":
                    return new unit.child.ExternalDevice(uid, internalType, localizedName, settings);
                case "DRALARIA_PERCO_REMOTE_CONTROLLER":
                    return new unit.child.RemoteController(uid, internalType, localizedName, settings);

                // The three pad bundle types are plain IxrarenUnit containers with no driver logic of
                // their own; they only group pads.
                case "DRALARIA_PERCO_PADS_SYS":
                    return new dralaria.primitives.poco.IxrarenUnit(uid, internalType, localizedName, primitives.consts.UnitType.PadBundle, settings);
                case "DRALARIA_PERCO_PADS_INPUTS":
                    return new dralaria.primitives.poco.IxrarenUnit(uid, internalType, localizedName, primitives.consts.UnitType.PadBundle, settings);
                case "DRALARIA_PERCO_PADS_OUTPUTS":
                    return new dralaria.primitives.poco.IxrarenUnit(uid, internalType, localizedName, primitives.consts.UnitType.PadBundle, settings);

                // System pads and ordinary pads build the same `Pad` class and differ only in the
                // `UnitType` passed: `Input` or `Output`.
                case "DRALARIA_PERCO_PAD_SYS_INPUT":
                    return new unit.child.Pad(uid, internalType, localizedName, settings, dralaria.primitives.consts.UnitType.Input);
                case "DRALARIA_PERCO_PAD_SYS_OUTPUT":
                    return new unit.child.Pad(uid, internalType, localizedName, settings, dralaria.primitives.consts.UnitType.Output);

                case "DRALARIA_PERCO_PAD_INPUT":
                    return new unit.child.Pad(uid, internalType, localizedName, settings, dralaria.primitives.consts.UnitType.Input);
                case "DRALARIA_PERCO_PAD_OUTPUT":
                    return new unit.child.Pad(uid, internalType, localizedName, settings, dralaria.primitives.consts.UnitType.Output);
                // Every unlisted type string, including null, ends here, so an unexpected node in
                // the unit tree stops its creation.
                default:
                    throw new Exception("Tree structure is wrong");
            }
        }
    }

    /// <summary>
    /// The integer timings are in milliseconds; `TransportTimeout` is a `TimeSpan` of 15 seconds.
    /// </summary>
    public record PercoOptions
    {
        /// <summary>
        /// Время ожидания отклика от отпечтаков, МСек.
        /// </summary>
        public int FingerprintsResponseTimeout { get; init; } = 5000;
        /// <summary>
        /// Время ожидания между пакетми, мсек.
        /// </summary>
        public int UnitDownloadTimeout { get; init; } = 1000;
        /// <summary>
        /// Интервал опроса устройства, мсек.
        /// </summary>
        public int PollingInterval { get; init; } = 1000;
        /// <summary>
        /// Количество попыток подключения к устройству.
        /// </summary>
        public int TransportAttempts { get; init; } = 2;
        /// <summary>
        /// Время ожидания устройства
        /// </summary>
        public TimeSpan TransportTimeout { get; init; } = new TimeSpan(0, 0, 15);
    }
}
