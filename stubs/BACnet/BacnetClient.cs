// Stand-in for the BACnet library's client (see BACnet.csproj): the NPDU and the APDU of Who-Is, I-Am and ReadProperty
// (request, complex acknowledgement, error), with a reject for the confirmed services it does not serve.
namespace System.IO.BACnet;

public class BacnetClient : IDisposable
{
    private readonly object _lock = new();
    private readonly Dictionary<byte, TaskCompletionSource<(bool ok, IList<BacnetValue> values)>> _pending = [];
    private byte _invokeId;

    public delegate void WhoIsHandler(BacnetClient sender, BacnetAddress adr, int lowLimit, int highLimit);
    public delegate void IamHandler(BacnetClient sender, BacnetAddress adr, uint deviceId, uint maxAPDU, BacnetSegmentations segmentation, ushort vendorId);
    public delegate void ReadPropertyRequestHandler(BacnetClient sender, BacnetAddress adr, byte invokeId, BacnetObjectId objectId,
        BacnetPropertyReference property, BacnetMaxSegments maxSegments);

    public event WhoIsHandler OnWhoIs;
    public event IamHandler OnIam;
    public event ReadPropertyRequestHandler OnReadPropertyRequest;

    public IBacnetTransport Transport { get; }
    public int Timeout { get; set; }
    public int Retries { get; set; }

    public BacnetClient(IBacnetTransport transport, int timeout = 1000, int retries = 3)
    {
        Transport = transport;
        Timeout = timeout;
        Retries = retries;
    }

    public void Start()
    {
        Transport.MessageRecieved += onRecieve;
        Transport.Start();
    }

    public void WhoIs(int lowLimit = -1, int highLimit = -1, BacnetAddress receiver = null)
    {
        var apdu = new List<byte> { 0x10, (byte)BacnetUnconfirmedServices.SERVICE_UNCONFIRMED_WHO_IS };
        // The range is sent only whole: both limits or neither.
        if (lowLimit >= 0 && highLimit >= 0)
        {
            Asn1.EncodeContextUnsigned(apdu, 0, (ulong)lowLimit);
            Asn1.EncodeContextUnsigned(apdu, 1, (ulong)highLimit);
        }
        send(apdu, receiver, false);
    }

