// Stand-in for the BACnet library's types (see BACnet.csproj): object identifiers, property references,
// application-tagged values, addresses and the standard's enumeration numbers that the modules name.
using System.Net;

namespace System.IO.BACnet;

public enum BacnetObjectTypes : uint
{
    OBJECT_ANALOG_INPUT = 0,
    OBJECT_ANALOG_OUTPUT = 1,
    OBJECT_ANALOG_VALUE = 2,
    OBJECT_BINARY_INPUT = 3,
    OBJECT_BINARY_VALUE = 5,
    OBJECT_DEVICE = 8,
    /// <summary>One past the 10-bit object types: no type.</summary>
    MAX_BACNET_OBJECT_TYPE = 1024,
}

public enum BacnetPropertyIds : uint
{
    PROP_ALL = 8,
    PROP_MAX_APDU_LENGTH_ACCEPTED = 62,
    PROP_OBJECT_IDENTIFIER = 75,
    PROP_OBJECT_LIST = 76,
    PROP_OBJECT_NAME = 77,
    PROP_OBJECT_TYPE = 79,
    PROP_PRESENT_VALUE = 85,
    PROP_PROTOCOL_OBJECT_TYPES_SUPPORTED = 96,
    PROP_PROTOCOL_SERVICES_SUPPORTED = 97,
    PROP_PROTOCOL_VERSION = 98,
    PROP_STATUS_FLAGS = 111,
    PROP_VENDOR_IDENTIFIER = 120,
    PROP_PROTOCOL_REVISION = 139,
    PROP_PROPERTY_LIST = 371,
}

public enum BacnetConfirmedServices : byte
{
    SERVICE_CONFIRMED_COV_NOTIFICATION = 1,
    SERVICE_CONFIRMED_SUBSCRIBE_COV = 5,
    SERVICE_CONFIRMED_READ_PROPERTY = 12,
    SERVICE_CONFIRMED_READ_PROP_MULTIPLE = 14,
    SERVICE_CONFIRMED_WRITE_PROPERTY = 15,
}

public enum BacnetUnconfirmedServices : byte
{
    SERVICE_UNCONFIRMED_I_AM = 0,
    SERVICE_UNCONFIRMED_COV_NOTIFICATION = 2,
    SERVICE_UNCONFIRMED_WHO_IS = 8,
}

public enum BacnetErrorClasses : uint
{
    ERROR_CLASS_DEVICE = 0,
    ERROR_CLASS_OBJECT = 1,
    ERROR_CLASS_PROPERTY = 2,
    ERROR_CLASS_SERVICES = 5,
}

public enum BacnetErrorCodes : uint
{
    ERROR_CODE_UNKNOWN_OBJECT = 31,
    ERROR_CODE_INVALID_DATA_TYPE = 9,
    ERROR_CODE_UNKNOWN_PROPERTY = 32,
    ERROR_CODE_VALUE_OUT_OF_RANGE = 37,
    ERROR_CODE_WRITE_ACCESS_DENIED = 40,
}

public enum BacnetSegmentations : uint
{
    SEGMENTATION_BOTH = 0,
    SEGMENTATION_NONE = 3,
}

/// <summary>The segments a device accepts, as the 3 bits of a confirmed request's header carry them.</summary>
public enum BacnetMaxSegments : byte
{
    MAX_SEG0 = 0,
    MAX_SEG2 = 1,
    MAX_SEG4 = 2,
    MAX_SEG8 = 3,
    MAX_SEG16 = 4,
    MAX_SEG32 = 5,
    MAX_SEG64 = 6,
    MAX_SEG65 = 7,
}

public enum BacnetAddressTypes
{
    None,
    IP,
    IPV6,
    PTP,
    MSTP,
    SC,
}

public enum BacnetApplicationTags : byte
{
    BACNET_APPLICATION_TAG_NULL = 0,
    BACNET_APPLICATION_TAG_BOOLEAN = 1,
    BACNET_APPLICATION_TAG_UNSIGNED_INT = 2,
    BACNET_APPLICATION_TAG_SIGNED_INT = 3,
    BACNET_APPLICATION_TAG_REAL = 4,
    BACNET_APPLICATION_TAG_DOUBLE = 5,
    BACNET_APPLICATION_TAG_CHARACTER_STRING = 7,
    BACNET_APPLICATION_TAG_BIT_STRING = 8,
    BACNET_APPLICATION_TAG_ENUMERATED = 9,
    BACNET_APPLICATION_TAG_OBJECT_ID = 12,
}

/// <summary>Segmentation state of a long answer; this stand-in never segments, so callers pass null.</summary>
public class Segmentation
{
}

public struct BacnetObjectId
{
    public BacnetObjectTypes type;
    public uint instance;

    public BacnetObjectId(BacnetObjectTypes type, uint instance)
    {
        this.type = type;
        this.instance = instance;
    }

    public BacnetObjectTypes Type => type;
    public uint Instance => instance;

    public override string ToString() => $"{type}:{instance}";
}

public struct BacnetPropertyReference
{
    public uint propertyIdentifier;
    public uint propertyArrayIndex;

