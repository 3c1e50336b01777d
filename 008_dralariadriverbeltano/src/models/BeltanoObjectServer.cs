/*
 * Represents a server object identified by its URL. When built from server info it receives an
 * empty name, and its default name joins the localized server label and the URL.
 */
using dralaria.driver.beltano.grpc.common;
using dralaria.driver.beltano.module.extensions;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.beltano.models;

public record BeltanoObjectServer : BeltanoObjectBase
{
    public string Url { get; private set; }

    public override string InternalType => "AX_BELTANO_SERVER";

    public BeltanoObjectServer(LServerInfo serverInfo)
        : base(serverInfo.Id, new NullableString())
    {
        Url = serverInfo.Url.Val;
    }

    public BeltanoObjectServer(IUnit unit)
        : base(unit)
    {
        // The URL is read back from the param_url setting, with no fallback value given.
        Url = unit.Settings.Get<string>("param_url");
    }

    protected override string getDefaultName(IStringLocalizer localizer)
    {
        return $"{localizer["object_server"]} {Url}";
    }

}
