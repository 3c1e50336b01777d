/*
 * Builds TCO requests under the base Command (CONFIGOBJECT unless changed). The body starts with
 * 2, followed by one of: 6 list with a two-byte index, 1 create or 2 change with caller-encoded
 * bytes, or 3 delete with the TCO id's raw bytes.
 */
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.transport.request_builders;

internal class TcoRequestBuilder : RequestBuilder
{
    public TcoRequestBuilder(ushort serialNumber)
        : base(serialNumber)
    {
    }

    public RubezhRequestPacket BuildListRequest(ushort index)
    {
        return Append([2])
            .Append([6])
            .Append(index)
            .Build();
    }

    public RubezhRequestPacket BuildCreateRequest(IReadOnlyCollection<byte> data)
    {
        return Append([2])
            .Append([1])
            .Append(data)
            .Build();
    }

    public RubezhRequestPacket BuildChangeRequest(IReadOnlyCollection<byte> data)
    {
        return Append([2])
            .Append([2])
            .Append(data)
            .Build();
    }

    public RubezhRequestPacket BuildDeleteRequest(TcoId tcoId)
    {
        return Append([2])
            .Append([3])
            .Append(tcoId)
            .Build();
    }
}
