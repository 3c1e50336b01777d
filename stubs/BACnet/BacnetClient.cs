// Stand-in for the BACnet library's client (see BACnet.csproj): the NPDU and the APDU of Who-Is, I-Am, ReadProperty,
// ReadPropertyMultiple, WriteProperty and SubscribeCOV (request, simple or complex acknowledgement, error) and of COV
// notifications, with a reject for the confirmed services it does not serve.
namespace System.IO.BACnet;

public class BacnetClient : IDisposable
{
    private readonly object _lock = new();
    private readonly Dictionary<byte, TaskCompletionSource<(bool ok, byte[] apdu)>> _pending = [];
    private byte _invokeId;

    public delegate void WhoIsHandler(BacnetClient sender, BacnetAddress adr, int lowLimit, int highLimit);
    public delegate void IamHandler(BacnetClient sender, BacnetAddress adr, uint deviceId, uint maxAPDU, BacnetSegmentations segmentation, ushort vendorId);
    public delegate void ReadPropertyRequestHandler(BacnetClient sender, BacnetAddress adr, byte invokeId, BacnetObjectId objectId,
        BacnetPropertyReference property, BacnetMaxSegments maxSegments);

    public delegate void ReadPropertyMultipleRequestHandler(BacnetClient sender, BacnetAddress adr, byte invokeId,
        IList<BacnetReadAccessSpecification> properties, BacnetMaxSegments maxSegments);
    public delegate void WritePropertyRequestHandler(BacnetClient sender, BacnetAddress adr, byte invokeId, BacnetObjectId objectId,
        BacnetPropertyValue value, BacnetMaxSegments maxSegments);
    public delegate void SubscribeCOVRequestHandler(BacnetClient sender, BacnetAddress adr, byte invokeId, uint subscriberProcessIdentifier,
        BacnetObjectId monitoredObjectIdentifier, bool cancellationRequest, bool issueConfirmedNotifications, uint lifetime,
        BacnetMaxSegments maxSegments);
    public delegate void COVNotificationHandler(BacnetClient sender, BacnetAddress adr, byte invokeId, uint subscriberProcessIdentifier,
        BacnetObjectId initiatingDeviceIdentifier, BacnetObjectId monitoredObjectIdentifier, uint timeRemaining, bool needConfirm,
        ICollection<BacnetPropertyValue> values, BacnetMaxSegments maxSegments);
    public delegate void EventNotificationCallbackHandler(BacnetClient sender, BacnetAddress adr, byte invokeId,
        BacnetEventNotificationData eventData, bool needConfirm);

    public event WhoIsHandler OnWhoIs;
    public event IamHandler OnIam;
    public event ReadPropertyRequestHandler OnReadPropertyRequest;
    public event ReadPropertyMultipleRequestHandler OnReadPropertyMultipleRequest;
    public event WritePropertyRequestHandler OnWritePropertyRequest;
    public event SubscribeCOVRequestHandler OnSubscribeCOV;
    public event COVNotificationHandler OnCOVNotification;
    /// <summary>No stand-in sends event notifications, so this is never raised.</summary>
#pragma warning disable CS0067
    public event EventNotificationCallbackHandler OnEventNotify;
#pragma warning restore CS0067

    public IBacnetTransport Transport { get; }
    public int Timeout { get; set; }
    public int Retries { get; set; }
    /// <summary>Kept for the segmented transfers this stand-in never makes.</summary>
    public byte ProposedWindowSize { get; set; }
    public BacnetMaxSegments MaxSegments { get; set; }