    public BacnetPropertyReference(uint id, uint arrayIndex)
    {
        propertyIdentifier = id;
        propertyArrayIndex = arrayIndex;
    }
}

/// <summary>A bit string such as the supported object types and services, bit 0 first.</summary>
public struct BacnetBitString
{
    private List<bool> _bits;

    public void SetBit(byte bitNumber, bool value)
    {
        _bits ??= [];
        while (_bits.Count <= bitNumber)
            _bits.Add(false);
        _bits[bitNumber] = value;
    }

    /// <summary>The number of unused bits in the last byte, then the bits, bit 0 the first byte's highest.</summary>
    internal byte[] Encode()
    {
        var bits = _bits ?? [];
        var bytes = new byte[1 + (bits.Count + 7) / 8];
        bytes[0] = (byte)((8 - bits.Count % 8) % 8);
        for (var i = 0; i < bits.Count; i++)
            if (bits[i])
                bytes[1 + i / 8] |= (byte)(0x80 >> (i % 8));
        return bytes;
    }

    internal static BacnetBitString Decode(byte[] buffer, int offset, uint length)
    {
        var bitString = new BacnetBitString { _bits = [] };
        for (var i = 0; i < (int)(length - 1) * 8 - buffer[offset]; i++)
            bitString._bits.Add((buffer[offset + 1 + i / 8] & (0x80 >> (i % 8))) != 0);
        return bitString;
    }

    public override string ToString() => string.Concat((_bits ?? []).Select(b => b ? '1' : '0'));
}

public struct BacnetValue
{
    public BacnetApplicationTags Tag;
    public object Value;

    public BacnetValue(BacnetApplicationTags tag, object value)
    {
        Tag = tag;
        Value = value;
    }

    /// <summary>The tag follows the value's type, as the standard's application tags map them.</summary>
    public BacnetValue(object value)
    {
        Value = value;
        Tag = value switch
        {
            null => BacnetApplicationTags.BACNET_APPLICATION_TAG_NULL,
            bool => BacnetApplicationTags.BACNET_APPLICATION_TAG_BOOLEAN,
            uint or ushort or byte or ulong => BacnetApplicationTags.BACNET_APPLICATION_TAG_UNSIGNED_INT,
            int or short or long => BacnetApplicationTags.BACNET_APPLICATION_TAG_SIGNED_INT,
            float => BacnetApplicationTags.BACNET_APPLICATION_TAG_REAL,
            double => BacnetApplicationTags.BACNET_APPLICATION_TAG_DOUBLE,
            string => BacnetApplicationTags.BACNET_APPLICATION_TAG_CHARACTER_STRING,
            Enum => BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED,
            BacnetObjectId => BacnetApplicationTags.BACNET_APPLICATION_TAG_OBJECT_ID,
            BacnetBitString => BacnetApplicationTags.BACNET_APPLICATION_TAG_BIT_STRING,
            _ => throw new ArgumentException($"No application tag for {value.GetType()}"),
        };
    }

    public override string ToString() => Value?.ToString() ?? "null";
}

public class BacnetAddress
{
    public BacnetAddressTypes type;
    public IPEndPoint EndPoint;

    /// <summary>An IP address written as ADDRESS:PORT.</summary>
    public BacnetAddress(BacnetAddressTypes addressType, string address)
    {
        type = addressType;
        EndPoint = IPEndPoint.Parse(address);
    }

    public BacnetAddress(IPEndPoint endPoint)
    {
        type = BacnetAddressTypes.IP;
        EndPoint = endPoint;
    }

    public override string ToString() => EndPoint.ToString();
}

/// <summary>One property's values; null values stand for an error the device gave for that property.</summary>
public struct BacnetPropertyValue
{
    public BacnetPropertyReference property;
    public IList<BacnetValue> value;
}

/// <summary>The properties of one object that a ReadPropertyMultiple asks for.</summary>
public struct BacnetReadAccessSpecification
{
    public BacnetObjectId objectIdentifier;
    public IList<BacnetPropertyReference> propertyReferences;

    public BacnetReadAccessSpecification(BacnetObjectId objectId, IList<BacnetPropertyReference> properties)
    {
        objectIdentifier = objectId;
        propertyReferences = properties;
    }
}

/// <summary>The properties of one object that a ReadPropertyMultiple answers with.</summary>
public struct BacnetReadAccessResult
{
    public BacnetObjectId objectIdentifier;
    public IList<BacnetPropertyValue> values;

    public BacnetReadAccessResult(BacnetObjectId objectId, IList<BacnetPropertyValue> values)
    {
        objectIdentifier = objectId;
        this.values = values;
    }
}

/// <summary>An event notification's content; no stand-in sends event notifications, so it carries nothing.</summary>
public class BacnetEventNotificationData
{
}

/// <summary>The properties to read of one object type, as the property-description files list them.</summary>
public class BacnetObjectDescription
{
    public BacnetObjectTypes typeId;
    public List<BacnetPropertyIds> propsId;
}

/// <summary>An MS/TP serial line, which no stand-in serves: its own station address only.</summary>
public class BacnetMstpProtocolTransport
{
    public int SourceAddress { get; } = -1;
}
