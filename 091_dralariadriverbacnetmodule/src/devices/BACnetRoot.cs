/*
 * Discovers BACnet devices over UDP/IP and catalogs each device's objects. It exposes them to the
 * host as units, connection checks, value writes and change notifications. BACnetRoot owns one
 * BacnetClient: StartBACnet hooks its events, registers the client in the static m_devices
 * dictionary shared by all roots, and broadcasts Who-Is. Each I-Am reply is handled by
 * IamImplementation, which reads the device's object list and properties into a BACnetPropDevice
 * that GetBACnetUnits and CheckDeviceConnection later read under the same lock. CreateSubscription
 * either subscribes to COV or starts a polling loop, and both routes end in OnCOVNotification,
 * which hands values to the IMessageConsumer.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using AutoMapper;
using dralaria.driver.bacnet.module.api;
using dralaria.driver.bacnet.module.consts;
using dralaria.driver.bacnet.module.utils;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using dralaria.lib.driver.abstraction;
using Microsoft.Extensions.Logging;
using System.IO.BACnet;
using System.IO.BACnet.Storage;

using dralaria.driver.bacnet.module.interfaces;

namespace dralaria.driver.bacnet.module.devices;

/// <summary>
/// Call StartBACnet before the other operations, because several methods read addedDevices or
/// m_devices[_client], and those exist only after it has run. Dispose sets _client to null; after
/// that, the methods that check the client throw CoreException or return a failure.
/// </summary>
public class BACnetRoot : IDisposable
{
    internal IMessageConsumer Consumer { get; set; }
    /// <summary>
    /// This field is static, so every BACnetRoot in the process shares one registry keyed by its
    /// own client. Every access in this class goes through lock(m_devices), and IamImplementation
    /// ignores I-Am replies that arrive on clients which are not keys here.
    /// </summary>
    private static Dictionary<BacnetClient, BacnetDeviceLine> m_devices = new Dictionary<BacnetClient, BacnetDeviceLine>();
    private readonly ILogger _logger;
    private readonly IMapper _mapper;
    private int AsynchRequestId = 0;
    private string _ipAddress;
    private int _ipPort = 0;
    private int _retries;
    private int _timeout;
    private int _transportType = 1;
    private CancellationToken rootToken;
    BacnetClient _client;
    private static DeviceStorage m_storage;
    /// <summary>
    /// Holds this root's working subset of discovered devices. CheckDeviceConnection's first call
    /// fills it from m_devices, GetBACnetUnits rebuilds it, and later connection checks probe it.
    /// </summary>
    private BacnetDeviceLine addedDevices;
    /// <summary>
    /// Holds the object-type property catalogs used by ReadAllPropertiesBySingle's fallback path.
    /// Both are loaded on first use, and for any type the external list is consulted before the
    /// default one.
    /// </summary>
    private List<BacnetObjectDescription> objectsDescriptionExternal;
    private List<BacnetObjectDescription> objectsDescriptionDefault;
    /// <summary>
    /// Incremented by each CreateSubscription call. It serves both as the subscriber process id and
    /// as the last part of the subscription key, so keys stay unique within this root.
    /// </summary>
    uint m_next_subscription_id = 0;
    /// <summary>
    /// Stamped as the parent of every device that IamImplementation discovers. GetBACnetUnits
    /// selects devices whose ParentUid matches the uid it is given.
    /// </summary>
    string parentUid = "";
    /// <summary>
    /// Holds the device ids that CheckDeviceConnection's first call looks up in the registry; ids
    /// not yet discovered are skipped.
    /// </summary>
    List<long> addedIDs = new List<long>();
    /// <summary>
    /// Maps each active subscription by its key. Changes are made under lock(m_subscription_list),
    /// and a polling loop stops once its key is gone, so removing an entry is how polling is ended.
    /// </summary>
    private Dictionary<string, Subscription> m_subscription_list = new Dictionary<string, Subscription>();
    /// <summary>
    /// Only stores settings and builds the client; nothing is sent on the network until StartBACnet
    /// runs.
    /// </summary>
    public BACnetRoot(string address, int port, int transportType, int retries, int timeout,
        IMessageConsumer consumer, ILogger logger, IMapper mapper, string RootUID,List<long> addedDevicesIDs, CancellationToken token)
    {
        rootToken = token;
        _ipAddress = address;
        _ipPort = port;
        _retries = retries;
        _timeout = timeout;
        _transportType = transportType;
        parentUid = RootUID;
        _logger = logger;
        _mapper = mapper;
        Consumer = consumer;
        // An address containing a colon, such as an IPv6 literal, selects the IPv6 transport; any
        // other address selects the IPv4 one. Port, timeout and retries are passed to both
        // transports the same way.
        if (_ipAddress.Contains(':'))
            _client = new BacnetClient(new BacnetIpV6UdpProtocolTransport(_ipPort, -1, PARAMS.Udp_ExclusiveUseOfSocket, PARAMS.Udp_DontFragment, PARAMS.Udp_MaxPayload, _ipAddress), _timeout, _retries);
        else
            _client = new BacnetClient(new BacnetIpUdpProtocolTransport(_ipPort, PARAMS.Udp_ExclusiveUseOfSocket, PARAMS.Udp_DontFragment, PARAMS.Udp_MaxPayload, _ipAddress), _timeout, _retries);
        // The list reference is kept rather than copied, so entries the caller adds later are
        // still seen by CheckDeviceConnection.
        addedIDs = addedDevicesIDs;
    }
    public int Retries => _retries;
    public int Timeout => _timeout;
    public string DeviceType => "AX_BACNET_SYSTEM";
    public async Task StartBACnet(CancellationToken token)
    {
        if (_client == null)
        {
            throw new CoreException("BACnet client not initialized", CoreError.NOT_INITIALIZED);
        }
        _client.ProposedWindowSize = PARAMS.Segments_ProposedWindowSize;
        _client.Retries = _retries;
        _client.Timeout = _timeout;
        _client.MaxSegments = BacnetClient.GetSegmentsCount(PARAMS.Segments_Max);
        // The handlers are attached before Start, so I-Am replies that arrive as soon as the
        // transport is running still reach OnIam.
        _client.OnIam += OnIam;
        _client.OnCOVNotification += OnCOVNotification;
        _client.OnEventNotify += OnEventNotify;
        _client.Start();
        // addedDevices is a separate line that starts empty; the line stored in m_devices collects
        // every device discovered on this client.
        addedDevices = new BacnetDeviceLine(_client);
        // The client must be registered before Who-Is goes out, because IamImplementation drops
        // replies from clients that are not in m_devices. The ContainsKey check stops a second
        // StartBACnet on the same client from throwing on a duplicate key.
        lock (m_devices)
        {
            if (!m_devices.ContainsKey(_client))
            {
                m_devices.Add(_client, new BacnetDeviceLine(_client));
            }
        }
        await SendWhoIs(token);
    }
    public async ValueTask SendWhoIs(CancellationToken token)
    {
        if (_client == null)
        {
            throw new CoreException("BACnet client not initialized", CoreError.NOT_INITIALIZED);
        }
        // The range 0 through 4194303 covers the whole 22-bit BACnet instance range, so every
        // device is asked to answer.
        int IdMin = 0;
        int IdMax = 4194303;
        // On MS/TP, Retries is forced to 1, so only one Who-Is is sent. The value stays on the
        // client and also applies to later requests.
        if (_client.Transport.Type == BacnetAddressTypes.MSTP)
            _client.Retries = 1;
        // Who-Is is repeated Retries times, waiting Timeout milliseconds after each send. With
        // retries 3 and timeout 1000, three broadcasts go out and the method returns after about
        // three seconds, while OnIam handles replies as they arrive. Cancelling the token ends the
        // wait by throwing from Task.Delay.
        if (_client.Transport.Type == BacnetAddressTypes.IP ||
            _client.Transport.Type == BacnetAddressTypes.IPV6 ||
            _client.Transport.Type == BacnetAddressTypes.PTP ||
            _client.Transport.Type == BacnetAddressTypes.MSTP ||
            (_client.Transport is BacnetMstpProtocolTransport transport && transport.SourceAddress != -1) ||
            _client.Transport.Type == BacnetAddressTypes.SC)
            for (int i = 0; i < _client.Retries; i++)
            {
                _client.WhoIs(IdMin, IdMax);
                await Task.Delay(_client.Timeout, token);
            }
    }
    public async IAsyncEnumerable<(BACnetPropDevice device, bool Connection)> CheckDeviceConnection([EnumeratorCancellation] CancellationToken token)
    {
        if (_client == null)
        {
            throw new CoreException("BACnet client not initialized", CoreError.NOT_INITIALIZED);
        }
        // This method works in two phases. The first call, while addedDevices is empty, fills it
        // from the registry using addedIDs and yields nothing. Later calls probe every added
        // device.
        if (addedDevices.Devices.Count == 0)
        {
            lock (m_devices)
            {
                foreach (var addedID in addedIDs)
                {
                    var device = m_devices[_client].Devices.FirstOrDefault(c => c.DeviceID == addedID);
                    if (device != null)
                    {
                        addedDevices.Devices.Add(device);
                    }
                }
            }
            yield break;
        }
        // A device counts as connected when its object list can be read at its current
        // BacnetAddress. A false return and any exception both give false, so one unreachable
        // device does not stop the other probes.
        var tasks = addedDevices.Devices.Select(c => Task.Run(() =>
        {
            try
            {
                if (_client.ReadPropertyRequest(c.BacnetAddress, new BacnetObjectId(BacnetObjectTypes.OBJECT_DEVICE, (uint)c.DeviceID), BacnetPropertyIds.PROP_OBJECT_LIST,
                        out IList<BacnetValue> _))
                {
                    return (c, true);
                }
                else
                {
                    return (c, false);
                }
            }
            catch (Exception e)
            {
                return (c, false);
            }
        }));
        // All probes run in parallel and nothing is yielded until the last one finishes.
        // Task.WhenAll keeps the order of addedDevices, so results come back in list order.
        foreach (var task in await Task.WhenAll(tasks))
        {
            yield return task;
        }
    }
    public async IAsyncEnumerable<IUnit> GetBACnetUnits(string rootUid, [EnumeratorCancellation] CancellationToken token)
    {
        if (_client == null)
        {
            throw new CoreException("BACnet client not initialized", CoreError.NOT_INITIALIZED);
        }
        // Task.Yield makes the lock and the mapping below run as a continuation instead of
        // synchronously inside the caller's first MoveNextAsync.
        await Task.Yield();
        lock (m_devices)
        {
            // addedDevices is rebuilt from the registry on every call, keeping only devices whose
            // ParentUid equals rootUid.
            addedDevices.Devices.Clear();
            foreach (var device in m_devices[_client].Devices)
            {
                if (rootUid == device.ParentUid)
                {
                    addedDevices.Devices.Add(device);
                }
            }
        }
        await foreach (var item in AsyncEnumerableExtensions.ToAsyncEnumerable(addedDevices.Devices))
        {
            // Each device is mapped to IUnit through the injected AutoMapper configuration, which
            // decides which fields and child properties carry over.
            yield return _mapper.Map<IUnit>(item);
        }
    }
    /// <summary>
    /// This handler is attached in StartBACnet and detached in Dispose; event notifications reach
    /// it, but its body does nothing with them.
    /// </summary>
    void OnEventNotify(BacnetClient sender, BacnetAddress address, byte invoke_id, BacnetEventNotificationData EventData, bool need_confirm)
    {
    }
    void OnCOVNotification(BacnetClient sender, BacnetAddress address, byte invoke_id, uint subscriberProcessIdentifier,
        BacnetObjectId initiatingDeviceIdentifier, BacnetObjectId monitoredObjectIdentifier, uint timeRemaining,
        bool need_confirm, ICollection<BacnetPropertyValue> values, BacnetMaxSegments max_segments)
    {
        // Notifications about the device object itself are dropped. For any other object, only the
        // first value of the first property is forwarded; the polling loop requests the present
        // value first, so that is what it forwards.
        if (monitoredObjectIdentifier.Type != BacnetObjectTypes.OBJECT_DEVICE)
        {
            // Dispatch runs on the thread pool, so this handler returns without waiting for the
            // consumer. It uses rootToken from the constructor rather than a per-call token.
            Task.Run(async () =>
            {
                await Consumer.ProcessMessage(new PropertyValueChangedEvent(_ipAddress, _ipPort, initiatingDeviceIdentifier,
                    monitoredObjectIdentifier, values.ToList()[0].value[0], address), rootToken);
            }, rootToken);
        }
    }
    private void OnIam(BacnetClient sender, BacnetAddress address, uint device_id, uint max_apdu,
            BacnetSegmentations segmentation, ushort vendor_id)
    {
        // Only the sender, address and device id are passed on; max APDU, segmentation and vendor
        // id are not used.
        IamImplementation(sender, address, device_id);
    }
    private void OnWhoIs(BacnetClient sender, BacnetAddress address, int low_limit, int high_limit)
    {
        // Replies with an I-Am for PARAMS.BaseBACnetDeviceID when that id falls inside the
        // requested range, where -1 leaves a bound open. With limits 100 and 200, an id of 150
        // gets a reply and an id of 250 does not.
        uint deviceID = (uint)PARAMS.BaseBACnetDeviceID;
        if (low_limit != -1 && deviceID < low_limit)
        {
            return;
        }
        if (high_limit != -1 && deviceID > high_limit)
        {
            return;
        }
        sender.Iam(deviceID, BacnetSegmentations.SEGMENTATION_BOTH, 61440);
    }


    /// <summary>
    /// The whole method, including every network read below, runs while holding the lock on the
    /// static m_devices. Other roots' I-Am handling and all registry reads therefore wait until
    /// this device has been catalogued.
    /// </summary>
    private void IamImplementation(BacnetClient sender, BacnetAddress address, uint device_id)
    {
        KeyValuePair<BacnetAddress, long> iamInstance = new KeyValuePair<BacnetAddress, long>(address, device_id);
        // Whether a reply is new is decided by BACnetPropDevice's own equality, which the Contains
        // call below uses.
        BACnetPropDevice? newDeviceEntry = new BACnetPropDevice(parentUid, iamInstance, String.Empty);
        lock (m_devices)
        {
            if (!m_devices.ContainsKey(sender))
                return;

            // The entry is added before its objects are read. A device whose object list cannot be
            // read therefore stays registered with no properties, and the loop below fills this
            // same instance in place.
            if (!m_devices[sender].Devices.Contains(newDeviceEntry))
            {
                m_devices[sender].Devices.Add(newDeviceEntry);
                AsynchRequestId++;
                IList<BacnetValue>? propObjectIds = null;
                try
                {
                    // The first attempt reads the whole object list in one request.
                    if (!sender.ReadPropertyRequest(address, new BacnetObjectId(BacnetObjectTypes.OBJECT_DEVICE, device_id), BacnetPropertyIds.PROP_OBJECT_LIST, out propObjectIds, 0, UInt32.MaxValue))
                    {
                        _logger.LogWarning(PARAMS.LoggerID, "Didn't get response from 'Object List'");
                        propObjectIds = null;
                    }
                }
                catch (Exception gex)
                {
                    _logger.LogError(PARAMS.LoggerID, gex, "Got exception from 'Object List'");
                    propObjectIds = null;
                }
                // This is the fallback for devices that cannot return the list in one request:
                // array index 0 gives the element count, and then each element is read by its
                // index. With a count of 3, the loop reads indices 1, 2 and 3 and concatenates the
                // results; any failed step logs a message and abandons this device.
                if (propObjectIds == null)
                {
                    try
                    {
                        if (!sender.ReadPropertyRequest(address, new BacnetObjectId(BacnetObjectTypes.OBJECT_DEVICE, device_id), BacnetPropertyIds.PROP_OBJECT_LIST, out propObjectIds, 0, 00))
                        {
                            _logger.LogWarning(PARAMS.LoggerID, "Couldn't fetch objects");
                            return;
                        }
                    }
                    catch (Exception gex)
                    {
                        _logger.LogWarning(PARAMS.LoggerID, gex, "Error during read: {0}", gex.Message);
                        return;
                    }
                    // The count must come back as exactly one unsigned value; any other shape ends
                    // discovery for this device.
                    if (propObjectIds != null && propObjectIds.Count == 1 && propObjectIds[0].Value is uint Index)
                    {
                        try
                        {
                            IList<BacnetValue>? listElement = null;
                            List<BacnetValue> collected = new List<BacnetValue>();
                            for (int i = 1; i <= Index; i++)
                            {
                                listElement = null;
                                if (!sender.ReadPropertyRequest(address, new BacnetObjectId(BacnetObjectTypes.OBJECT_DEVICE, device_id), BacnetPropertyIds.PROP_OBJECT_LIST, out listElement, 0, (uint)i))
                                {
                                    _logger.LogWarning(PARAMS.LoggerID, "Couldn't fetch object list index");
                                    return;
                                }
                                if (listElement != null)
                                    collected.AddRange(listElement);
                            }
                            propObjectIds = collected;
                        }
                        catch (Exception gex)
                        {
                            _logger.LogError(PARAMS.LoggerID, gex, "Error during read: " + gex.Message);
                            return;
                        }
                    }
                    else
                    {
                        _logger.LogWarning(PARAMS.LoggerID, "Couldn't read 'Object List' count");
                        return;
                    }
                }
                // Each entry of the object list is cast to BacnetObjectId, and
                // ReadPropertyMultiple with PROP_ALL fetches all of that object's properties in
                // one request. Either a false return or an exception falls back to
                // ReadAllPropertiesBySingle.
                foreach (BacnetValue property_id in propObjectIds)
                {
                    BacnetPropertyReference[] properties =
                        new BacnetPropertyReference[] { new BacnetPropertyReference((uint)BacnetPropertyIds.PROP_ALL, uint.MaxValue) };
                    IList<BacnetReadAccessResult>? values = null;
                    try
                    {
                        if (!sender.ReadPropertyMultipleRequest(address, (BacnetObjectId)property_id.Value, properties, ref values))
                        {
                            _logger.LogWarning(PARAMS.LoggerID, "Couldn't perform ReadPropertyMultiple ... Trying ReadProperty instead");
                            if (!ReadAllPropertiesBySingle(sender, address, (BacnetObjectId)property_id.Value, out values))
                            {
                                _logger.LogError(PARAMS.LoggerID, "Couldn't fetch properties");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LogWarning(PARAMS.LoggerID, "Couldn't perform ReadPropertyMultiple ... Trying ReadProperty instead");
                        try
                        {
                            if (!ReadAllPropertiesBySingle(sender, address, (BacnetObjectId)property_id.Value, out values))
                            {
                                _logger.LogError(PARAMS.LoggerID, "Couldn't fetch properties");
                            }
                        }
                        catch (Exception gex)
                        {
                            _logger.LogError(PARAMS.LoggerID, "Error during read: " + gex.Message);
                        }
                    }
                    BacnetPropertyValue objectNameValue = new BacnetPropertyValue();
                    if (values != null)
                    {
                        if (values.Count > 0)
                        {
                            objectNameValue = values[0].values.FirstOrDefault(c => c.property.propertyIdentifier == (uint)BacnetPropertyIds.PROP_OBJECT_NAME);
                            var presentValue = values[0].values.FirstOrDefault(c => c.property.propertyIdentifier == (uint)BacnetPropertyIds.PROP_PRESENT_VALUE).value;
                            // Objects that report no present value are not turned into properties.
                            if (presentValue == null)
                                continue;
                        }

                        var newProperty = new BACnetPropDeviceProperty();
                        // The application tag of the present value's first element is stored so
                        // that SetValue can later encode a written string with the same type.
                        newProperty.PropertyBacnetApplicationTag = values[0].values.FirstOrDefault(c => c.property.propertyIdentifier == (uint)BacnetPropertyIds.PROP_PRESENT_VALUE).value[0].Tag;
                        newProperty.PropertyType = ((BacnetObjectId)property_id.Value).Type;
                        newProperty.PropertyID = (int)((BacnetObjectId)property_id.Value).Instance;
                        // PropertyUniqID joins the object type name and the instance number;
                        // analog input 3, for example, gives OBJECT_ANALOG_INPUT:3.
                        newProperty.PropertyUniqID = $"{newProperty.PropertyType}:{newProperty.PropertyID}";
                        newProperty.BacnetPropertyId = BacnetPropertyIds.PROP_PRESENT_VALUE;
                        // The object name, when present, names the property; for the device object
                        // it also names the device entry.
                        if (!objectNameValue.Equals(default(BacnetPropertyValue)) && objectNameValue.value != null && objectNameValue.value.Count > 0)
                        {
                            newProperty.PropertyName = objectNameValue.value[0].Value.ToString() ?? "Default property name";

                            if (newProperty.PropertyType == BacnetObjectTypes.OBJECT_DEVICE)
                            {
                                newDeviceEntry.BacnetDeviceName =
                                    objectNameValue.value[0].Value.ToString() ?? "Default device name";
                            }
                        }
                        else
                        {
                            newProperty.PropertyName = "Default property name";
                        }
                        newDeviceEntry.Properties.Add(newProperty);
                    }
                }
            }
            else
            {
                // A device that is already known is only refreshed. Its address is overwritten
                // both in the registry and in this root's addedDevices, so later reads and writes
                // reach a device that answered from a new address.
                var existingDevice = m_devices[sender].Devices.First(c => c.DeviceID == newDeviceEntry.DeviceID);
                if (existingDevice != null)
                {
                    existingDevice.BacnetAddress = newDeviceEntry.BacnetAddress;
                }
                if (addedDevices.Devices.Count > 0)
                {
                    var addedDevice = addedDevices.Devices.FirstOrDefault(c => c.DeviceID == newDeviceEntry.DeviceID);
                    if (addedDevice != null)
                    {
                        addedDevice.BacnetAddress = newDeviceEntry.BacnetAddress;
                    }
                }
            }
        }
    }
    /// <summary>
    /// The result codes are: 0 for success; -1 for a missing unit, value, client, device or
    /// address; -2 for a tag not handled below; -3 for a string that does not convert; -4 for a
    /// write the device refused; -5 for a write that threw. Units that are not BACnetDeviceProperty
    /// fall through to a success result with no write.
    /// </summary>
    internal async Task<ApiResult> SetValue(RootNode<BACnetRoot> root, IUnit unit, string value)
    {
        if (unit == null)
        {
            return new ApiResult(false, "unit is null", -1);
        }
        if (value == null)
        {
            return new ApiResult(false, "value is null", -1);
        }
        if (unit is BACnetDeviceProperty deviceProperty)
        {
            BacnetValue bnvalue = new BacnetValue();
            BacnetApplicationTags valueTag = (BacnetApplicationTags)deviceProperty.PropertyBacnetApplicationTag;
            try
            {
                // The stored application tag picks the encoding. For booleans, only the exact
                // string "0" gives false, so "1", "true" and "false" all write true. Numbers are
                // parsed by Convert with the current culture's number format.
                switch (valueTag)
                {
                    case BacnetApplicationTags.BACNET_APPLICATION_TAG_BOOLEAN: { bnvalue = new BacnetValue(valueTag, (value != "0") ? true : false); break; }
                    case BacnetApplicationTags.BACNET_APPLICATION_TAG_CHARACTER_STRING: { bnvalue = new BacnetValue(valueTag, value); break; }
                    case BacnetApplicationTags.BACNET_APPLICATION_TAG_DOUBLE: { bnvalue = new BacnetValue(valueTag, Convert.ToDouble(value)); break; }
                    case BacnetApplicationTags.BACNET_APPLICATION_TAG_REAL: { bnvalue = new BacnetValue(valueTag, (float)Convert.ToDouble(value)); break; }
                    case BacnetApplicationTags.BACNET_APPLICATION_TAG_SIGNED_INT: { bnvalue = new BacnetValue(valueTag, Convert.ToInt32(value)); break; }
                    case BacnetApplicationTags.BACNET_APPLICATION_TAG_UNSIGNED_INT: { bnvalue = new BacnetValue(valueTag, Convert.ToUInt32(value)); break; }
                    case BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED: { bnvalue = new BacnetValue(valueTag, Convert.ToUInt32(value)); break; }
                    default:
                        {
                            return new ApiResult(false, "unsupported value", -2);

                        }
                }
            }
            catch
            {
                return new ApiResult(false, "create bacnetvalue error", -3);
            }
            if (_client == null)
            {
                return new ApiResult(false, "_client is null", -1);
            }

            // The owning device is found by walking the root's tree, because the write must go to
            // that device's BacnetAddress.
            BACnetDevice? device = getDeviceByProperty(root, unit);
            if (device == null)
            {
                return new ApiResult(false, "device is null", -1);
            }
            if (device.BacnetAddress == null)
            {
                return new ApiResult(false, "device bacnetaddress is null", -1);
            }
            // The client and target are copied into locals before the background task starts, so
            // the task keeps its own references even if Dispose later sets _client to null.
            BacnetClient client = _client;
            BacnetAddress address = device.BacnetAddress;
            BacnetObjectId bacneObjectId = deviceProperty.GetObjectId();
            BacnetPropertyIds bacnetPropertyId = (BacnetPropertyIds)deviceProperty.BacnetPropertyId;
            // for start in another thread, because client Request events are blocking.
            return await Task.Factory.StartNew(() =>
            {
                try
                {
                    if (client.WritePropertyRequest(address, bacneObjectId, bacnetPropertyId, new List<BacnetValue> { bnvalue }))
                    {
                        return new ApiResult(true, "", 0);
                    }
                    else
                    {
                        return new ApiResult(false, "write property value error", -4);
                    }
                }
                catch (Exception ex)
                {
                    return new ApiResult(false, "write property value exception", -5);
                }
            });
        }
        return new ApiResult(true, "", 0);
    }

    private BACnetDevice? getDeviceByProperty(RootNode<BACnetRoot> root, IUnit unit)
    {
        if (root == null)
        {
            throw new ArgumentNullException(nameof(root));
        }
        // Searches only the root's direct children and their children. It returns the first child
        // that owns a BACnetDeviceProperty with the unit's Uid, or null when no child does.
        return (BACnetDevice?)root.GetChildren().FirstOrDefault(c => c.GetChildren().Any(c => (c as BACnetDeviceProperty)?.Uid == unit.Uid));
    }
    /// <summary>
    /// Always returns true, because exceptions during reading are swallowed. The result is whatever
    /// values were gathered, wrapped as a single BacnetReadAccessResult for object_id.
    /// </summary>
    public bool ReadAllPropertiesBySingle(BacnetClient client, BacnetAddress address, BacnetObjectId object_id, out IList<BacnetReadAccessResult> value_list)
    {
        // The catalogs are loaded on the first call for each instance. The embedded default list
        // must be present or this step throws, while the external file is read from the working
        // directory and skipped when it is missing or unreadable.
        if (objectsDescriptionDefault == null)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<BacnetObjectDescription>));
            Assembly _assembly = Assembly.GetExecutingAssembly();

            StreamReader sr = new StreamReader(_assembly.GetManifestResourceStream("dralaria.driver.bacnet.prop_descr_default.xml"));
            objectsDescriptionDefault = (List<BacnetObjectDescription>)serializer.Deserialize(sr);
            try
            {
                sr = new StreamReader("dralaria.driver.bacnet.prop_descr.xml");
                objectsDescriptionExternal = (List<BacnetObjectDescription>)serializer.Deserialize(sr);
            }
            catch
            {
            }
        }
        value_list = null;
        IList<BacnetPropertyValue> values = new List<BacnetPropertyValue>();
        //this could take a while
        int saved_retries = client.Retries;
        // Retries are dropped to 1 while many single reads run, so a property the device rejects
        // costs one timeout instead of several. The saved value is restored afterwards, including
        // after exceptions, since the catch below swallows them.
        client.Retries = 1;
        try
        {
            // When the object publishes PROPERTY_LIST, that value is the last and only entry in
            // values so far. Each listed id is then read in turn, and the name, type and
            // identifier are read separately because BACnet leaves them out of the property list.
            if (readProperty(client, address, object_id, BacnetPropertyIds.PROP_PROPERTY_LIST, ref values))
            {
                var propValue = values.Last();
                foreach (var o in propValue.value)
                {
                    BacnetPropertyIds prop_id = (BacnetPropertyIds)(uint)o.Value;
                    readProperty(client, address, object_id, prop_id, ref values);
                }
                readProperty(client, address, object_id, BacnetPropertyIds.PROP_OBJECT_NAME, ref values);
                readProperty(client, address, object_id, BacnetPropertyIds.PROP_OBJECT_TYPE, ref values);
                readProperty(client, address, object_id, BacnetPropertyIds.PROP_OBJECT_IDENTIFIER, ref values);
            }
            else
            {
                //read the bare minimum
                var val = default(BacnetPropertyValue);
                // Identifier and type are filled in locally from object_id without a request, so
                // even an object that answers nothing has these two entries.
                val.property = new BacnetPropertyReference((uint)BacnetPropertyIds.PROP_OBJECT_IDENTIFIER, uint.MaxValue);
                val.value = new BacnetValue[] { new BacnetValue(object_id) };
                values.Add(val);

                val = default(BacnetPropertyValue);
                val.property = new BacnetPropertyReference((uint)BacnetPropertyIds.PROP_OBJECT_TYPE, uint.MaxValue);
                val.value = new BacnetValue[] { new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED, (uint)object_id.type) };
                values.Add(val);

                readProperty(client, address, object_id, BacnetPropertyIds.PROP_OBJECT_NAME, ref values);

                //determine object type
                BacnetObjectDescription description = default;
                int index = -1;
                // A description for the object's type is looked up in the external catalog first,
                // and in the default catalog only when the external one has no entry for that
                // type.
                if (objectsDescriptionExternal != null)
                {
                    index = objectsDescriptionExternal.FindIndex(o => o.typeId == object_id.type);
                }
                if (index != -1)
                {
                    description = objectsDescriptionExternal[index];
                }
                else
                {
                    index = objectsDescriptionDefault.FindIndex(o => o.typeId == object_id.type);
                    if (index != -1)
                    {
                        description = objectsDescriptionDefault[index];
                    }
                }
                //read the object-specific properties
                if (index != -1 && description.propsId != null)
                {
                    // The description's property ids are read one at a time; ids the device
                    // rejects are simply missing from values.
                    foreach (var prop_id in description.propsId)
                    {
                        readProperty(client, address, object_id, prop_id, ref values);
                    }
                }
            }
        }
        catch { }
        client.Retries = saved_retries;
        value_list = new BacnetReadAccessResult[] { new BacnetReadAccessResult(object_id, values) };
        return true;
    }
    public void Dispose()
    {
        // Unregistering under the lock makes IamImplementation ignore further replies on this
        // client. Setting _client to null afterwards makes a second Dispose do nothing.
        if (_client != null)
        {
            lock (m_devices)
            {
                addedDevices?.Devices?.Clear();
                m_devices.Remove(_client);
            }
            _client.OnWhoIs -= OnWhoIs;
            _client.OnIam -= OnIam;
            _client.OnCOVNotification -= OnCOVNotification;
            _client.OnEventNotify -= OnEventNotify;
            _client.Dispose();
            _client = null;
        }
    }
    /// <summary>
    /// Appends one entry to values only when the read succeeds; both a refused request and an
    /// exception return false and leave values unchanged. An array_index of uint.MaxValue reads the
    /// whole property rather than a single element.
    /// </summary>
    bool readProperty(BacnetClient client, BacnetAddress address, BacnetObjectId object_id, BacnetPropertyIds property_id, ref IList<BacnetPropertyValue> values, uint array_index = uint.MaxValue)
    {
        var val = default(BacnetPropertyValue);
        val.property = new BacnetPropertyReference((uint)property_id, array_index);
        IList<BacnetValue> value;
        try
        {
            if (!client.ReadPropertyRequest(address, object_id, property_id, out value, 0, array_index))
            {
                return false; //perhaps not needed request failed ...or we don't support this property
            }
        }
        catch
        {
            return false;
        }
        val.value = value;
        values.Add(val);
        return true;
    }
    /// <summary>
    /// Reads the object identifier of device instance 4194303, which BACnet treats as a wildcard
    /// for the receiving device. It returns the device's real instance, or UInt32.MaxValue when
    /// there is no answer or the answer is not an object id.
    /// </summary>
    uint FetchDeviceId(BacnetClient client, BacnetAddress address)
    {
        IList<BacnetValue> value;
        if (client.ReadPropertyRequest(address, new BacnetObjectId(BacnetObjectTypes.OBJECT_DEVICE, 4194303), BacnetPropertyIds.PROP_OBJECT_IDENTIFIER, out value))
        {
            if (value != null && value.Count > 0 && value[0].Value is BacnetObjectId)
            {
                return ((BacnetObjectId)value[0].Value).instance;
            }
            //error, we got a response, but nothing useful
            return UInt32.MaxValue;
        }
        //fail...=> we didn't get a response.
        return UInt32.MaxValue;
    }
    /// <summary>
    /// Returns false only when there is no client or when something throws before polling starts. A
    /// failed COV subscription still returns true, because polling takes over.
    /// </summary>
    public async ValueTask<bool> CreateSubscription(BacnetAddress address, BACnetDevice device, BacnetObjectId object_id, int pollPeriod, CancellationToken token)
    {
        Subscription? sub;
        try
        {
            if (_client == null)
            {
                return false;
            }
            // The object's name is used only in the warning logged when the COV subscription
            // fails.
            string object_name = GetObjectName(_client, address, object_id);

            // A negative pollPeriod requests COV; zero or any positive value goes straight to
            // polling.
            bool cov = pollPeriod < 0;
            m_next_subscription_id++;
            bool ret = false;
            // For device 12 with a counter value of 5, the key is the address text followed by
            // :12:5.
            string sub_key = address.ToString() + ":" + device.DeviceID.ToString()  + ":" + m_next_subscription_id.ToString();
            sub = new Subscription(_client, address, device.GetObjectId(), object_id, sub_key, m_next_subscription_id);
            // The entry is stored before any request is sent, so a polling loop started below
            // finds its key on its first check.
            lock (m_subscription_list)
            {
                m_subscription_list.Add(sub_key, sub);
            }

            if (cov)
            {
                try
                {
                    // The request is sent twice, first with the boolean argument true and then
                    // with false; ret keeps only the second result. RemoveSubscriptions later
                    // sends the form with true.
                    ret = _client.SubscribeCOVRequest(sub.Address, sub.Object_id, sub.Subscribe_id, true, device.PropertyIssueConfirmedNotifiers, 0,
                        (byte)0);
                    //we must unsubscribe aswell,...
                    ret = _client.SubscribeCOVRequest(sub.Address, sub.Object_id, sub.Subscribe_id, false, device.PropertyIssueConfirmedNotifiers, 0,
                        (byte)0);
                }
                catch (Exception e)
                {
                    _logger.LogWarning(PARAMS.LoggerID, "The COV subscription request generated an error: {0} - {1}", e.GetType().Name, e.Message);
                }
                if (!ret)
                {
                    _logger.LogWarning(PARAMS.LoggerID, "Failed to subscribe to COV for {0}. Point will be polled instead.", object_name);
                }
            }
            if (!ret)
            {
                sub.Is_COV_subscription = false;
                int poll = -1;
                if (pollPeriod > 0)
                    poll = pollPeriod;
                else
                    poll = 1000;
                // Polling runs detached on the thread pool and ends when token is cancelled, when
                // the key is removed, or after four consecutive failures.
                Task.Run(async () =>
                {
                    await ReadPropertySubscriptionPollingInsteadOfCOV(sub, device, token);
                });
            }
        }
        catch
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Only the subscriptions of the given device on this root's client are cancelled. Keys are
    /// collected first because a Dictionary cannot be changed while it is enumerated.
    /// </summary>
    public void RemoveSubscriptions(BACnetDevice device, uint deviceId)
    {
        LinkedList<string> removeList = new LinkedList<string>();
        lock (m_subscription_list)
        {
            foreach (string key in m_subscription_list.Keys)
            {
                Subscription sub = m_subscription_list[key];
                if ((Equals(sub.Address, device.BacnetAddress) && sub.Device_id.instance == deviceId) &&
                    sub.Client == _client)
                {
                    // Each matching subscription receives a COV request with the boolean argument
                    // true, sent while the lock is held, before its object is disposed.
                    _client?.SubscribeCOVRequest(sub.Address, sub.Object_id, sub.Subscribe_id, true, device.PropertyIssueConfirmedNotifiers,
                        0,
                        (byte)0);
                    removeList.AddLast(sub.Sub_key);
                    sub.Dispose();
                }
            }
            foreach (string key in removeList)
            {
            
                // Removing the key is what stops this subscription's polling loop at its next
                // check.
                m_subscription_list.Remove(key);
            }
        }
    }
    /// <summary>
    /// In each round, present value and status flags are read and passed to OnCOVNotification as if
    /// a COV notification had arrived; the loop then waits device.PropertyReadPropertyInterval
    /// before the next round.
    /// </summary>
    private async Task ReadPropertySubscriptionPollingInsteadOfCOV(Subscription sub, BACnetDevice device, CancellationToken token)
    {
        int errCount = 0;
        // Once this is set, ReadPropertyMultiple is not tried again, and every later round uses
        // two single reads.
        bool usereadpropmultiple = false;
        while ((!token.IsCancellationRequested) && (m_subscription_list.ContainsKey(sub.Sub_key)))
        {

            IList<BacnetPropertyValue> presentValues = new List<BacnetPropertyValue>();
            IList<BacnetPropertyValue> statusFlags = new List<BacnetPropertyValue>();
            BacnetPropertyReference[] props =
                new BacnetPropertyReference[] { new BacnetPropertyReference((uint)BacnetPropertyIds.PROP_PRESENT_VALUE, uint.MaxValue), new BacnetPropertyReference((uint)BacnetPropertyIds.PROP_STATUS_FLAGS, uint.MaxValue) };
            IList<BacnetReadAccessResult> values = null;
            bool ok = false;
            if (sub == null || sub.Client == null)
                break;
            // The key is rechecked under the lock, so a subscription removed during the previous
            // wait stops before another request goes out.
            lock (m_subscription_list)
            {
                if (!m_subscription_list.ContainsKey(sub.Sub_key))
                    break;
            }

            if (!usereadpropmultiple)
            {
                try
                {

                    bool success = sub.Client.ReadPropertyMultipleRequest(sub.Address, sub.Object_id, props, ref values);
                    // A false result both switches modes and leaves ok false, so this same round
                    // falls through to the single reads instead of being skipped.
                    if (!success) usereadpropmultiple = true;
                    ok = success;

                }
                catch (Exception ex)
                {
                    // A NullReferenceException ends the loop outright instead of switching modes.
                    if (ex is NullReferenceException)
                        break;
                    usereadpropmultiple = true;
                    _logger.LogError(PARAMS.LoggerID,
                        "ReadPropertyMultiple failed while polling device {0}, object {1} - trying ReadProperty from now on.",
                        sub.Device_id.instance.ToString(), sub.Object_id.ToString());
                }
            }
            if (ok)
            {
                try
                {
                    lock (m_subscription_list)
                    {
                        if (m_subscription_list.ContainsKey(sub.Sub_key))
                        {
                            OnCOVNotification(sub.Client, sub.Address, 0, sub.Subscribe_id, sub.Device_id, sub.Object_id, 0, false, values[0].values, 0);
                            errCount = 0;
                        }
                        else
                            break;
                    }
                }
                catch (Exception e)
                {
                    // errCount counts consecutive failures, and any successful notification resets
                    // it to 0; the fourth failure in a row logs an error and ends polling. Three
                    // failures followed by a success bring the count back to 0.
                    errCount++;
                    if (errCount >= 4)
                    {
                        _logger.LogError(PARAMS.LoggerID,
                            "The Notify function (while polling device {0}, object {1} using ReadPropertyMultiple) failed - last error was {2} - {3}.",
                            sub.Device_id.instance.ToString(), sub.Object_id.ToString(), e.GetType().Name, e.Message);
                        break;
                    }
                }
            }
            else
            {
                // A failed read jumps back to the loop's start through continue, skipping the wait
                // at the end, so the next attempt follows at once. The fourth consecutive failure
                // ends the loop.
                if (!ReadProperty(sub.Client, sub.Address, sub.Object_id, BacnetPropertyIds.PROP_PRESENT_VALUE, ref presentValues))
                {
                    errCount++;
                    if (errCount >= 4)
                    {
                        _logger.LogError(PARAMS.LoggerID,
                            "The ReadProperty function (while polling of device {0}, object {1}) failed.",
                            sub.Device_id.instance.ToString(), sub.Object_id.ToString());
                        break;
                    }
                    continue;
                }
                if (!ReadProperty(sub.Client, sub.Address, sub.Object_id, BacnetPropertyIds.PROP_STATUS_FLAGS, ref statusFlags))
                {
                    errCount++;
                    if (errCount >= 4)
                    {
                        _logger.LogError(PARAMS.LoggerID,
                            "The ReadProperty function (while polling of device {0}, object {1}) failed.",
                            sub.Device_id.instance.ToString(), sub.Object_id.ToString());
                        break;
                    }
                    continue;
                }
                // The present value goes first because OnCOVNotification forwards only the first
                // entry; the status flags travel along but are not forwarded.
                List<BacnetPropertyValue> valList = new List<BacnetPropertyValue>();
                if (presentValues.Count > 0) valList.Add(presentValues[0]);
                if (statusFlags.Count > 0) valList.Add(statusFlags[0]);
                if (valList.Count > 0)
                {
                    try
                    {
                        lock (m_subscription_list)
                        {
                            if (m_subscription_list.ContainsKey(sub.Sub_key))
                            {

                                OnCOVNotification(sub.Client, sub.Address, 0, sub.Subscribe_id, sub.Device_id, sub.Object_id,
                                    0, false, valList, 0);
                                errCount = 0;
                            }
                            else
                                break;
                        }
                    }
                    catch (Exception e)
                    {
                        errCount++;
                        if (errCount >= 4)
                        {
                            _logger.LogError(PARAMS.LoggerID,
                                string.Format("The Notify function (while polling of device {0}, object {1} using ReadProperty) failed - last error was {2} - {3}.",
                                sub.Device_id.instance.ToString(), sub.Object_id.ToString(), e.GetType().Name, e.Message));
                            break;
                        }
                    }
                }
            }

            await Task.Delay(device.PropertyReadPropertyInterval, token);
        }
    }
    /// <summary>
    /// Follows the same contract as readProperty: it appends on success and returns false on a
    /// refusal or an exception, leaving values untouched.
    /// </summary>
    bool ReadProperty(BacnetClient client, BacnetAddress address, BacnetObjectId object_id, BacnetPropertyIds property_id, ref IList<BacnetPropertyValue> values, uint array_index = UInt32.MaxValue)
    {
        var val = default(BacnetPropertyValue);
        val.property = new BacnetPropertyReference((uint)property_id, array_index);
        IList<BacnetValue> value;
        try
        {
            if (!client.ReadPropertyRequest(address, object_id, property_id, out value, 0, array_index))
            {
                return false; //perhaps not needed request failed ...or we don't support this property
            }
        }
        catch
        {
            return false;
        }
        val.value = value;
        values.Add(val);
        return true;
    }

    /// <summary>
    /// Strips a leading OBJECT_ and abbreviates common object type names wherever they appear. For
    /// example, OBJECT_ANALOG_INPUT:3 becomes AI:3, while a name with no match only loses its
    /// prefix.
    /// </summary>
    string ShortenObjectId(string objectId)
    {
        string ret = objectId;
        if (ret.StartsWith("OBJECT_"))
        {
            ret = ret.Substring(7);
        }
        if (ret.Contains("ANALOG_INPUT"))
        {
            ret = ret.Replace("ANALOG_INPUT", "AI");
        }
        if (ret.Contains("ANALOG_OUTPUT"))
        {
            ret = ret.Replace("ANALOG_OUTPUT", "AO");
        }
        if (ret.Contains("ANALOG_VALUE"))
        {
            ret = ret.Replace("ANALOG_VALUE", "AV");
        }
        if (ret.Contains("BINARY_INPUT"))
        {
            ret = ret.Replace("BINARY_INPUT", "BI");
        }
        if (ret.Contains("BINARY_OUTPUT"))
        {
            ret = ret.Replace("BINARY_OUTPUT", "BO");
        }
        if (ret.Contains("BINARY_VALUE"))
        {
            ret = ret.Replace("BINARY_VALUE", "BV");
        }
        if (ret.Contains("MULTI_STATE_INPUT"))
        {
            ret = ret.Replace("MULTI_STATE_INPUT", "MI");
        }
        if (ret.Contains("MULTI_STATE_OUTPUT"))
        {
            ret = ret.Replace("MULTI_STATE_OUTPUT", "MO");
        }
        if (ret.Contains("MULTI_STATE_VALUE"))
        {
            ret = ret.Replace("MULTI_STATE_VALUE", "MV");
        }
        return ret;
    }

    /// <summary>
    /// Returns a readable placeholder instead of throwing: [Timed out] when the request fails, an
    /// empty string when no value comes back, or the exception message in brackets.
    /// </summary>
    string GetObjectName(BacnetClient client, BacnetAddress address, BacnetObjectId object_id)
    {
        try
        {
            IList<BacnetValue> name;
            if (!client.ReadPropertyRequest(address, object_id, BacnetPropertyIds.PROP_OBJECT_NAME, out name, 0, UInt32.MaxValue))
                return "[Timed out]";
            else if (name == null || name.Count == 0)
                return String.Empty;
            return name[0].Value.ToString();
        }
        catch (Exception ex)
        {
            return "[Error: " + ex.Message + " ]";
        }
    }
}
