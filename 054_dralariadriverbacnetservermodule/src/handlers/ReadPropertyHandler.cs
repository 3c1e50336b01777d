/*
 * Answers BACnet ReadProperty requests for the device object and for binary input objects, using
 * DeviceManager data or fixed values. Handle dispatches on the object type to a per-type method.
 * When a property is served, that method adds values and returns true. When the object type, the
 * property or the binary input instance is unknown, it logs a trace and returns false, and the
 * list stays empty.
 */
using System.Collections.Generic;
using System.IO.BACnet;

using Microsoft.Extensions.Logging;

using dralaria.driver.bacnet_server.module.consts;

namespace dralaria.driver.bacnet_server.module.handlers
{
    public class ReadPropertyHandler
    {
        private readonly ILogger _logger;
        private readonly services.DeviceManager _deviceManager ;

        public ReadPropertyHandler(ILogger<ReadPropertyHandler> logger, services.DeviceManager deviceManager)
        {
            _logger = logger;
            _deviceManager = deviceManager;
        }

        public bool Handle(BacnetObjectId objectId, BacnetPropertyReference property, out List<BacnetValue> values)
        {
            // The list is created before any branch runs, so callers get an empty list and never
            // null when the result is false.
            values = new List<BacnetValue>();

            switch (objectId.type)
            {
                case BacnetObjectTypes.OBJECT_BINARY_INPUT:
                    return HandleBinaryInput(objectId, property, values);

                case BacnetObjectTypes.OBJECT_DEVICE:
                    return HandleDevice(objectId, property, values);

                default:
                    _logger.LogTrace(DriverConst.LOG_ID, "Unknown object type: {Type}", objectId.type);
                    return false;
            }
        }

        /// <summary>
        /// objectId is not consulted here, so any requested device instance receives this device's
        /// answers.
        /// </summary>
        private bool HandleDevice(BacnetObjectId objectId, BacnetPropertyReference property, List<BacnetValue> values)
        {
            switch (property.propertyIdentifier)
            {
                case (int)BacnetPropertyIds.PROP_OBJECT_LIST:
                    // Each object id from the device manager becomes one value, in the order the
                    // list holds them.
                    var objectList = _deviceManager.GetObjectList();
                    _logger.LogTrace(DriverConst.LOG_ID, "OBJECT_LIST: returning {Count} objects", objectList.Count);
                    foreach (var obj in objectList)
                    {
                        values.Add(new BacnetValue(obj));
                        _logger.LogTrace(DriverConst.LOG_ID, " {ObjectId}", obj);
                    }

                    return true;

                case (int)BacnetPropertyIds.PROP_OBJECT_NAME:
                    values.Add(new BacnetValue(_deviceManager.DeviceName));
                    return true;

                case (int)BacnetPropertyIds.PROP_OBJECT_IDENTIFIER:
                    // The identifier is built from the configured DeviceId and does not echo the
                    // requested id.
                    values.Add(new BacnetValue(new BacnetObjectId(BacnetObjectTypes.OBJECT_DEVICE, _deviceManager.DeviceId)));
                    return true;

                // Protocol object types supported
                case (int)BacnetPropertyIds.PROP_PROTOCOL_OBJECT_TYPES_SUPPORTED:
                    var types = new BacnetBitString();
                    // Bit string with one bit per supported object type, indexed by the enumeration
                    // value.
                    types.SetBit((byte)BacnetObjectTypes.OBJECT_DEVICE, true);
                    types.SetBit((byte)BacnetObjectTypes.OBJECT_BINARY_INPUT, true);
                    values.Add(new BacnetValue(types));
                    return true;

// Protocol services supported
                case (int)BacnetPropertyIds.PROP_PROTOCOL_SERVICES_SUPPORTED:
                    var services = new BacnetBitString();
                    // Only read-property is advertised, so the bit string has a single bit set.
                    services.SetBit((byte)BacnetConfirmedServices.SERVICE_CONFIRMED_READ_PROPERTY, true);
                    values.Add(new BacnetValue(services));
                    return true;

// Vendor identifier
                case (int)BacnetPropertyIds.PROP_VENDOR_IDENTIFIER:
                    // This and the following cases return fixed unsigned constants that do not
                    // depend on configuration or state.
                    values.Add(new BacnetValue((uint)260));
                    return true;

// Protocol version
                case (int)BacnetPropertyIds.PROP_PROTOCOL_VERSION:
                    values.Add(new BacnetValue((uint)1));
                    return true;

// Protocol revision
                case (int)BacnetPropertyIds.PROP_PROTOCOL_REVISION:
                    values.Add(new BacnetValue((uint)14));
                    return true;

// Max APDU length accepted
                case (int)BacnetPropertyIds.PROP_MAX_APDU_LENGTH_ACCEPTED:
                    values.Add(new BacnetValue((uint)1472));
                    return true;

                default:
                    _logger.LogTrace(DriverConst.LOG_ID, "Unsupported device property: {PropertyId}", property.propertyIdentifier);
                    return false;
            }
        }


        private bool HandleBinaryInput(BacnetObjectId objectId, BacnetPropertyReference property,
            List<BacnetValue> values)
        {
            // When the instance is unknown to the device manager, every property fails, including
            // the identifier.
            if (!_deviceManager.TryGetBinaryInput(objectId.instance, out var binaryInput))
            {
                _logger.LogTrace(DriverConst.LOG_ID, "Binary input not found: Instance={Instance}", objectId.instance);
                return false;
            }
            switch (property.propertyIdentifier)
            {
                case (int)BacnetPropertyIds.PROP_OBJECT_IDENTIFIER:
                    // Echoes the requested id back unchanged.
                    values.Add(new BacnetValue(objectId));
                    return true;

                case (int)BacnetPropertyIds.PROP_OBJECT_NAME:
                    values.Add(new BacnetValue(binaryInput.Name));
                    return true;

                case (int)BacnetPropertyIds.PROP_PRESENT_VALUE:
                    // The present value is sent as enumerated active (1) / inactive (0), chosen from the online flag.
                    values.Add(new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED, (uint)(binaryInput.IsOnline ? 1 : 0)));
                    return true;

                default:
                    // Any property other than identifier, name and present value is refused here.
                    _logger.LogTrace(DriverConst.LOG_ID, "Unsupported binary input property: {PropertyId}", property.propertyIdentifier);
                    return false;
            }
        }
    }
}
