// Stand-in for a BACnet/IP device: its device object and three objects (analog input "Temperature", read only;
// analog value "Setpoint" and binary value "Fan", writable; instance 1 unless another is given), kept in memory and served through the BACnet
// stand-in (stubs/BACnet) on its own port on 127.0.0.1. Written from what the driver sends and parses: it hears the
// Who-Is that the driver broadcasts on the network's port and answers I-Am from its own port; it answers
// ReadProperty (the object list whole unless ListByIndexOnly is set, or by index, 0 its length), ReadPropertyMultiple
// (PROP_ALL: every property an object has), WriteProperty of a writable present value of the object's type, and
// SubscribeCOV; a changed present value is sent to the subscribers of its object. An unknown object or property, a
// read-only or a mistyped value is answered with the standard's error.
using System.IO.BACnet;

public class BacnetDeviceServer : IDisposable
{
    private class BacnetObject(BacnetObjectId id, string name, BacnetValue value, bool writable)
    {
        public BacnetObjectId Id = id;
        public string Name = name;
        public BacnetValue Value = value;
        public bool Writable = writable;
    }

    private record Subscriber(BacnetAddress Address, uint Process, BacnetObjectId Object, DateTime? Until);

    private readonly uint _deviceId;
    private readonly string _name;
    private readonly List<BacnetObject> _objects;
    private readonly List<Subscriber> _subscribers = [];
    private readonly object _lock = new();
    private readonly BacnetClient _client;
    private readonly BacnetClient _network;