    /// <summary>The largest count the header can carry that is not above the given one (more than 64: unlimited).</summary>
    public static BacnetMaxSegments GetSegmentsCount(byte maxSegments) => maxSegments switch
    {
        > 64 => BacnetMaxSegments.MAX_SEG65,
        >= 2 => (BacnetMaxSegments)Math.Log2(maxSegments),
        _ => BacnetMaxSegments.MAX_SEG0,
    };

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
        // In this stub, a null receiver is passed to the transport as it is, and Iam does the
        // same. The library first puts the transport's broadcast address in its place.
        send(apdu, receiver, false);
    }

    public void Iam(uint deviceId, BacnetSegmentations segmentation = BacnetSegmentations.SEGMENTATION_BOTH, BacnetAddress receiver = null)
        => Iam(deviceId, segmentation, 260, receiver);

    public void Iam(uint deviceId, BacnetSegmentations segmentation, int vendorId, BacnetAddress receiver = null)
    {
        var apdu = new List<byte> { 0x10, (byte)BacnetUnconfirmedServices.SERVICE_UNCONFIRMED_I_AM };
        Asn1.EncodeApplication(apdu, new BacnetValue(new BacnetObjectId(BacnetObjectTypes.OBJECT_DEVICE, deviceId)));
        Asn1.EncodeApplication(apdu, new BacnetValue((uint)1472));
        Asn1.EncodeApplication(apdu, new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED, (uint)segmentation));
        Asn1.EncodeApplication(apdu, new BacnetValue((uint)vendorId));
        send(apdu, receiver, false);
    }

    /// <summary>
    /// Reads one property, waiting Timeout ms for the answer and sending again up to Retries times; false when the
    /// device answers with an error, a reject or an abort, or not at all.
    /// </summary>
    public bool ReadPropertyRequest(BacnetAddress adr, BacnetObjectId objectId, BacnetPropertyIds propertyId, out IList<BacnetValue> valueList,
        byte invokeId = 0, uint arrayIndex = uint.MaxValue)
    {
        var request = new List<byte>();
        Asn1.EncodeContextObjectId(request, 0, objectId);
        Asn1.EncodeContextUnsigned(request, 1, (uint)propertyId);
        if (arrayIndex != uint.MaxValue)
            Asn1.EncodeContextUnsigned(request, 2, arrayIndex);
        var ok = confirmed(BacnetConfirmedServices.SERVICE_CONFIRMED_READ_PROPERTY, request, adr, invokeId, out var ack);
        valueList = ok ? decodeReadPropertyAck(ack) : null;
        return ok;
    }

    /// <summary>Reads the properties of one object (PROP_ALL: all it has); a property the device refused has null values.</summary>
    public bool ReadPropertyMultipleRequest(BacnetAddress adr, BacnetObjectId objectId, IList<BacnetPropertyReference> properties,
        ref IList<BacnetReadAccessResult> values, byte invokeId = 0)
    {
        var request = new List<byte>();
        Asn1.EncodeContextObjectId(request, 0, objectId);
        Asn1.EncodeOpening(request, 1);
        foreach (var property in properties)
            encodePropertyReference(request, property, 0);
        Asn1.EncodeClosing(request, 1);
        if (!confirmed(BacnetConfirmedServices.SERVICE_CONFIRMED_READ_PROP_MULTIPLE, request, adr, invokeId, out var ack))
            return false;
        values = decodeReadAccessResults(ack, 3);
        return true;
    }

    public bool WritePropertyRequest(BacnetAddress adr, BacnetObjectId objectId, BacnetPropertyIds propertyId, IEnumerable<BacnetValue> values,
        byte invokeId = 0)
    {
        var request = new List<byte>();
        Asn1.EncodeContextObjectId(request, 0, objectId);
        Asn1.EncodeContextUnsigned(request, 1, (uint)propertyId);
        Asn1.EncodeOpening(request, 3);
        foreach (var value in values)
            Asn1.EncodeApplication(request, value);
        Asn1.EncodeClosing(request, 3);
        return confirmed(BacnetConfirmedServices.SERVICE_CONFIRMED_WRITE_PROPERTY, request, adr, invokeId, out _);
    }

    /// <summary>Subscribes to the object's changes of value for lifetime seconds (0: without end), or cancels the subscription.</summary>
    public bool SubscribeCOVRequest(BacnetAddress adr, BacnetObjectId objectId, uint subscribeId, bool cancel, bool issueConfirmedNotifications,
        uint lifetime, byte invokeId = 0)
    {
        var request = new List<byte>();
        Asn1.EncodeContextUnsigned(request, 0, subscribeId);
        Asn1.EncodeContextObjectId(request, 1, objectId);
        if (!cancel)
        {
            Asn1.EncodeContextBoolean(request, 2, issueConfirmedNotifications);
            Asn1.EncodeContextUnsigned(request, 3, lifetime);
        }
        return confirmed(BacnetConfirmedServices.SERVICE_CONFIRMED_SUBSCRIBE_COV, request, adr, invokeId, out _);
    }

    /// <summary>Sends a change of value to a subscriber, unconfirmed.</summary>
    public void Notify(BacnetAddress adr, uint subscriberProcessIdentifier, uint initiatingDeviceIdentifier, BacnetObjectId monitoredObjectIdentifier,
        uint timeRemaining, IEnumerable<BacnetPropertyValue> values)
    {
        var apdu = new List<byte> { 0x10, (byte)BacnetUnconfirmedServices.SERVICE_UNCONFIRMED_COV_NOTIFICATION };
        Asn1.EncodeContextUnsigned(apdu, 0, subscriberProcessIdentifier);
        Asn1.EncodeContextObjectId(apdu, 1, new BacnetObjectId(BacnetObjectTypes.OBJECT_DEVICE, initiatingDeviceIdentifier));
        Asn1.EncodeContextObjectId(apdu, 2, monitoredObjectIdentifier);
        Asn1.EncodeContextUnsigned(apdu, 3, timeRemaining);
        Asn1.EncodeOpening(apdu, 4);
        foreach (var value in values)
            encodePropertyValue(apdu, value, 0);
        Asn1.EncodeClosing(apdu, 4);
        send(apdu, adr, false);
    }

    /// <summary>
    /// Sends a confirmed request, waiting Timeout ms for the answer and sending again up to Retries times; false when
    /// the device answers with an error, a reject or an abort, or not at all.
    /// </summary>
    private bool confirmed(BacnetConfirmedServices service, List<byte> request, BacnetAddress adr, byte invokeId, out byte[] ack)
    {
        ack = null;
        TaskCompletionSource<(bool ok, byte[] apdu)> answer = new(TaskCreationOptions.RunContinuationsAsynchronously);
        lock (_lock)
        {
            if (invokeId == 0)
                invokeId = ++_invokeId == 0 ? ++_invokeId : _invokeId;
            _pending[invokeId] = answer;
        }
        try
        {
            // Confirmed request, unsegmented, up to 1476 bytes accepted.
            List<byte> apdu = [0x00, 0x05, invokeId, (byte)service, .. request];
            for (var attempt = 0; attempt < Math.Max(1, Retries); attempt++)
            {
                send(apdu, adr, true);
                if (answer.Task.Wait(Timeout))
                {
                    ack = answer.Task.Result.apdu;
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

    /// <summary>Answers a ReadPropertyMultiple; a property with null values is answered with an unknown-property error.</summary>
    public void ReadPropertyMultipleResponse(BacnetAddress adr, byte invokeId, Segmentation segmentation, IList<BacnetReadAccessResult> values)
    {
        var apdu = new List<byte> { 0x30, invokeId, (byte)BacnetConfirmedServices.SERVICE_CONFIRMED_READ_PROP_MULTIPLE };
        foreach (var result in values)
        {
            Asn1.EncodeContextObjectId(apdu, 0, result.objectIdentifier);
            Asn1.EncodeOpening(apdu, 1);
            foreach (var value in result.values)
                encodePropertyValue(apdu, value, 2);
            Asn1.EncodeClosing(apdu, 1);
        }
        send(apdu, adr, false);
    }

    public void SimpleAckResponse(BacnetAddress adr, BacnetConfirmedServices service, byte invokeId) =>
        send([0x20, invokeId, (byte)service], adr, false);

    private static void encodePropertyReference(List<byte> apdu, BacnetPropertyReference property, byte firstTag)
    {
        Asn1.EncodeContextUnsigned(apdu, firstTag, property.propertyIdentifier);
        if (property.propertyArrayIndex != uint.MaxValue)
            Asn1.EncodeContextUnsigned(apdu, (byte)(firstTag + 1), property.propertyArrayIndex);
    }

    /// <summary>
    /// The property (tags firstTag and firstTag + 1), then its values between opening and closing tags firstTag + 2, or,
    /// in a ReadPropertyMultiple answer, an error between tags firstTag + 3.
    /// </summary>
    private static void encodePropertyValue(List<byte> apdu, BacnetPropertyValue value, byte firstTag)
    {
        encodePropertyReference(apdu, value.property, firstTag);
        var tag = (byte)(firstTag + (value.value is null ? 3 : 2));
        Asn1.EncodeOpening(apdu, tag);
        foreach (var item in value.value ?? [new(BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED, (uint)BacnetErrorClasses.ERROR_CLASS_PROPERTY),
                                            new(BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED, (uint)BacnetErrorCodes.ERROR_CODE_UNKNOWN_PROPERTY)])
            Asn1.EncodeApplication(apdu, item);
        Asn1.EncodeClosing(apdu, tag);
    }

    /// <summary>Reads properties with their values (see encodePropertyValue) until a closing tag or the end.</summary>
    private static List<BacnetPropertyValue> decodePropertyValues(byte[] apdu, ref int at, byte firstTag)
    {
        var values = new List<BacnetPropertyValue>();
        while (at < apdu.Length)
        {
            Asn1.DecodeTag(apdu, at, out var tag, out _, out var length, out _, out var closing);
            if (closing)
                break;
            var value = new BacnetPropertyValue { property = new BacnetPropertyReference(0, uint.MaxValue) };
            at += Asn1.DecodeTag(apdu, at, out _, out _, out length, out _, out _);
            value.property.propertyIdentifier = (uint)Asn1.DecodeUnsigned(apdu, at, length);
            at += (int)length;
            at += Asn1.DecodeTag(apdu, at, out tag, out _, out length, out var opening, out _);
            if (!opening)
            {
                value.property.propertyArrayIndex = (uint)Asn1.DecodeUnsigned(apdu, at, length);
                at += (int)length;
                at += Asn1.DecodeTag(apdu, at, out tag, out _, out _, out _, out _);
            }
            var items = new List<BacnetValue>();
            while (!(Asn1.DecodeTag(apdu, at, out _, out _, out _, out _, out closing) > 0 && closing))
            {
                at += Asn1.DecodeApplication(apdu, at, out var item);
                items.Add(item);
            }
            at++;
            value.value = tag == firstTag + 2 ? items : null;
            values.Add(value);
        }
        return values;
    }

    private static List<BacnetReadAccessResult> decodeReadAccessResults(byte[] apdu, int at)
    {
        var results = new List<BacnetReadAccessResult>();
        while (at < apdu.Length)
        {
            at += Asn1.DecodeTag(apdu, at, out _, out _, out var length, out _, out _);
            var objectId = Asn1.DecodeObjectId(apdu, at, length);
            at += (int)length + 1;
            results.Add(new BacnetReadAccessResult(objectId, decodePropertyValues(apdu, ref at, 2)));
            at++;
        }
        return results;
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
            // Requests and notifications are handled off the receiving loop, so that a handler may itself wait for an
            // answer; acknowledgements complete their request at once.
            if (apdu[0] >> 4 is 0 or 1)
                Task.Run(() => onRecieve(sender, apdu, remote));
            else
                handleApdu(apdu, remote);
        }
        catch (Exception ex) when (ex is InvalidDataException or IndexOutOfRangeException or ArgumentOutOfRangeException)
        {
            // A malformed message is dropped, as a device drops what it cannot parse.
        }
    }

    private void onRecieve(IBacnetTransport sender, byte[] apdu, BacnetAddress remote)
    {
        try
        {
            handleApdu(apdu, remote);
        }
        catch (Exception ex) when (ex is InvalidDataException or IndexOutOfRangeException or ArgumentOutOfRangeException)
        {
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
            case 1 when apdu[1] == (byte)BacnetUnconfirmedServices.SERVICE_UNCONFIRMED_COV_NOTIFICATION:
                notification(apdu, 2, 0, remote, false);
                break;
            case 2 or 3:
                complete(apdu[1], true, apdu);
                break;
            // Error, reject and abort all end the request unanswered.
            case 5 or 6 or 7:
                complete(apdu[1], false, apdu);
                break;
        }
    }

    private void notification(byte[] apdu, int at, byte invokeId, BacnetAddress remote, bool needConfirm)
    {
        uint next(ref int at)
        {
            at += Asn1.DecodeTag(apdu, at, out _, out _, out var length, out _, out _);
            var value = (uint)Asn1.DecodeUnsigned(apdu, at, length);
            at += (int)length;
            return value;
        }
        var process = next(ref at);
        var device = Asn1.DecodeObjectId(apdu, at + 1, 4);
        at += 5;
        var monitored = Asn1.DecodeObjectId(apdu, at + 1, 4);
        at += 5;
        var remaining = next(ref at);
        at++;
        OnCOVNotification?.Invoke(this, remote, invokeId, process, device, monitored, remaining, needConfirm,
            decodePropertyValues(apdu, ref at, 0), BacnetMaxSegments.MAX_SEG0);
    }

    private void handleConfirmed(byte[] apdu, BacnetAddress remote)
    {
        // Segmented requests are not taken.
        if ((apdu[0] & 0x08) != 0)
            return;
        var invokeId = apdu[2];
        var maxSegments = (BacnetMaxSegments)((apdu[1] >> 4) & 7);
        switch ((BacnetConfirmedServices)apdu[3])
        {
            case BacnetConfirmedServices.SERVICE_CONFIRMED_READ_PROPERTY:
                break;
            case BacnetConfirmedServices.SERVICE_CONFIRMED_COV_NOTIFICATION:
                notification(apdu, 4, invokeId, remote, true);
                return;
            case BacnetConfirmedServices.SERVICE_CONFIRMED_READ_PROP_MULTIPLE when OnReadPropertyMultipleRequest is not null:
                var specifications = new List<BacnetReadAccessSpecification>();
                for (var i = 4; i < apdu.Length;)
                {
                    var read = Asn1.DecodeObjectId(apdu, i + 1, 4);
                    i += 6;
                    var references = new List<BacnetPropertyReference>();
                    while (Asn1.DecodeTag(apdu, i, out _, out _, out _, out _, out var closing) > 0 && !closing)
                    {
                        i += Asn1.DecodeTag(apdu, i, out var referenceTag, out _, out var referenceLength, out _, out _);
                        var value = (uint)Asn1.DecodeUnsigned(apdu, i, referenceLength);
                        i += (int)referenceLength;
                        if (referenceTag == 0)
                            references.Add(new BacnetPropertyReference(value, uint.MaxValue));
                        else
                            references[^1] = new BacnetPropertyReference(references[^1].propertyIdentifier, value);
                    }
                    i++;
                    specifications.Add(new BacnetReadAccessSpecification(read, references));
                }
                OnReadPropertyMultipleRequest(this, remote, invokeId, specifications, maxSegments);
                return;
            case BacnetConfirmedServices.SERVICE_CONFIRMED_WRITE_PROPERTY when OnWritePropertyRequest is not null:
                var written = Asn1.DecodeObjectId(apdu, 5, 4);
                var valueAt = 9;
                OnWritePropertyRequest(this, remote, invokeId, written, decodePropertyValues(apdu, ref valueAt, 1)[0], maxSegments);
                return;
            case BacnetConfirmedServices.SERVICE_CONFIRMED_SUBSCRIBE_COV when OnSubscribeCOV is not null:
                var process = 4;
                process += Asn1.DecodeTag(apdu, process, out _, out _, out var processLength, out _, out _);
                var monitored = Asn1.DecodeObjectId(apdu, process + (int)processLength + 1, 4);
                var rest = process + (int)processLength + 5;
                // Without the confirmation flag and the lifetime the request cancels the subscription.
                var cancel = rest >= apdu.Length;
                uint lifetime = 0;
                if (!cancel)
                {
                    var lifetimeAt = rest + 2;
                    lifetimeAt += Asn1.DecodeTag(apdu, lifetimeAt, out _, out _, out var lifetimeLength, out _, out _);
                    lifetime = (uint)Asn1.DecodeUnsigned(apdu, lifetimeAt, lifetimeLength);
                }
                OnSubscribeCOV(this, remote, invokeId, (uint)Asn1.DecodeUnsigned(apdu, process, processLength), monitored, cancel,
                    !cancel && apdu[rest + 1] != 0, lifetime, maxSegments);
                return;
            default:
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
        OnReadPropertyRequest?.Invoke(this, remote, invokeId, objectId, property, maxSegments);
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

    private void complete(byte invokeId, bool ok, byte[] apdu)
    {
        lock (_lock)
            if (_pending.TryGetValue(invokeId, out var answer))
                answer.TrySetResult((ok, apdu));
    }

    public void Dispose() => Transport.Dispose();
}
