// Stand-in for the BACnet library's types (see BACnet.csproj): object identifiers, property references,
// application-tagged values, addresses and the standard's enumeration numbers that the modules name.
using System.Net;

namespace System.IO.BACnet;

public enum BacnetObjectTypes : uint
{
    OBJECT_BINARY_INPUT = 3,
    OBJECT_DEVICE = 8,
}

public enum BacnetPropertyIds : uint
{
    PROP_MAX_APDU_LENGTH_ACCEPTED = 62,
    PROP_OBJECT_IDENTIFIER = 75,
    PROP_OBJECT_LIST = 76,
    PROP_OBJECT_NAME = 77,
    PROP_PRESENT_VALUE = 85,
    PROP_PROTOCOL_OBJECT_TYPES_SUPPORTED = 96,
    PROP_PROTOCOL_SERVICES_SUPPORTED = 97,
    PROP_PROTOCOL_VERSION = 98,
    PROP_VENDOR_IDENTIFIER = 120,
    PROP_PROTOCOL_REVISION = 139,
}

public enum BacnetConfirmedServices : byte
{
    SERVICE_CONFIRMED_READ_PROPERTY = 12,
}

public enum BacnetUnconfirmedServices : byte
{
    SERVICE_UNCONFIRMED_I_AM = 0,
    SERVICE_UNCONFIRMED_WHO_IS = 8,
}

public enum BacnetErrorClasses : uint
{
    ERROR_CLASS_DEVICE = 0,
    ERROR_CLASS_OBJECT = 1,
    ERROR_CLASS_PROPERTY = 2,
}

public enum BacnetErrorCodes : uint
{
    ERROR_CODE_UNKNOWN_OBJECT = 31,
    ERROR_CODE_UNKNOWN_PROPERTY = 32,
}

public enum BacnetSegmentations : uint
{
    SEGMENTATION_BOTH = 0,
    SEGMENTATION_NONE = 3,
}

public enum BacnetMaxSegments : byte
{
    MAX_SEG0 = 0,
}

public enum BacnetAddressTypes
{
    None,
    IP,
}

public enum BacnetApplicationTags : byte
{
    BACNET_APPLICATION_TAG_NULL = 0,
    BACNET_APPLICATION_TAG_BOOLEAN = 1,
    BACNET_APPLICATION_TAG_UNSIGNED_INT = 2,
    BACNET_APPLICATION_TAG_SIGNED_INT = 3,
    BACNET_APPLICATION_TAG_CHARACTER_STRING = 7,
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
            string => BacnetApplicationTags.BACNET_APPLICATION_TAG_CHARACTER_STRING,
            Enum => BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED,
            BacnetObjectId => BacnetApplicationTags.BACNET_APPLICATION_TAG_OBJECT_ID,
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