    /// <summary>The device listens for Who-Is on the network's port and serves from a port of its own.</summary>
    public BacnetDeviceServer(int networkPort, uint deviceId, string name, uint instance = 1)
    {
        _deviceId = deviceId;
        _name = name;
        _objects =
        [
            new(new(BacnetObjectTypes.OBJECT_ANALOG_INPUT, instance), "Temperature", new BacnetValue(21.5f), false),
            new(new(BacnetObjectTypes.OBJECT_ANALOG_VALUE, instance), "Setpoint", new BacnetValue(22f), true),
            new(new(BacnetObjectTypes.OBJECT_BINARY_VALUE, instance), "Fan", new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED, 0u), true),
        ];
        _client = new BacnetClient(new BacnetIpUdpProtocolTransport(0, false, false, 1472, "127.0.0.1"));
        _client.OnReadPropertyRequest += onReadProperty;
        _client.OnReadPropertyMultipleRequest += onReadPropertyMultiple;
        _client.OnWritePropertyRequest += onWriteProperty;
        _client.OnSubscribeCOV += onSubscribeCov;
        _network = new BacnetClient(new BacnetIpUdpProtocolTransport(networkPort));
        _network.OnWhoIs += (_, adr, low, high) =>
        {
            if ((low == -1 || _deviceId >= low) && (high == -1 || _deviceId <= high))
                _client.Iam(_deviceId, BacnetSegmentations.SEGMENTATION_NONE, adr);
        };
    }

    /// <summary>Refuses the object list whole, as a device whose list doesn't fit one reply does.</summary>
    public bool ListByIndexOnly { get; set; }

    /// <summary>The port the device serves from.</summary>
    public int Port => ((BacnetIpUdpProtocolTransport)_client.Transport).LocalPort;

    public void Start()
    {
        _client.Start();
        _network.Start();
    }

    /// <summary>Sets an object's present value ("AI:1", "AV:1", "BV:1") as the object's type reads the text, and tells its subscribers.</summary>
    public void Set(string objectName, string text)
    {
        lock (_lock)
        {
            var target = _objects.First(o => shortName(o.Id) == objectName);
            target.Value = target.Value.Tag == BacnetApplicationTags.BACNET_APPLICATION_TAG_REAL
                ? new BacnetValue(float.Parse(text, System.Globalization.CultureInfo.InvariantCulture))
                : new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED, uint.Parse(text));
            notify(target);
        }
    }

    public string List()
    {
        lock (_lock)
            return string.Join('\n', _objects.Select(o => $"{shortName(o.Id)} {o.Name} = {o.Value}{(o.Writable ? "" : " (read only)")}")
                .Concat(_subscribers.Select(s => $"subscriber {s.Address} process {s.Process} on {shortName(s.Object)}")));
    }

    private static string shortName(BacnetObjectId id) => id.type switch
    {
        BacnetObjectTypes.OBJECT_ANALOG_INPUT => "AI",
        BacnetObjectTypes.OBJECT_ANALOG_VALUE => "AV",
        BacnetObjectTypes.OBJECT_BINARY_VALUE => "BV",
        _ => id.type.ToString(),
    } + ":" + id.instance;

    private static readonly BacnetPropertyIds[] ObjectProperties =
        [BacnetPropertyIds.PROP_OBJECT_IDENTIFIER, BacnetPropertyIds.PROP_OBJECT_NAME, BacnetPropertyIds.PROP_OBJECT_TYPE, BacnetPropertyIds.PROP_PRESENT_VALUE];

    private static readonly BacnetPropertyIds[] DeviceProperties =
        [BacnetPropertyIds.PROP_OBJECT_IDENTIFIER, BacnetPropertyIds.PROP_OBJECT_NAME, BacnetPropertyIds.PROP_OBJECT_TYPE, BacnetPropertyIds.PROP_OBJECT_LIST,
         BacnetPropertyIds.PROP_VENDOR_IDENTIFIER];

    /// <summary>The values of a property, or null when the object does not have it.</summary>
    private IList<BacnetValue> read(BacnetObjectId id, BacnetPropertyIds property, uint arrayIndex)
    {
        var isDevice = id.type == BacnetObjectTypes.OBJECT_DEVICE;
        var target = _objects.FirstOrDefault(o => o.Id.type == id.type && o.Id.instance == id.instance);
        var name = isDevice ? _name : target.Name;
        IList<BacnetValue> objectList = [new(new BacnetObjectId(BacnetObjectTypes.OBJECT_DEVICE, _deviceId)), .. _objects.Select(o => new BacnetValue(o.Id))];
        // For every property but the object list, an array index is ignored here and the whole
        // value comes back, and an object-list index past the end gives unknown-property; the
        // BACnet standard answers these reads with the property-is-not-an-array and
        // invalid-array-index errors.
        return property switch
        {
            BacnetPropertyIds.PROP_OBJECT_IDENTIFIER => [new(id)],
            BacnetPropertyIds.PROP_OBJECT_NAME => [new(name)],
            BacnetPropertyIds.PROP_OBJECT_TYPE => [new(BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED, (uint)id.type)],
            BacnetPropertyIds.PROP_PROPERTY_LIST => (isDevice ? DeviceProperties : ObjectProperties)
                .Select(p => new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED, (uint)p)).ToList(),
            BacnetPropertyIds.PROP_PRESENT_VALUE when !isDevice => [target.Value],
            BacnetPropertyIds.PROP_VENDOR_IDENTIFIER when isDevice => [new(260u)],
            BacnetPropertyIds.PROP_OBJECT_LIST when isDevice => arrayIndex switch
            {
                uint.MaxValue when !ListByIndexOnly => objectList,
                0 => [new((uint)objectList.Count)],
                _ when arrayIndex <= objectList.Count => [objectList[(int)arrayIndex - 1]],
                _ => null,
            },
            _ => null,
        };
    }

    private bool exists(BacnetObjectId id) => id.type == BacnetObjectTypes.OBJECT_DEVICE
        ? id.instance == _deviceId
        : _objects.Any(o => o.Id.type == id.type && o.Id.instance == id.instance);

    private void onReadProperty(BacnetClient sender, BacnetAddress adr, byte invokeId, BacnetObjectId objectId, BacnetPropertyReference property,
        BacnetMaxSegments maxSegments)
    {
        lock (_lock)
        {
            if (!exists(objectId))
                sender.ErrorResponse(adr, BacnetConfirmedServices.SERVICE_CONFIRMED_READ_PROPERTY, invokeId, BacnetErrorClasses.ERROR_CLASS_OBJECT,
                    BacnetErrorCodes.ERROR_CODE_UNKNOWN_OBJECT);
            else if (read(objectId, (BacnetPropertyIds)property.propertyIdentifier, property.propertyArrayIndex) is { } values)
                sender.ReadPropertyResponse(adr, invokeId, null, objectId, property, values);
            else
                sender.ErrorResponse(adr, BacnetConfirmedServices.SERVICE_CONFIRMED_READ_PROPERTY, invokeId, BacnetErrorClasses.ERROR_CLASS_PROPERTY,
                    BacnetErrorCodes.ERROR_CODE_UNKNOWN_PROPERTY);
        }
    }

    private void onReadPropertyMultiple(BacnetClient sender, BacnetAddress adr, byte invokeId, IList<BacnetReadAccessSpecification> properties,
        BacnetMaxSegments maxSegments)
    {
        lock (_lock)
        {
            if (properties.Any(p => !exists(p.objectIdentifier)))
            {
                sender.ErrorResponse(adr, BacnetConfirmedServices.SERVICE_CONFIRMED_READ_PROP_MULTIPLE, invokeId, BacnetErrorClasses.ERROR_CLASS_OBJECT,
                    BacnetErrorCodes.ERROR_CODE_UNKNOWN_OBJECT);
                return;
            }
            var results = properties.Select(spec => new BacnetReadAccessResult(spec.objectIdentifier, spec.propertyReferences
                .SelectMany(r => r.propertyIdentifier == (uint)BacnetPropertyIds.PROP_ALL
                    ? (spec.objectIdentifier.type == BacnetObjectTypes.OBJECT_DEVICE ? DeviceProperties : ObjectProperties)
                        .Select(p => new BacnetPropertyReference((uint)p, uint.MaxValue))
                    : [r])
                .Select(r => new BacnetPropertyValue { property = r, value = read(spec.objectIdentifier, (BacnetPropertyIds)r.propertyIdentifier, r.propertyArrayIndex) })
                .ToList())).ToList();
            sender.ReadPropertyMultipleResponse(adr, invokeId, null, results);
        }
    }

    private void onWriteProperty(BacnetClient sender, BacnetAddress adr, byte invokeId, BacnetObjectId objectId, BacnetPropertyValue value,
        BacnetMaxSegments maxSegments)
    {
        lock (_lock)
        {
            var target = _objects.FirstOrDefault(o => o.Id.type == objectId.type && o.Id.instance == objectId.instance);
            (BacnetErrorClasses, BacnetErrorCodes)? error =
                target is null ? (BacnetErrorClasses.ERROR_CLASS_OBJECT, BacnetErrorCodes.ERROR_CODE_UNKNOWN_OBJECT)
                : value.property.propertyIdentifier != (uint)BacnetPropertyIds.PROP_PRESENT_VALUE || !target.Writable
                    ? (BacnetErrorClasses.ERROR_CLASS_PROPERTY, BacnetErrorCodes.ERROR_CODE_WRITE_ACCESS_DENIED)
                : value.value.Count != 1 || value.value[0].Tag != target.Value.Tag
                    ? (BacnetErrorClasses.ERROR_CLASS_PROPERTY, BacnetErrorCodes.ERROR_CODE_INVALID_DATA_TYPE)
                : target.Value.Tag == BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED && (uint)value.value[0].Value > 1
                    ? (BacnetErrorClasses.ERROR_CLASS_PROPERTY, BacnetErrorCodes.ERROR_CODE_VALUE_OUT_OF_RANGE)
                : null;
            if (error is var (errorClass, errorCode))
            {
                sender.ErrorResponse(adr, BacnetConfirmedServices.SERVICE_CONFIRMED_WRITE_PROPERTY, invokeId, errorClass, errorCode);
                return;
            }
            target.Value = value.value[0];
            sender.SimpleAckResponse(adr, BacnetConfirmedServices.SERVICE_CONFIRMED_WRITE_PROPERTY, invokeId);
            Console.WriteLine($"{shortName(target.Id)} {target.Name} written: {target.Value}");
            notify(target);
        }
    }

    private void onSubscribeCov(BacnetClient sender, BacnetAddress adr, byte invokeId, uint process, BacnetObjectId monitored, bool cancel,
        bool confirmed, uint lifetime, BacnetMaxSegments maxSegments)
    {
        lock (_lock)
        {
            var target = _objects.FirstOrDefault(o => o.Id.type == monitored.type && o.Id.instance == monitored.instance);
            if (target is null)
            {
                sender.ErrorResponse(adr, BacnetConfirmedServices.SERVICE_CONFIRMED_SUBSCRIBE_COV, invokeId, BacnetErrorClasses.ERROR_CLASS_OBJECT,
                    BacnetErrorCodes.ERROR_CODE_UNKNOWN_OBJECT);
                return;
            }
            _subscribers.RemoveAll(s => s.Address.ToString() == adr.ToString() && s.Process == process && s.Object.Equals(monitored));
            if (!cancel)
                _subscribers.Add(new Subscriber(adr, process, monitored, lifetime == 0 ? null : DateTime.UtcNow.AddSeconds(lifetime)));
            sender.SimpleAckResponse(adr, BacnetConfirmedServices.SERVICE_CONFIRMED_SUBSCRIBE_COV, invokeId);
            // A new subscriber gets the present value at once, as the standard has it.
            if (!cancel)
                _client.Notify(adr, process, _deviceId, monitored, lifetime, [presentValue(target)]);
        }
    }

    private static BacnetPropertyValue presentValue(BacnetObject target) => new()
    {
        property = new BacnetPropertyReference((uint)BacnetPropertyIds.PROP_PRESENT_VALUE, uint.MaxValue),
        value = [target.Value],
    };

    private void notify(BacnetObject target)
    {
        _subscribers.RemoveAll(s => s.Until < DateTime.UtcNow);
        foreach (var subscriber in _subscribers.Where(s => s.Object.Equals(target.Id)))
            _client.Notify(subscriber.Address, subscriber.Process, _deviceId, target.Id,
                subscriber.Until is { } until ? (uint)(until - DateTime.UtcNow).TotalSeconds : 0, [presentValue(target)]);
    }

    public void Dispose()
    {
        _client.Dispose();
        _network.Dispose();
    }
}
