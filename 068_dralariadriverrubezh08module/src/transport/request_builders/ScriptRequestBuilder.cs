/*
 * Builds a script list request: body 6, 6 and the two-byte index, under the base Command,
 * CONFIGOBJECT unless changed.
 */
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.transport.request_builders;

internal class ScriptRequestBuilder : RequestBuilder
{
    public ScriptRequestBuilder(ushort serialNumber)
        : base(serialNumber)
    {
    }

    public RubezhRequestPacket BuildListRequest(ushort index)
    {
        return Append([6])
            .Append([6])
            .Append(index)
            .Build();
    }
}
