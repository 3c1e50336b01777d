/*
 * Builds SU requests under the base Command (CONFIGOBJECT unless changed). The body starts with 3,
 * followed by one of: 6 list with a two-byte index, 1 create or 2 change with caller-encoded
 * bytes, or 3 delete with the hardware id's raw bytes.
 */
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.transport.request_builders;

internal class SuRequestBuilder : RequestBuilder
{
    public SuRequestBuilder(ushort serialNumber)
        : base(serialNumber)
    {
    }

    public RubezhRequestPacket BuildListRequest(ushort index)
    {
        return Append([3])
            .Append([6])
            .Append(index)
            .Build();
    }

    public RubezhRequestPacket BuildCreateRequest(IReadOnlyCollection<byte> data)
    {
        return Append([3])
            .Append([1])
            .Append(data)
            .Build();
    }

    public RubezhRequestPacket BuildChangeRequest(IReadOnlyCollection<byte> data)
    {
        return Append([3])
            .Append([2])
            .Append(data)
            .Build();
    }

    public RubezhRequestPacket BuildDeleteRequest(HardwareId hardwareId)
    {
        return Append([3])
            .Append([3])
            .Append(hardwareId)
            .Build();
    }
}
