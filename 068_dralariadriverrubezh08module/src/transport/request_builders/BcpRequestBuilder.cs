/*
 * Builds requests for the BCP device itself: clock reads and writes, version and identifier
 * queries, event reads, and get/set of numbered configuration objects. Each public method picks
 * the command with SetCommand, then appends a sub-code and payload, and calls Build, which turns
 * the buffer into a packet and empties it. Because the command is stored on the builder, it stays
 * in effect until the next SetCommand. Configuration objects all go under CONFIGOBJECT with a
 * leading 100, then 2 for a read or 1 for a write, then the object number. Writes add the raw
 * bytes from the data model's GetRaw.
 */
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.transport.request_builders;

internal class BcpRequestBuilder : RequestBuilder
{
    public BcpRequestBuilder(ushort serialNumber)
        : base(serialNumber)
    {
    }

    public RubezhRequestPacket BuildGetTimeRequest()
    {
        // Sub-code 1 follows CLOCK with no other payload. The set and sync variants below use 2
        // and 3 and add the date as a four-byte seconds count from Append(DateTime).
        return SetCommand(Protocol.BaseCommands.CLOCK).Append([1]).Build();
    }

    public RubezhRequestPacket BuildSetTimeRequest(DateTime date)
    {
        return SetCommand(Protocol.BaseCommands.CLOCK).Append([2]).Append(date).Build();
    }

    public RubezhRequestPacket BuildSyncTimeRequest(DateTime date)
    {
        return SetCommand(Protocol.BaseCommands.CLOCK).Append([3]).Append(date).Build();
    }

    public RubezhRequestPacket BuildGetVersionRequest()
    {
        return SetCommand(Protocol.BaseCommands.GETVERSION).Build();
    }

    public RubezhRequestPacket BuildGetIdentifierRequest()
    {
        return SetCommand(Protocol.BaseCommands.GETUSERIDENTIFIER).Build();
    }

    public RubezhRequestPacket BuildGetBufferedIdentifiersRequest()
    {
        return SetCommand(Protocol.BaseCommands.GETUSERIDCODEBUFFER).Build();
    }

    public RubezhRequestPacket BuildGetEventsRequest(ushort offset)
    {
        // The offset is written as two bytes in the host's byte order by the ushort Append
        // overload.
        return SetCommand(Protocol.BaseCommands.GETEXTPROTOCOLRECORD).Append(offset).Build();
    }

    /// <summary>
    /// The Get and Set methods for one kind of data share the same object number: 1 access, 2
    /// printer, 3 PC, 7 RNet, 4 train type, 5 and 6 train data, 11 train analog, 8 user, 9 common,
    /// 10 forcing PIN, 13 Ethernet, 14 extra, 15 network.
    /// </summary>
    public RubezhRequestPacket BuildGetAccessDataRequest()
    {
        return BuildGetDataRequest(1);
    }

    public RubezhRequestPacket BuildSetAccessDataRequest(RubezhBcpAccessData data)
    {
        return BuildSetDataRequest(1, data.GetRaw());
    }

    public RubezhRequestPacket BuildGetPrinterDataRequest()
    {
        return BuildGetDataRequest(2);
    }

    public RubezhRequestPacket BuildSetPrinterDataRequest(RubezhBcpPrinterData data)
    {
        return BuildSetDataRequest(2, data.GetRaw());
    }

    public RubezhRequestPacket BuildGetPcDataRequest()
    {
        return BuildGetDataRequest(3);
    }

    public RubezhRequestPacket BuildSetPcDataRequest(RubezhBcpPcData data)
    {
        return BuildSetDataRequest(3, data.GetRaw());
    }

    public RubezhRequestPacket BuildGetRNetDataRequest()
    {
        return BuildGetDataRequest(7);
    }

    public RubezhRequestPacket BuildSetRNetDataRequest(RubezhBcpRNetData data)
    {
        return BuildSetDataRequest(7, data.GetRaw());
    }

    public RubezhRequestPacket BuildGetTrainTypeDataRequest()
    {
        return BuildGetDataRequest(4);
    }

    public RubezhRequestPacket BuildSetTrainTypeDataRequest()
    {
        // The train set requests pass an empty payload, so the body ends after 100, 1 and the
        // object number.
        return BuildSetDataRequest(4, []);
    }

