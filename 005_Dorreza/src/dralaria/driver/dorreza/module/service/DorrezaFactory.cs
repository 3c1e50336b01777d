using dralaria.driver.adapter.abstractions;
using AutoMapper;
using DRAREREX.Misc;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Dorreza.run.TreeObjects;
using SharpUtils;

namespace dralaria.driver.dorreza.module.service;

/// <summary>
/// Builds tree nodes from core messages; the type strings must match those used in
/// Root.CreateDevice.
/// </summary>
public class DorrezaFactory : Factory<DorrezaFactory>
{
    public DorrezaFactory(ILogger<DorrezaFactory> logger,
        IMapper mapper,
        IStringLocalizer<DorrezaFactory> stringLocalizer)
        : base(logger, mapper, stringLocalizer)
    {

    }
    public override string AsmName => "dralaria.driver.dorreza";

    public override string Brand => "Dorreza";

    public override string Model => "KRP-09";

    public override string ServiceOwner => "AX_DORREZA";

    protected override TreeBase GetUnit(string sourceType, Msg msg) =>
    sourceType switch
    {
        "AX_DORREZA" => new Root(msg.SourceId, null),
        "AX_DORREZA_DEVICE_KRP" => new Device(msg),
        _ => throw new InvalidOperationException("Bad tree structure"),
    };
}
