/*
 * Builds a zone list request: body 1, 7 and the two-byte index, under the base Command,
 * CONFIGOBJECT unless changed.
 */
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.transport.request_builders;

internal class ZoneRequestBuilder : RequestBuilder
{
    public ZoneRequestBuilder(ushort serialNumber)
        : base(serialNumber)
    {
    }

    public RubezhRequestPacket BuildListRequest(ushort index)
    {
        return Append([1])
            .Append([7])
            .Append(index)
            .Build();
    }
}
