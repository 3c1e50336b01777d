/*
 * Builds tree nodes for the Midedex 7000m adapter from source type names. GetUnit maps each type
 * string to its node class: the server node is made from the message's SourceId with null as its
 * second argument, while every other node takes the whole message, and an unknown type throws
 * InvalidOperationException.
 */
using System;
using dralaria.driver.adapter.abstractions;
using dralaria.primitives;
using AutoMapper;
using MediatR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.midedex.module.service;

public class MidedexFactory : Factory<MidedexFactory>
{
    public override string AsmName => "dralaria.driver.midedex";
    public override string Brand => "Midedex";
    public override string Model => "7000m";
    public override string ServiceOwner => "MIDEDEX7000_SRV";

    /// <summary>
    /// Logger, mapper and localizer go straight to the base Factory; nothing is stored here.
    /// </summary>
    public MidedexFactory(ILogger<MidedexFactory> logger, IMapper mapper, IStringLocalizer<MidedexFactory> stringLocalizer) : base(logger, mapper, stringLocalizer)
    {
    }

    /// <summary>
    /// The keys repeat the Objects constants as literals, so renaming a constant does not change
    /// this switch; matching is exact and case-sensitive.
    /// </summary>
    protected override SharpUtils.TreeBase GetUnit(string sourceType, DRAREREX.Misc.Msg msg)
    {
        // MIDEDEX7000_LOOP_MODULES is defined in Objects but has no case here, so a message of that
        // type throws.
        return sourceType switch
        {
            "MIDEDEX7000_SRV" => new RunModule.MideDex7000Server(msg.SourceId, null),
            "MIDEDEX7000_PANEL" => new RunModule.MideDex7000Panel(msg),
            "MIDEDEX7000_PSU" => new RunModule.MideDex7000Psu(msg),
            "MIDEDEX7000_PRINTER" => new RunModule.MideDex7000Printer(msg),
            "MIDEDEX7000_CAN" => new RunModule.MideDex7000Can(msg),
            "MIDEDEX7000_MODULES" => new RunModule.MideDex7000Modules(msg),
            "MIDEDEX7000_LOOP" => new RunModule.MideDex7000Loop(msg),
            "MIDEDEX7000_LOOP_DEVICES" => new RunModule.MideDex7000LoopDevices(msg),
            "MIDEDEX7000_BUI_MODULES" => new RunModule.MideDex7000BuiModules(msg),
            "MIDEDEX7000_BIO_DEVICES" => new RunModule.MideDex7000BioDevices(msg),
            "MIDEDEX7000_DZONES" => new RunModule.MideDex7000Dzones(msg),
            "MIDEDEX7000_AZONES" => new RunModule.MideDex7000Azones(msg),
            "MIDEDEX7000_PZONES" => new RunModule.MideDex7000Pzones(msg),
            "MIDEDEX7000_LEDBOARD" => new RunModule.MideDex7000Ledboard(msg),
            _ => throw new InvalidOperationException("Bad tree structure")
        };
    }
}
