/*
 * Builds timezone requests under CONFIGOBJECT. Each body starts with 10 and an operation byte: 7
 * list, 1 and 2 create, 3 and 4 change, 5 delete one, 6 delete all.
 */
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.transport.request_builders;

internal class TimezoneRequestBuilder : RequestBuilder
{
    public TimezoneRequestBuilder(ushort serialNumber)
        : base(serialNumber)
    {
    }

    protected override Protocol.BaseCommands Command => Protocol.BaseCommands.CONFIGOBJECT;

    public RubezhRequestPacket BuildListRequest(ushort index)
    {
        // The list index is written as two bytes.
        return Append([10])
            .Append([7])
            .Append(index)
            .Build();
    }

    /// <summary>
    /// Create and change each come in a First form (1, 3) and a Next form (2, 4) that differ only
    /// in that byte. The property bytes follow unchanged.
    /// </summary>
    public RubezhRequestPacket BuildCreateFirstRequest(IReadOnlyCollection<byte> propertiesData)
    {
        return Append([10])
            .Append([1])
            .Append(propertiesData)
            .Build();
    }

    public RubezhRequestPacket BuildCreateNextRequest(IReadOnlyCollection<byte> propertiesData)
    {
        return Append([10])
            .Append([2])
            .Append(propertiesData)
            .Build();
    }

    public RubezhRequestPacket BuildChangeFirstRequest(IReadOnlyCollection<byte> propertiesData)
    {
        return Append([10])
            .Append([3])
            .Append(propertiesData)
            .Build();
    }

    public RubezhRequestPacket BuildChangeNextRequest(IReadOnlyCollection<byte> propertiesData)
    {
        return Append([10])
            .Append([4])
            .Append(propertiesData)
            .Build();
    }

    public RubezhRequestPacket BuildDeleteRequest(byte number)
    {
        // Unlike the indexes here, the timezone number to delete is a single byte.
        return Append([10])
            .Append([5])
            .Append([number])
            .Build();
    }

    public RubezhRequestPacket BuildDeleteAllRequest()
    {
        return Append([10])
            .Append([6])
            .Build();
    }
}
