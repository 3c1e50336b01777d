/*
 * Unit factory that turns creation messages into tree nodes and reports the same identity
 * constants as the driver.
 */
using dralaria.driver.adapter.abstractions;
using AutoMapper;
using DRAREREX.Misc;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Dorreza.run;
using Dorreza.run.TreeObjects;
using dralaria.driver.dorreza.module.consts;
using SharpUtils;

namespace dralaria.driver.dorreza.module.service;

public class DorrezaFactory : Factory<DorrezaFactory>
{
    public DorrezaFactory(ILogger<DorrezaFactory> logger,
        IMapper mapper,
        IStringLocalizer<DorrezaFactory> stringLocalizer)
        : base(logger, mapper, stringLocalizer)
    {

    }
    public override string AsmName => DriverConstants.ASMNAME;

    public override string Brand => DriverConstants.BRAND;

    public override string Model => DriverConstants.MODEL;

    public override string ServiceOwner => DriverConstants.SERVICEOWNER;

    /// <summary>
    /// OBJ_ROOT gives a Root built from the message's source id with no child creator, and
    /// OBJ_DEVICE gives a Device built from the message; any other source type throws
    /// InvalidOperationException.
    /// </summary>
    protected override TreeBase GetUnit(string sourceType, Msg msg) =>
    sourceType switch
    {
        Consts.OBJ_ROOT => new Root(msg.SourceId, null),
        Consts.OBJ_DEVICE => new Device(msg),
        _ => throw new InvalidOperationException("Bad tree structure"),
    };
}
