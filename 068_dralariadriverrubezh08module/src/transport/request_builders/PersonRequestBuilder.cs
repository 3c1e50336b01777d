/*
 * Builds requests on person records under CONFIGOBJECT. Every body starts with 4, then an
 * operation byte: 5 get, 6 list, 1 create, 2 change, 3 delete, 4 delete all. The operation byte is
 * followed by a two-byte number or index, or by caller-encoded property bytes.
 */
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.transport.request_builders;

internal class PersonRequestBuilder : RequestBuilder
{
    public PersonRequestBuilder(ushort serialNumber)
        : base(serialNumber)
    {
    }

    /// <summary>
    /// The command is fixed by this override, so calling SetCommand on this builder does not change
    /// the command its packets carry.
    /// </summary>
    protected override Protocol.BaseCommands Command => Protocol.BaseCommands.CONFIGOBJECT;

    public RubezhRequestPacket BuildGetRequest(ushort number)
    {
        return Append([4])
            .Append([5])
            .Append(number)
            .Build();
    }

    public RubezhRequestPacket BuildListRequest(ushort index)
    {
        return Append([4])
            .Append([6])
            .Append(index)
            .Build();
    }

    public RubezhRequestPacket BuildCreateRequest(IReadOnlyCollection<byte> propertiesData)
    {
        // The property bytes are appended as they are; building their layout is up to the caller.
        return Append([4])
            .Append([1])
            .Append(propertiesData)
            .Build();
    }

    public RubezhRequestPacket BuildChangeRequest(IReadOnlyCollection<byte> propertiesData)
    {
        return Append([4])
            .Append([2])
            .Append(propertiesData)
            .Build();
    }

    public RubezhRequestPacket BuildDeleteRequest(ushort number)
    {
        return Append([4])
            .Append([3])
            .Append(number)
            .Build();
    }

    public RubezhRequestPacket BuildDeleteAllRequest()
    {
        return Append([4])
            .Append([4])
            .Build();
    }
}