    public void Iam(uint deviceId, BacnetSegmentations segmentation = BacnetSegmentations.SEGMENTATION_BOTH, BacnetAddress receiver = null)
    {
        var apdu = new List<byte> { 0x10, (byte)BacnetUnconfirmedServices.SERVICE_UNCONFIRMED_I_AM };
        Asn1.EncodeApplication(apdu, new BacnetValue(new BacnetObjectId(BacnetObjectTypes.OBJECT_DEVICE, deviceId)));
        Asn1.EncodeApplication(apdu, new BacnetValue((uint)1472));
        Asn1.EncodeApplication(apdu, new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED, (uint)segmentation));
        Asn1.EncodeApplication(apdu, new BacnetValue((uint)260));
        send(apdu, receiver, false);
    }

    /// <summary>
    /// Reads one property, waiting Timeout ms for the answer and sending again up to Retries times; false when the
    /// device answers with an error, a reject or an abort, or not at all.
    /// </summary>
    public bool ReadPropertyRequest(BacnetAddress adr, BacnetObjectId objectId, BacnetPropertyIds propertyId, out IList<BacnetValue> valueList,
        byte invokeId = 0, uint arrayIndex = uint.MaxValue)
    {
        valueList = null;
        TaskCompletionSource<(bool ok, IList<BacnetValue> values)> answer = new(TaskCreationOptions.RunContinuationsAsynchronously);
        lock (_lock)
        {
            if (invokeId == 0)
                invokeId = ++_invokeId == 0 ? ++_invokeId : _invokeId;
            _pending[invokeId] = answer;
        }
        try
        {
            // Confirmed request, unsegmented, up to 1476 bytes accepted.
            var apdu = new List<byte> { 0x00, 0x05, invokeId, (byte)BacnetConfirmedServices.SERVICE_CONFIRMED_READ_PROPERTY };
            Asn1.EncodeContextObjectId(apdu, 0, objectId);
            Asn1.EncodeContextUnsigned(apdu, 1, (uint)propertyId);
            if (arrayIndex != uint.MaxValue)
                Asn1.EncodeContextUnsigned(apdu, 2, arrayIndex);
            for (var attempt = 0; attempt < Math.Max(1, Retries); attempt++)
            {
                send(apdu, adr, true);
                if (answer.Task.Wait(Timeout))
                {
                    valueList = answer.Task.Result.values;
                    return answer.Task.Result.ok;
                }
            }
            return false;
        }
        finally
        {
            lock (_lock)
                _pending.Remove(invokeId);
        }
    }

    public void ReadPropertyResponse(BacnetAddress adr, byte invokeId, Segmentation segmentation, BacnetObjectId objectId,
        BacnetPropertyReference property, IEnumerable<BacnetValue> value)
    {
        var apdu = new List<byte> { 0x30, invokeId, (byte)BacnetConfirmedServices.SERVICE_CONFIRMED_READ_PROPERTY };
        Asn1.EncodeContextObjectId(apdu, 0, objectId);
        Asn1.EncodeContextUnsigned(apdu, 1, property.propertyIdentifier);
        if (property.propertyArrayIndex != uint.MaxValue)
            Asn1.EncodeContextUnsigned(apdu, 2, property.propertyArrayIndex);
        Asn1.EncodeOpening(apdu, 3);
        foreach (var item in value)
            Asn1.EncodeApplication(apdu, item);
        Asn1.EncodeClosing(apdu, 3);
        send(apdu, adr, false);
    }

    public void ErrorResponse(BacnetAddress adr, BacnetConfirmedServices service, byte invokeId, BacnetErrorClasses errorClass, BacnetErrorCodes errorCode)
    {
        var apdu = new List<byte> { 0x50, invokeId, (byte)service };
        Asn1.EncodeApplication(apdu, new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED, (uint)errorClass));
        Asn1.EncodeApplication(apdu, new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED, (uint)errorCode));
        send(apdu, adr, false);
    }

    private void send(List<byte> apdu, BacnetAddress receiver, bool expectingReply)
    {
        // NPDU: version 1, no routing information.
        byte[] npdu = [0x01, (byte)(expectingReply ? 0x04 : 0x00), .. apdu];
        Transport.Send(npdu, receiver);
    }

    private void onRecieve(IBacnetTransport sender, byte[] buffer, int offset, int msgLength, BacnetAddress remote)
    {
        try
        {
            var end = offset + msgLength;
            if (msgLength < 2 || buffer[offset] != 0x01)
                return;
            var control = buffer[offset + 1];
            offset += 2;
            // Network-layer messages carry no APDU.
            if ((control & 0x80) != 0)
                return;
            if ((control & 0x20) != 0)
                offset += 3 + buffer[offset + 2];
            if ((control & 0x08) != 0)
                offset += 3 + buffer[offset + 2];
            if ((control & 0x20) != 0)
                offset++;
            var apdu = buffer[offset..end];
            handleApdu(apdu, remote);
        }
        catch (Exception ex) when (ex is InvalidDataException or IndexOutOfRangeException or ArgumentOutOfRangeException)
        {
            // A malformed message is dropped, as a device drops what it cannot parse.
        }
    }

    private void handleApdu(byte[] apdu, BacnetAddress remote)
    {
        switch (apdu[0] >> 4)
        {
            case 0:
                handleConfirmed(apdu, remote);
                break;
            case 1 when apdu[1] == (byte)BacnetUnconfirmedServices.SERVICE_UNCONFIRMED_WHO_IS:
                int low = -1, high = -1;
                var at = 2;
                while (at < apdu.Length)
                {
                    at += Asn1.DecodeTag(apdu, at, out var tag, out _, out var length, out _, out _);
                    var limit = (int)Asn1.DecodeUnsigned(apdu, at, length);
                    at += (int)length;
                    if (tag == 0) low = limit; else high = limit;
                }
                OnWhoIs?.Invoke(this, remote, low, high);
                break;
            case 1 when apdu[1] == (byte)BacnetUnconfirmedServices.SERVICE_UNCONFIRMED_I_AM:
                var i = 2;
                i += Asn1.DecodeApplication(apdu, i, out var device);
                i += Asn1.DecodeApplication(apdu, i, out var maxApdu);
                i += Asn1.DecodeApplication(apdu, i, out var segmentation);
                Asn1.DecodeApplication(apdu, i, out var vendor);
                OnIam?.Invoke(this, remote, ((BacnetObjectId)device.Value).instance, (uint)maxApdu.Value,
                    (BacnetSegmentations)(uint)segmentation.Value, (ushort)(uint)vendor.Value);
                break;
            case 3:
                complete(apdu[1], true, decodeReadPropertyAck(apdu));
                break;
            // Error, reject and abort all end the request unanswered.
            case 5 or 6 or 7:
                complete(apdu[1], false, []);
                break;
        }
    }

    private void handleConfirmed(byte[] apdu, BacnetAddress remote)
    {
        // Segmented requests are not taken.
        if ((apdu[0] & 0x08) != 0)
            return;
        var invokeId = apdu[2];
        if (apdu[3] != (byte)BacnetConfirmedServices.SERVICE_CONFIRMED_READ_PROPERTY)
        {
            // Reject: unrecognized service.
            send([0x60, invokeId, 9], remote, false);
            return;
        }
        var at = 4;
        at += Asn1.DecodeTag(apdu, at, out var tag, out var context, out var length, out _, out _);
        if (tag != 0 || !context)
        {
            // Reject: missing required parameter.
            send([0x60, invokeId, 5], remote, false);
            return;
        }
        var objectId = Asn1.DecodeObjectId(apdu, at, length);
        at += (int)length;
        at += Asn1.DecodeTag(apdu, at, out tag, out context, out length, out _, out _);
        if (tag != 1 || !context)
        {
            send([0x60, invokeId, 5], remote, false);
            return;
        }
        var property = new BacnetPropertyReference((uint)Asn1.DecodeUnsigned(apdu, at, length), uint.MaxValue);
        at += (int)length;
        if (at < apdu.Length)
        {
            at += Asn1.DecodeTag(apdu, at, out _, out _, out length, out _, out _);
            property.propertyArrayIndex = (uint)Asn1.DecodeUnsigned(apdu, at, length);
        }
        OnReadPropertyRequest?.Invoke(this, remote, invokeId, objectId, property, (BacnetMaxSegments)(apdu[1] >> 4));
    }

    private static List<BacnetValue> decodeReadPropertyAck(byte[] apdu)
    {
        var at = 3;
        var values = new List<BacnetValue>();
        while (at < apdu.Length)
        {
            var taken = Asn1.DecodeTag(apdu, at, out var tag, out _, out var length, out var opening, out _);
            at += taken;
            if (!opening)
            {
                at += (int)length;
                continue;
            }
            // The values stand between the opening and closing tags 3.
            while (!(Asn1.DecodeTag(apdu, at, out tag, out _, out _, out _, out var closing) > 0 && closing))
            {
                at += Asn1.DecodeApplication(apdu, at, out var value);
                values.Add(value);
            }
            break;
        }
        return values;
    }

    private void complete(byte invokeId, bool ok, IList<BacnetValue> values)
    {
        lock (_lock)
            if (_pending.TryGetValue(invokeId, out var answer))
                answer.TrySetResult((ok, values));
    }

    public void Dispose() => Transport.Dispose();
}
