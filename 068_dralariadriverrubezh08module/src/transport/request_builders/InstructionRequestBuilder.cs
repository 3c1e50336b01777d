/*
 * Builds instruction requests whose body starts with 13, under the base Command (CONFIGOBJECT
 * unless changed). Sub-code 1 creates with no payload, and 2 lists with a two-byte parent index
 * followed by a two-byte index.
 */
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.transport.request_builders;

internal class InstructionRequestBuilder : RequestBuilder
{
    public InstructionRequestBuilder(ushort serialNumber)
        : base(serialNumber)
    {
    }

    public RubezhRequestPacket BuildCreateRequest()
    {
        return Append([13])
            .Append([1])
            .Build();
    }

    public RubezhRequestPacket BuildListRequest(ushort parentIndex, ushort index)
    {
        return Append([13])
            .Append([2])
            .Append(parentIndex)
            .Append(index)
            .Build();
    }
}
