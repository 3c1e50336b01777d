/*
 * Builds person state queries under GETOBJECTSTATE. Each body starts with 4 and a sub-code: 1 one
 * state, 2 changed state, 3 list of states, 4 changed-state list.
 */
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.transport.request_builders;

internal class PersonStateRequestBuilder : RequestBuilder
{
    public PersonStateRequestBuilder(ushort serialNumber)
        : base(serialNumber)
    {
    }

    protected override Protocol.BaseCommands Command => Protocol.BaseCommands.GETOBJECTSTATE;

    public RubezhRequestPacket BuildStateRequest(ushort id)
    {
        return Append([4])
            .Append([1])
            .Append(id)
            .Build();
    }

    public RubezhRequestPacket BuildChangedStateRequest(ushort id)
    {
        return Append([4])
            .Append([2])
            .Append(id)
            .Build();
    }

    public RubezhRequestPacket BuildStateListRequest(IReadOnlyCollection<ushort> ids)
    {
        // List form: a count byte, a zero byte, then each id as two bytes. The count keeps only
        // its low byte, so 300 ids would be announced as 44.
        return Append([4])
            .Append([3])
            .Append([(byte)ids.Count])
            .Append([0])
            .Append(ids)
            .Build();
    }

    public RubezhRequestPacket BuildChangedStateListRequest(ushort prevCount, IReadOnlyCollection<ushort> prevIds)
    {
        // The count byte comes from prevCount, not from prevIds, so the caller must keep the two
        // matched.
        return Append([4])
            .Append([4])
            .Append([(byte)prevCount])
            .Append([0])
            .Append(prevIds)
            .Build();
    }
}
