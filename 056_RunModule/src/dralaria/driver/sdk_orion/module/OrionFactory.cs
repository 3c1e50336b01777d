/*
 * Builds the driver's tree nodes from incoming messages. GetUnit maps a source-type string to a
 * RunModule node class and passes the message and logger to it. The root is the exception: it is
 * built from the message's "objid" parameter and also receives the localizer. The overridden
 * properties identify the factory to its base class using the constants from Notices.Driver.
 */
using AutoMapper;
using dralaria.driver.adapter.abstractions;
using dralaria.driver.sdk_orion.sdk_orion_run;
using static dralaria.driver.sdk_orion.sdk_orion_run.Notices;
using DRAREREX.Misc;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using SharpUtils;

namespace dralaria.driver.sdk_orion.module;

public class OrionFactory : Factory<OrionFactory>
{
    public string ServiceType => "factory";
    public override string Brand => Driver.BRAND;
    public override string Model => Driver.MODEL;
    /// <summary>
    /// This value matches the source-type string that GetUnit maps to the root node.
    /// </summary>
    public override string ServiceOwner => "SDK_ORION";
    public override string AsmName => Driver.ASM;

    public OrionFactory(ILogger<OrionFactory> logger, IMapper mapper, IStringLocalizer<OrionFactory> stringLocalizer) :
        base(logger, mapper, stringLocalizer)
    {
    }

    /// <summary>
    /// Called with the node's type string and its message, and returns a new, unshared node for
    /// each call.
    /// </summary>
    protected override TreeBase GetUnit(string sourceType, Msg msg)
    {
        // The switch compares strings case-sensitively. For example, "SDK_ORION_RELAY" yields a
        // Relay, while "sdk_orion_relay" or any type not listed throws "Bad tree structure". For
        // "SDK_ORION", only the "objid" parameter is read from the message, and the second
        // constructor argument is null.
        return sourceType switch
        {
            "SDK_ORION" => new RunModule.OrionRoot(msg.GetParam("objid"), null, Localizer, Logger),
            "SDK_ORION_PORT" => new RunModule.Port(msg, Logger),
            "SDK_ORION_PULT" => new RunModule.Pult(msg, Logger),
            "SDK_ORION_PULT_READER" => new RunModule.PultReader(msg, Logger),
            "SDK_ORION_PART" => new RunModule.Partition(msg, Logger),
            "SDK_ORION_AL_RULE" => new RunModule.AccessLevelRule(msg, Logger),
            "SDK_ORION_ZONE" => new RunModule.AccessZone(msg, Logger),
            "SDK_ORION_GROUP" => new RunModule.Group(msg, Logger),
            "SDK_ORION_DEVICE" => new RunModule.Device(msg, Logger),
            "SDK_ORION_READER" => new RunModule.Reader(msg, Logger),
            "SDK_ORION_RELAY" => new RunModule.Relay(msg, Logger),
            "SDK_ORION_INPUT" => new RunModule.Input(msg, Logger),
            "SDK_ORION_ACS" => new RunModule.ACS(msg, Logger),
            "SDK_ORION_ACS_READER" => new RunModule.ACSReader(msg, Logger),
            "SDK_ORION_ACS_RELAY" => new RunModule.ACSRelay(msg, Logger),
            "SDK_ORION_ACS_INPUT" => new RunModule.ACSInput(msg, Logger),
            _ => throw new InvalidOperationException("Bad tree structure")
        };
    }
}
