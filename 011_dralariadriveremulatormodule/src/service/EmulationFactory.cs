/*
 * Builds the emulator's units. The base factory is given the brand, model and version constants
 * and the root type as service owner, and CreateUnit turns an internal type string into the
 * matching emulated unit object.
 */
using dralaria.driver.emulator.module.consts;
using dralaria.driver.emulator.module.units;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.states;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Lock = dralaria.driver.emulator.module.units.Lock;

namespace dralaria.driver.emulator.module.service;

/// <summary>
/// Unit factory of the emulator. The unit types and their meta are read from
/// iv/dralaria.driver.emulator.axcnfg beside the binary; units are built here by internal type.
/// </summary>
internal class EmulationFactory(ILogger<EmulationFactory> logger, IStringLocalizer<EmulationFactory> stringLocalizer)
    : UnitFactory<EmulationFactory>(logger, stringLocalizer)
{
    public override string Brand => DriverConst.BRAND;

    public override string Model => DriverConst.MODEL;

    public override string Version => DriverConst.VERSION;

    public override string ServiceOwner => DriverTypes.ROOT;

    /// <summary>
    /// The root alone is a generic IxrarenUnit marked UnitType.Root, with a fresh StatesContainer
    /// keyed by its uid. Every other type gets its own unit class built from uid, name and
    /// settings. An internal type not listed here throws, so a configuration tree naming an unknown
    /// type fails to build.
    /// </summary>
    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings) =>
        internalType switch
        {
            DriverTypes.ROOT          => new IxrarenUnit(uid, internalType, name, UnitType.Root, settings, new StatesContainer(uid)),
            DriverTypes.PAD           => new Pad(uid, name, settings),
            DriverTypes.LOCK          => new Lock(uid, name, settings),
            DriverTypes.READER        => new Reader(uid, name, settings),
            DriverTypes.TERN_LOCK     => new TernLock(uid, name, settings),
            DriverTypes.TERN_READER   => new TernReader(uid, name, settings),
            DriverTypes.FENCE         => new Fence(uid, name, settings),
            DriverTypes.RADAR         => new Radar(uid, name, settings),
            DriverTypes.LOOP          => new Loop(uid, name, settings),
            DriverTypes.ZONE_GROUP    => new ZoneGroup(uid, name, settings),
            DriverTypes.ZONE          => new Zone(uid, name, settings),
            DriverTypes.ZONE_DETECTOR => new ZoneDetector(uid, name, settings),
            DriverTypes.INPUT         => new Input(uid, name, settings),
            DriverTypes.OUTPUT        => new Output(uid, name, settings),
            DriverTypes.VERIFIER      => new Verifier(uid, name, settings),
            _ => throw new InvalidOperationException("Bad tree structure")
        };
}
