/*
 * Builds TCO state queries under GETOBJECTSTATE. Each body starts with 2 and a sub-code: 3 and 4
 * for one id, 7 and 9 for lists of TCO ids, 8 and 10 for lists of two-byte values.
 */
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.transport.request_builders;

internal class TcoStateRequestBuilder : RequestBuilder
{
    public TcoStateRequestBuilder(ushort serialNumber)
        : base(serialNumber)
    {
    }

    protected override Protocol.BaseCommands Command => Protocol.BaseCommands.GETOBJECTSTATE;

    public RubezhRequestPacket BuildStateRequest(TcoId id)
    {
        return Append([2])
            .Append([3])
            .Append(id)
            .Build();
    }

    public RubezhRequestPacket BuildChangedStateRequest(TcoId id)
    {
        // Appends id.ToRaw() directly, which gives the same bytes that the TcoId overload in
        // BuildStateRequest produces.
        return Append([2])
            .Append([4])
            .Append(id.ToRaw())
            .Build();
    }

    public RubezhRequestPacket BuildStateListRequest(IReadOnlyCollection<TcoId> ids)
    {
        // List layout: a count byte, a zero byte, then each id's raw bytes. A count above 255
        // keeps only its low byte.
        return Append([2])
            .Append([7])
            .Append([(byte)ids.Count])
            .Append([0])
            .Append(ids)
            .Build();
    }

    public RubezhRequestPacket BuildChangedStateListRequest(IReadOnlyCollection<ushort> ids)
    {
        // Same layout, but the entries are ushorts, written as two bytes each in the host's byte
        // order.
        return Append([2])
            .Append([8])
            .Append([(byte)ids.Count])
            .Append([0])
            .Append(ids)
            .Build();
    }

    public RubezhRequestPacket BuildAnalogStateListRequest(IReadOnlyCollection<TcoId> ids)
    {
        return Append([2])
            .Append([9])
            .Append([(byte)ids.Count])
            .Append([0])
            .Append(ids)
            .Build();
    }

    public RubezhRequestPacket BuildChangedAnalogStateListRequest(IReadOnlyCollection<ushort> ids)
    {
        return Append([2])
            .Append([10])
            .Append([(byte)ids.Count])
            .Append([0])
            .Append(ids)
            .Build();
    }
}
