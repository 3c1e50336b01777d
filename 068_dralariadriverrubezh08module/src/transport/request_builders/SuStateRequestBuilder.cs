/*
 * Builds SU state queries under GETOBJECTSTATE. The body is 3, then either 1 with one hardware
 * id's raw bytes for a single state, or 2 with a two-byte index for the changed-state list.
 */
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.transport.request_builders;

internal class SuStateRequestBuilder : RequestBuilder
{
    public SuStateRequestBuilder(ushort serialNumber)
        : base(serialNumber)
    {
    }

    protected override Protocol.BaseCommands Command => Protocol.BaseCommands.GETOBJECTSTATE;

    public RubezhRequestPacket BuildStateRequest(HardwareId id)
    {
        return Append([3])
            .Append([1])
            .Append(id)
            .Build();
    }

    public RubezhRequestPacket BuildChangedStateListRequest(ushort index)
    {
        return Append([3])
            .Append([2])
            .Append(index)
            .Build();
    }
}