    public RubezhRequestPacket BuildGetTrainData1Request()
    {
        return BuildGetDataRequest(5);
    }

    public RubezhRequestPacket BuildSetTrainData1Request()
    {
        return BuildSetDataRequest(5, []);
    }

    public RubezhRequestPacket BuildGetTrainData2Request()
    {
        return BuildGetDataRequest(6);
    }

    public RubezhRequestPacket BuildSetTrainData2Request()
    {
        return BuildSetDataRequest(6, []);
    }

    public RubezhRequestPacket BuildGetTrainAnalogDataRequest()
    {
        return BuildGetDataRequest(11);
    }

    public RubezhRequestPacket BuildSetTrainAnalogDataRequest()
    {
        return BuildSetDataRequest(11, []);
    }

    public RubezhRequestPacket BuildGetUserDataRequest()
    {
        return BuildGetDataRequest(8);
    }

    public RubezhRequestPacket BuildSetUserDataRequest(RubezhBcpUserIdRecordData data)
    {
        return BuildSetDataRequest(8, data.GetRaw());
    }

    public RubezhRequestPacket BuildGetCommonDataRequest()
    {
        return BuildGetDataRequest(9);
    }

    public RubezhRequestPacket BuildSetCommonDataRequest(RubezhBcpCommonData data)
    {
        return BuildSetDataRequest(9, data.GetRaw());
    }

    public RubezhRequestPacket BuildGetForcingPinCodeDataRequest()
    {
        return BuildGetDataRequest(10);
    }

    public RubezhRequestPacket BuildSetForcingPinCodeDataRequest(RubezhBcpForcingPinCodeData data)
    {
        return BuildSetDataRequest(10, data.GetRaw());
    }

    public RubezhRequestPacket BuildGetEthernetDataRequest()
    {
        return BuildGetDataRequest(13);
    }

    public RubezhRequestPacket BuildSetEthernetDataRequest(RubezhBcpEthernetData data)
    {
        return BuildSetDataRequest(13, data.GetRaw());
    }

    public RubezhRequestPacket BuildGetExtraDataRequest()
    {
        return BuildGetDataRequest(14);
    }

    public RubezhRequestPacket BuildSetExtraDataRequest(RubezhBcpExtraData data)
    {
        return BuildSetDataRequest(14, data.GetRaw());
    }

    public RubezhRequestPacket BuildGetNetworkDataRequest()
    {
        return BuildGetDataRequest(15);
    }

    public RubezhRequestPacket BuildSetNetworkDataRequest(RubezhBcpNetworkData data)
    {
        return BuildSetDataRequest(15, data.GetRaw());
    }

    /// <summary>
    /// This read form addresses an object together with an SU. After 100 and 2 it puts the SU type
    /// byte and the two-byte SU serial, then the object number. For example, type 3, serial 0x0102
    /// and object 4 give 100, 2, 3, 2, 1, 4 on a little-endian host.
    /// </summary>
    protected RubezhRequestPacket BuildGetDataRequest(byte bcpObj, byte suType, ushort suSerial)
    {
        return SetCommand(Protocol.BaseCommands.CONFIGOBJECT)
            .Append([100])
            .Append([2])
            .Append([suType])
            .Append(suSerial)
            .Append([bcpObj])
            .Build();
    }

    /// <summary>
    /// Read form for the BCP's own objects: the body is just 100, 2 and the object number, so
    /// BuildGetRNetDataRequest yields 100, 2, 7.
    /// </summary>
    protected RubezhRequestPacket BuildGetDataRequest(byte bcpObj)
    {
        return SetCommand(Protocol.BaseCommands.CONFIGOBJECT)
            .Append([100])
            .Append([2])
            .Append([bcpObj])
            .Build();
    }

    /// <summary>
    /// Write form: 100, 1, the object number, then the data bytes as given. An empty collection
    /// adds nothing after the object number.
    /// </summary>
    protected RubezhRequestPacket BuildSetDataRequest(byte bcpObj, IReadOnlyCollection<byte> data)
    {
        return SetCommand(Protocol.BaseCommands.CONFIGOBJECT)
            .Append([100])
            .Append([1])
            .Append([bcpObj])
            .Append(data)
            .Build();
    }
}
