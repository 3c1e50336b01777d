/*
 * Builds driver units from the internal type string stored with each node. Every type string
 * carries the DRALARIA_SOLDEREL_ prefix and maps to exactly one unit class. The uid, type, name
 * and settings are passed straight to that class.
 */
using System;
using dralaria.driver.solderel.module.consts;
using dralaria.driver.solderel.module.units;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.solderel.module.services;

public class SoldeRelFactory : UnitFactory<SoldeRelFactory>
{
    public override string Brand => "SoldeRel";
    public override string Model => "Access360";
    public override string Version => "1.0.0";
    public override string ServiceOwner => "DRALARIA_SOLDEREL";

    public SoldeRelFactory(ILogger<SoldeRelFactory> logger, IStringLocalizer<SoldeRelFactory> stringLocalizer) : base(logger, stringLocalizer)
    {
    }

    /// <summary>
    /// Matching is exact and case-sensitive, so "DRALARIA_SOLDEREL_DOOR" yields a DoorUnit. Any
    /// other string, including one from a different driver, throws InvalidOperationException after
    /// the debug log line is written.
    /// </summary>
    public override IUnit CreateUnit(string uid, string internalType, string name, ISettings? settings)
    {
        Logger.LogDebug(Driver.LogId, "Create {0} with type {1}", uid, internalType);

        return internalType switch
        {
            "DRALARIA_SOLDEREL_BRANCH" => new BranchUnit(uid, internalType, name, settings),
            "DRALARIA_SOLDEREL_CONTROLLER" => new ControllerUnit(uid, internalType, name, settings),
            "DRALARIA_SOLDEREL_DOOR" => new DoorUnit(uid, internalType, name, settings),
            "DRALARIA_SOLDEREL_READER" => new ReaderUnit(uid, internalType, name, settings),
            "DRALARIA_SOLDEREL_INPUT" => new InputUnit(uid, internalType, name, settings),
            "DRALARIA_SOLDEREL_OUTPUT" => new OutputUnit(uid, internalType, name, settings),
            _ => throw new InvalidOperationException("Bad tree structure")
        };
    }
}
