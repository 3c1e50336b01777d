/*
 * Represents a network gateway object. When built from network info it receives an empty name, so
 * its default name joins the localized label and the gateway URL.
 */
using dralaria.driver.beltano.grpc.common;
using dralaria.driver.beltano.module.extensions;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.beltano.models;

public record BeltanoObjectNet : BeltanoObjectBase
{
    public string GatewayUrl { get; private set; }

    public override string InternalType => "AX_BELTANO_NET";

    public BeltanoObjectNet(LNetInfo netInfo)
        : base(netInfo.Id, new NullableString())
    {
        GatewayUrl = netInfo.GatewayUrl.Val;
    }

    public BeltanoObjectNet(IUnit unit)
        : base(unit)
    {
        GatewayUrl = unit.Settings.Get<string>("param_gateway_url");
    }

    protected override string getDefaultName(IStringLocalizer localizer)
    {
        // The URL follows the label after a space, so each net's default name carries its own
        // address.
        return $"{localizer["object_net"]} {GatewayUrl}";
    }
}
