/*
 * Builds request packets that configure access-level objects on the device. Each method appends
 * the access-level object type byte, then a sub-command byte, then its argument if it has one, and
 * ends with the base Build. The packet command comes from the CONFIGOBJECT override, so the
 * methods differ only in sub-command and payload.
 */
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.transport.request_builders;

internal class AccessLevelRequestBuilder : RequestBuilder
{
    public AccessLevelRequestBuilder(ushort serialNumber) : base(serialNumber)
    {
    }

    /// <summary>
    /// The base builder uses this for every packet made here; the appended bytes that follow pick
    /// the actual operation.
    /// </summary>
    protected override Protocol.BaseCommands Command => Protocol.BaseCommands.CONFIGOBJECT;

    /// <summary>
    /// index is a ushort, unlike the single byte that BuildDeleteRequest takes.
    /// </summary>
    public RubezhRequestPacket BuildListRequest(ushort index)
        => Append((byte)Protocol.RubegObjectTypes.ACCESSLEVEL)
            .Append((byte)Protocol.LevelCfgCommands.REQUESTLIST)
            .Append(index)
            .Build();
    
    /// <summary>
    /// The First and Next variants differ only in their sub-command byte; propertiesData is
    /// appended unchanged after it.
    /// </summary>
    public RubezhRequestPacket BuildCreateFirstRequest(IReadOnlyCollection<byte> propertiesData)
        => Append((byte)Protocol.RubegObjectTypes.ACCESSLEVEL)
            .Append((byte)Protocol.LevelCfgCommands.CREATEFIRSTRIGHTS)
            .Append(propertiesData)
            .Build();
    
    public RubezhRequestPacket BuildCreateNextRequest(IReadOnlyCollection<byte> propertiesData)
        => Append((byte)Protocol.RubegObjectTypes.ACCESSLEVEL)
            .Append((byte)Protocol.LevelCfgCommands.CREATENEXTRIGHTS)
            .Append(propertiesData)
            .Build();
    
    public RubezhRequestPacket BuildChangeFirstRequest(IReadOnlyCollection<byte> propertiesData)
        => Append((byte)Protocol.RubegObjectTypes.ACCESSLEVEL)
            .Append((byte)Protocol.LevelCfgCommands.CHANGEFIRSTRIGHTS)
            .Append(propertiesData)
            .Build();

    public RubezhRequestPacket BuildChangeNextRequest(IReadOnlyCollection<byte> propertiesData)
        => Append((byte)Protocol.RubegObjectTypes.ACCESSLEVEL)
            .Append((byte)Protocol.LevelCfgCommands.CHANGENEXTRIGHTS)
            .Append(propertiesData)
            .Build();
    
    public RubezhRequestPacket BuildDeleteRequest(byte number)
        => Append((byte)Protocol.RubegObjectTypes.ACCESSLEVEL)
            .Append((byte)Protocol.LevelCfgCommands.DELETE)
            .Append(number)
            .Build();

    /// <summary>
    /// Nothing follows the sub-command byte, so the packet targets no single level.
    /// </summary>
    public RubezhRequestPacket BuildDeleteAllRequest()
        => Append((byte)Protocol.RubegObjectTypes.ACCESSLEVEL)
            .Append((byte)Protocol.LevelCfgCommands.DELETEALL)
            .Build();
}
