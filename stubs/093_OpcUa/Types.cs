// Stand-in for the OPC UA client library's value types (see Opc.Ua.csproj).
using System.ComponentModel;
using System.Globalization;

namespace Opc.Ua;

public enum NodeClass
{
    Unspecified = 0,
    Object = 1,
    Variable = 2,
    Method = 4,
    ObjectType = 8,
    VariableType = 16,
    ReferenceType = 32,
    DataType = 64,
    View = 128
}

public enum BuiltInType
{
    /// <summary>
    /// Only the members up to DateTime and the abstract Number, Integer and UInteger exist in this
    /// stub; the library's BuiltInType also has Guid, ByteString, NodeId, StatusCode,
    /// LocalizedText, ExtensionObject and the other types between them, and Enumeration after them.
    /// </summary>
    Null, Boolean, SByte, Byte, Int16, UInt16, Int32, UInt32, Int64, UInt64, Float, Double, String, DateTime,
    Number = 26, Integer = 27, UInteger = 28
}

public enum MessageSecurityMode
{
    Invalid = 0,
    None = 1,
    Sign = 2,
    SignAndEncrypt = 3
}

public static class ValueRanks
{
    public const int ScalarOrOneDimension = -3;
    public const int Any = -2;
    public const int Scalar = -1;
    public const int OneOrMoreDimensions = 0;
    public const int OneDimension = 1;
    public const int TwoDimensions = 2;
}

public static class AccessLevels
{
    public const byte CurrentRead = 1;
    public const byte CurrentWrite = 2;
    public const byte HistoryRead = 4;
    public const byte HistoryWrite = 8;
    public const byte SemanticChange = 16;
    public const byte StatusWrite = 32;
    public const byte TimestampWrite = 64;
}

public static class EventNotifiers
{
    public const byte SubscribeToEvents = 1;
    public const byte HistoryRead = 4;
    public const byte HistoryWrite = 8;
}

/// <summary>
/// A node id in its text form: "i=85" in namespace 0, "ns=2;s=Plant.Temperature" and the like.
/// </summary>
public class ExpandedNodeId : IEquatable<ExpandedNodeId>
{
    private readonly string _text;

    public ExpandedNodeId(uint value) => _text = "i=" + value;

    public ExpandedNodeId(string text)
    {
        if (string.IsNullOrWhiteSpace(text) || !text.Split(';').Last().Contains('='))
        {
            throw new ServiceResultException(StatusCodes.BadNodeIdInvalid, $"Invalid node id \"{text}\"");
        }
        _text = text.Trim();
    }

    /// <summary>
    /// Two ids are equal here only when their trimmed texts match, so "i=85" and "ns=0;i=85"
    /// differ, unlike the library, which compares the parsed namespace and identifier and finds
    /// them equal.
    /// </summary>
    public bool Equals(ExpandedNodeId? other) => other is not null && other._text == _text;

    public override bool Equals(object? obj) => Equals(obj as ExpandedNodeId);

    public override int GetHashCode() => _text.GetHashCode();

    public override string ToString() => _text;
}

public class LocalizedText(string? text)
{
    public string Text { get; } = text ?? string.Empty;

    public override string ToString() => Text;
}

public class QualifiedName(string name)
{
    /// <summary>
    /// The name carries no namespace index in this stub, unlike the library's QualifiedName, which
    /// holds one beside its name.
    /// </summary>
    public string Name { get; } = name;

    public override string ToString() => Name;
}

public static class StatusCodes
{
    public const uint Good = 0;
    public const uint UncertainLastUsableValue = 0x40900000;
    public const uint BadUnexpectedError = 0x80010000;
    public const uint BadCommunicationError = 0x80050000;
    public const uint BadTimeout = 0x800A0000;
    public const uint BadIdentityTokenRejected = 0x80210000;
    public const uint BadNodeIdInvalid = 0x80330000;
    public const uint BadNodeIdUnknown = 0x80340000;
    public const uint BadNotWritable = 0x803B0000;
    public const uint BadTypeMismatch = 0x80740000;
    public const uint BadSecurityModeRejected = 0x80540000;
    public const uint BadSecurityPolicyRejected = 0x80550000;
    public const uint BadConnectionClosed = 0x80AE0000;
}

/// <summary>
/// The two top bits of a status code give its severity: 00 good, 01 uncertain, 10 bad.
/// </summary>
public readonly struct StatusCode(uint code)
{
    public uint Code { get; } = code;

    public static implicit operator StatusCode(uint code) => new(code);

    public static implicit operator uint(StatusCode code) => code.Code;

    public static bool IsGood(StatusCode code) => (code.Code & 0xC0000000) == 0;

    public static bool IsUncertain(StatusCode code) => (code.Code & 0xC0000000) == 0x40000000;

    public static bool IsBad(StatusCode code) => (code.Code & 0x80000000) != 0;

    public override string ToString() => $"0x{Code:X8}";
}

public class ServiceResult(StatusCode code, string? text = null)
{
    public StatusCode StatusCode { get; } = code;

    public static bool IsBad(ServiceResult? result) => result is not null && StatusCode.IsBad(result.StatusCode);

    public override string ToString() => text is null ? StatusCode.ToString() : $"{StatusCode} {text}";
}

public class ServiceResultException(uint code, string message) : Exception(message)
{
    public uint StatusCode { get; } = code;
}

public class TypeInfo(BuiltInType builtInType)
{
    public BuiltInType BuiltInType { get; } = builtInType;
}

/// <summary>
/// A value with its built-in type; a null or unsupported value has no type info.
/// </summary>
public readonly struct Variant(object? value)
{
    public object? Value { get; } = value;

    public TypeInfo? TypeInfo => Value is null ? null : Enum.TryParse<BuiltInType>(Value is float ? "Float" : Value is DateTime ? "DateTime" : Value.GetType().Name, out var type) ? new TypeInfo(type) : null;

    /// <summary>
    /// The value read from its text by the converter of the given type.
    /// </summary>
    internal static Variant Parse(BuiltInType type, string text)
    {
        var clr = Wire.ClrType(type) ?? throw new ServiceResultException(StatusCodes.BadTypeMismatch, $"No value of type {type}");
        try
        {
            return new Variant(TypeDescriptor.GetConverter(clr).ConvertFromString(null, CultureInfo.InvariantCulture, text));
        }
        catch (Exception ex) when (ex is FormatException || ex.InnerException is FormatException or OverflowException)
        {
            throw new ServiceResultException(StatusCodes.BadTypeMismatch, $"\"{text}\" is no {type}");
        }
    }

    public override string ToString() => Value is DateTime time ? time.ToString("O", CultureInfo.InvariantCulture) : Convert.ToString(Value, CultureInfo.InvariantCulture) ?? string.Empty;
}

public class DataValue(Variant value, StatusCode statusCode, DateTime sourceTimestamp)
{
    public Variant WrappedValue { get; } = value;

    public StatusCode StatusCode { get; } = statusCode;

    public DateTime SourceTimestamp { get; } = sourceTimestamp;

    public T GetValue<T>(T defaultValue) => WrappedValue.Value is T value ? value : defaultValue;

    public override string ToString() => WrappedValue.ToString();
}

/// <summary>
/// The client application's identity, sent to the server when a session is opened.
/// </summary>
public class ApplicationConfiguration
{
    public string ApplicationName { get; set; } = string.Empty;
}
