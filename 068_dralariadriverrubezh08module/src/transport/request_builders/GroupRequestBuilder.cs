/*
 * Builds a group list request: body 9, 6 and the two-byte index, sent under the base class's
 * Command, CONFIGOBJECT unless changed.
 */
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.transport.request_builders;

internal class GroupRequestBuilder : RequestBuilder
{
    public GroupRequestBuilder(ushort serialNumber)
        : base(serialNumber)
    {
    }

    public RubezhRequestPacket BuildListRequest(ushort index)
    {
        return Append([9])
            .Append([6])
            .Append(index)
            .Build();
    }
}
