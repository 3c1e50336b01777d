using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace Ixraren.Am;

public static class AmServiceBiometricsReflection
{
    private static FileDescriptor descriptor;

    public static FileDescriptor Descriptor
    {
        get { return descriptor; }
    }

    static AmServiceBiometricsReflection()
    {
        byte[] descriptorData = Convert.FromBase64String(string.Concat(
            "CiNhY2ZhL2FtL2FtX3NlcnZpY2VfYmlvbWV0cmljcy5wcm90bxIHYWNmYS5h",
            "bRobYWNmYS9hbS9tb2RlbHMvbW9kZWxzLnByb3RvGiBhY2ZhL2FtL21vZGVs",
            "cy9pZGVudGlmaWVycy5wcm90bxobYWNmYS9hbS9tb2RlbHMvbGV2ZWxzLnBy",
            "b3RvIrUBChZCaW9tZXRyaWNGaWVsZHNJbmNsdWRlEh0KFWluY2x1ZGVfYWNj",
            "ZXNzX2xldmVscxgBIAEoCBIfChdpbmNsdWRlX2V4dGVuZGVkX3BhcmFtcxgC",
            "IAEoCBIcChRpbmNsdWRlX2FjY2Vzc3BvaW50cxgDIAEoCBIZChFpbmNsdWRl",
            "X3RpbWV6b25lcxgEIAEoCBIiChppbmNsdWRlX3RpbWV6b25lX2ludGVydmFs",
            "cxgFIAEoCCIhChNHZXRCaW9tZXRyaWNSZXF1ZXN0EgoKAmlkGAEgASgJIkcK",
            "FEdldEJpb21ldHJpY1Jlc3BvbnNlEi8KCWJpb21ldHJpYxgBIAEoCzIcLmFj",
            "ZmEuYW0uQmlvbWV0cmljRGVzY3JpcHRvciIuChlHZXRQZXJzb25CaW9tZXRy",
            "aWNSZXF1ZXN0EhEKCXBlcnNvbl9pZBgBIAEoCSJNChpHZXRQZXJzb25CaW9t",
            "ZXRyaWNSZXNwb25zZRIvCgliaW9tZXRyaWMYASABKAsyHC5hY2ZhLmFtLkJp",
            "b21ldHJpY0Rlc2NyaXB0b3IiSQoWQ3JlYXRlQmlvbWV0cmljUmVxdWVzdBIv",
            "CgliaW9tZXRyaWMYASABKAsyHC5hY2ZhLmFtLkJpb21ldHJpY0Rlc2NyaXB0",
            "b3IiSgoXQ3JlYXRlQmlvbWV0cmljUmVzcG9uc2USLwoJYmlvbWV0cmljGAEg",
            "ASgLMhwuYWNmYS5hbS5CaW9tZXRyaWNEZXNjcmlwdG9yIiYKF0RlbGV0ZUJp",
            "b21ldHJpY3NSZXF1ZXN0EgsKA2lkcxgBIAMoCSJMChhEZWxldGVCaW9tZXRy",
            "aWNzUmVzcG9uc2USMAoKYmlvbWV0cmljcxgBIAMoCzIcLmFjZmEuYW0uQmlv",
            "bWV0cmljRGVzY3JpcHRvciKbAQoXU3RyZWFtQmlvbWV0cmljc1JlcXVlc3QS",
            "KgoMZ3JvdXBfZmlsdGVyGAEgASgLMhQuYWNmYS5hbS5Hcm91cEZpbHRlchIx",
            "CghpbmNsdWRlcxgCIAEoCzIfLmFjZmEuYW0uQmlvbWV0cmljRmllbGRzSW5j",
            "bHVkZRIhCgV0b2tlbhgDIAEoCzISLmFjZmEuYW0uUGFnZVRva2VuIm8KGFN0",
            "cmVhbUJpb21ldHJpY3NSZXNwb25zZRIwCgpiaW9tZXRyaWNzGAEgAygLMhwu",
            "YWNmYS5hbS5CaW9tZXRyaWNEZXNjcmlwdG9yEiEKBXRva2VuGAIgASgLMhIu",
            "YWNmYS5hbS5QYWdlVG9rZW4i1AEKFUxpc3RCaW9tZXRyaWNzUmVxdWVzdBIm",
            "Cgpncm91cF9zb3J0GAIgASgLMhIuYWNmYS5hbS5Hcm91cFNvcnQSKgoMZ3Jv",
            "dXBfZmlsdGVyGAMgASgLMhQuYWNmYS5hbS5Hcm91cEZpbHRlchIhCgV0b2tl",
            "bhgEIAEoCzISLmFjZmEuYW0uUGFnZVRva2VuEhEKCXBlcnNvbl9pZBgFIAEo",
            "CRIxCghpbmNsdWRlcxgGIAEoCzIfLmFjZmEuYW0uQmlvbWV0cmljRmllbGRz",
            "SW5jbHVkZSJtChZMaXN0QmlvbWV0cmljc1Jlc3BvbnNlEiEKBXRva2VuGAEg",
            "ASgLMhIuYWNmYS5hbS5QYWdlVG9rZW4SMAoKYmlvbWV0cmljcxgCIAMoCzIc",
            "LmFjZmEuYW0uQmlvbWV0cmljRGVzY3JpcHRvciKyAwoWVXBkYXRlQmlvbWV0",
            "cmljUmVxdWVzdBJQChFiaW9tZXRyaWNfcGFja2V0cxgBIAMoCzI1LmFjZmEu",
            "YW0uVXBkYXRlQmlvbWV0cmljUmVxdWVzdC5CaW9tZXRyaWNVcGRhdGVQYWNr",
            "ZXQaTQoUQmlvbWV0cmljQ29sbGVjdGlvbnMSNQoNYWNjZXNzX2xldmVscxgL",
            "IAMoCzIeLmFjZmEuYW0uQWNjZXNzTGV2ZWxEZXNjcmlwdG9yGvYBChVCaW9t",
            "ZXRyaWNVcGRhdGVQYWNrZXQSOAoJYmlvbWV0cmljGBQgASgLMiMuYWNmYS5h",
            "bS5CaW9tZXRyaWNEZXNjcmlwdG9yTm9MaW5rc0gAEg4KBGd1aWQYFSABKAlI",
            "ABJFCgdyZW1vdmVkGB8gASgLMjQuYWNmYS5hbS5VcGRhdGVCaW9tZXRyaWNS",
            "ZXF1ZXN0LkJpb21ldHJpY0NvbGxlY3Rpb25zEkMKBWFkZGVkGCAgASgLMjQu",
            "YWNmYS5hbS5VcGRhdGVCaW9tZXRyaWNSZXF1ZXN0LkJpb21ldHJpY0NvbGxl",
            "Y3Rpb25zQgcKBW1vZGVsIksKF1VwZGF0ZUJpb21ldHJpY1Jlc3BvbnNlEjAK",
            "CmJpb21ldHJpY3MYASADKAsyHC5hY2ZhLmFtLkJpb21ldHJpY0Rlc2NyaXB0",
            "b3IyywUKFEJpb21ldHJpY3NNYW5hZ2VtZW50ElEKDkxpc3RCaW9tZXRyaWNz",
            "Eh4uYWNmYS5hbS5MaXN0QmlvbWV0cmljc1JlcXVlc3QaHy5hY2ZhLmFtLkxp",
            "c3RCaW9tZXRyaWNzUmVzcG9uc2USVQoSTGlzdEJpb21ldHJpY3NNZXRhEh4u",
            "YWNmYS5hbS5MaXN0QmlvbWV0cmljc1JlcXVlc3QaHy5hY2ZhLmFtLkxpc3RC",
            "aW9tZXRyaWNzUmVzcG9uc2USSwoMR2V0QmlvbWV0cmljEhwuYWNmYS5hbS5H",
            "ZXRCaW9tZXRyaWNSZXF1ZXN0Gh0uYWNmYS5hbS5HZXRCaW9tZXRyaWNSZXNw",
            "b25zZRJdChJHZXRQZXJzb25CaW9tZXRyaWMSIi5hY2ZhLmFtLkdldFBlcnNv",
            "bkJpb21ldHJpY1JlcXVlc3QaIy5hY2ZhLmFtLkdldFBlcnNvbkJpb21ldHJp",
            "Y1Jlc3BvbnNlElQKD0NyZWF0ZUJpb21ldHJpYxIfLmFjZmEuYW0uQ3JlYXRl",
            "QmlvbWV0cmljUmVxdWVzdBogLmFjZmEuYW0uQ3JlYXRlQmlvbWV0cmljUmVz",
            "cG9uc2USVAoPVXBkYXRlQmlvbWV0cmljEh8uYWNmYS5hbS5VcGRhdGVCaW9t",
            "ZXRyaWNSZXF1ZXN0GiAuYWNmYS5hbS5VcGRhdGVCaW9tZXRyaWNSZXNwb25z",
            "ZRJWCg9EZWxldGVCaW9tZXRyaWMSIC5hY2ZhLmFtLkRlbGV0ZUJpb21ldHJp",
            "Y3NSZXF1ZXN0GiEuYWNmYS5hbS5EZWxldGVCaW9tZXRyaWNzUmVzcG9uc2US",
            "WQoQU3RyZWFtQmlvbWV0cmljcxIgLmFjZmEuYW0uU3RyZWFtQmlvbWV0cmlj",
            "c1JlcXVlc3QaIS5hY2ZhLmFtLlN0cmVhbUJpb21ldHJpY3NSZXNwb25zZTAB",
            "YgZwcm90bzM="));

        descriptor = FileDescriptor.FromGeneratedCode(descriptorData,
            new FileDescriptor[] { ModelsReflection.Descriptor, IdentifiersReflection.Descriptor, LevelsReflection.Descriptor },
            new GeneratedClrTypeInfo(null, null, new GeneratedClrTypeInfo[]
            {
                new GeneratedClrTypeInfo(typeof(BiometricFieldsInclude), BiometricFieldsInclude.Parser,
                    new[] { "IncludeAccessLevels", "IncludeExtendedParams", "IncludeAccesspoints", "IncludeTimezones", "IncludeTimezoneIntervals" }, null, null, null, null),
                new GeneratedClrTypeInfo(typeof(GetBiometricRequest), GetBiometricRequest.Parser, new[] { "Id" }, null, null, null, null),
                new GeneratedClrTypeInfo(typeof(GetBiometricResponse), GetBiometricResponse.Parser, new[] { "Biometric" }, null, null, null, null),
                new GeneratedClrTypeInfo(typeof(GetPersonBiometricRequest), GetPersonBiometricRequest.Parser, new[] { "PersonId" }, null, null, null, null),
                new GeneratedClrTypeInfo(typeof(GetPersonBiometricResponse), GetPersonBiometricResponse.Parser, new[] { "Biometric" }, null, null, null, null),
                new GeneratedClrTypeInfo(typeof(CreateBiometricRequest), CreateBiometricRequest.Parser, new[] { "Biometric" }, null, null, null, null),
                new GeneratedClrTypeInfo(typeof(CreateBiometricResponse), CreateBiometricResponse.Parser, new[] { "Biometric" }, null, null, null, null),
                new GeneratedClrTypeInfo(typeof(DeleteBiometricsRequest), DeleteBiometricsRequest.Parser, new[] { "Ids" }, null, null, null, null),
                new GeneratedClrTypeInfo(typeof(DeleteBiometricsResponse), DeleteBiometricsResponse.Parser, new[] { "Biometrics" }, null, null, null, null),
                new GeneratedClrTypeInfo(typeof(StreamBiometricsRequest), StreamBiometricsRequest.Parser, new[] { "GroupFilter", "Includes", "Token" }, null, null, null, null),
                new GeneratedClrTypeInfo(typeof(StreamBiometricsResponse), StreamBiometricsResponse.Parser, new[] { "Biometrics", "Token" }, null, null, null, null),
                new GeneratedClrTypeInfo(typeof(ListBiometricsRequest), ListBiometricsRequest.Parser, new[] { "GroupSort", "GroupFilter", "Token", "PersonId", "Includes" }, null, null, null, null),
                new GeneratedClrTypeInfo(typeof(ListBiometricsResponse), ListBiometricsResponse.Parser, new[] { "Token", "Biometrics" }, null, null, null, null),
                new GeneratedClrTypeInfo(typeof(UpdateBiometricRequest), UpdateBiometricRequest.Parser, new[] { "BiometricPackets" }, null, null, null, new GeneratedClrTypeInfo[]
                {
                    new GeneratedClrTypeInfo(typeof(UpdateBiometricRequest.Types.BiometricCollections), UpdateBiometricRequest.Types.BiometricCollections.Parser, new[] { "AccessLevels" }, null, null, null, null),
                    new GeneratedClrTypeInfo(typeof(UpdateBiometricRequest.Types.BiometricUpdatePacket), UpdateBiometricRequest.Types.BiometricUpdatePacket.Parser, new[] { "Biometric", "Guid", "Removed", "Added" }, new[] { "Model" }, null, null, null)
                }),
                new GeneratedClrTypeInfo(typeof(UpdateBiometricResponse), UpdateBiometricResponse.Parser, new[] { "Biometrics" }, null, null, null, null)
            }));
    }
}

#region Messages
[DebuggerDisplay("{ToString(),nq}")]
public sealed class BiometricFieldsInclude : IMessage<BiometricFieldsInclude>, IEquatable<BiometricFieldsInclude>, IDeepCloneable<BiometricFieldsInclude>, IBufferMessage
{
    private static readonly MessageParser<BiometricFieldsInclude> _parser = new MessageParser<BiometricFieldsInclude>(() => new BiometricFieldsInclude());

    private UnknownFieldSet _unknownFields;

    public const int IncludeAccessLevelsFieldNumber = 1;
    private bool includeAccessLevels_;

    public const int IncludeExtendedParamsFieldNumber = 2;
    private bool includeExtendedParams_;

    public const int IncludeAccesspointsFieldNumber = 3;
    private bool includeAccesspoints_;

    public const int IncludeTimezonesFieldNumber = 4;
    private bool includeTimezones_;

    public const int IncludeTimezoneIntervalsFieldNumber = 5;
    private bool includeTimezoneIntervals_;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageParser<BiometricFieldsInclude> Parser
    {
        get { return _parser; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageDescriptor Descriptor
    {
        get { return AmServiceBiometricsReflection.Descriptor.MessageTypes[0]; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor
    {
        get { return Descriptor; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public BiometricFieldsInclude()
    {
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public BiometricFieldsInclude(BiometricFieldsInclude other) : this()
    {
        includeAccessLevels_ = other.includeAccessLevels_;
        includeExtendedParams_ = other.includeExtendedParams_;
        includeAccesspoints_ = other.includeAccesspoints_;
        includeTimezones_ = other.includeTimezones_;
        includeTimezoneIntervals_ = other.includeTimezoneIntervals_;
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public BiometricFieldsInclude Clone()
    {
        return new BiometricFieldsInclude(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool IncludeAccessLevels
    {
        get { return includeAccessLevels_; }
        set { includeAccessLevels_ = value; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool IncludeExtendedParams
    {
        get { return includeExtendedParams_; }
        set { includeExtendedParams_ = value; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool IncludeAccesspoints
    {
        get { return includeAccesspoints_; }
        set { includeAccesspoints_ = value; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool IncludeTimezones
    {
        get { return includeTimezones_; }
        set { includeTimezones_ = value; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool IncludeTimezoneIntervals
    {
        get { return includeTimezoneIntervals_; }
        set { includeTimezoneIntervals_ = value; }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as BiometricFieldsInclude);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(BiometricFieldsInclude other)
    {
        if (ReferenceEquals(other, null))
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        if (IncludeAccessLevels != other.IncludeAccessLevels) return false;
        if (IncludeExtendedParams != other.IncludeExtendedParams) return false;
        if (IncludeAccesspoints != other.IncludeAccesspoints) return false;
        if (IncludeTimezones != other.IncludeTimezones) return false;
        if (IncludeTimezoneIntervals != other.IncludeTimezoneIntervals) return false;
        return object.Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (IncludeAccessLevels) hash ^= IncludeAccessLevels.GetHashCode();
        if (IncludeExtendedParams) hash ^= IncludeExtendedParams.GetHashCode();
        if (IncludeAccesspoints) hash ^= IncludeAccesspoints.GetHashCode();
        if (IncludeTimezones) hash ^= IncludeTimezones.GetHashCode();
        if (IncludeTimezoneIntervals) hash ^= IncludeTimezoneIntervals.GetHashCode();
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (IncludeAccessLevels)
        {
            output.WriteRawTag(8);
            output.WriteBool(IncludeAccessLevels);
        }
        if (IncludeExtendedParams)
        {
            output.WriteRawTag(16);
            output.WriteBool(IncludeExtendedParams);
        }
        if (IncludeAccesspoints)
        {
            output.WriteRawTag(24);
            output.WriteBool(IncludeAccesspoints);
        }
        if (IncludeTimezones)
        {
            output.WriteRawTag(32);
            output.WriteBool(IncludeTimezones);
        }
        if (IncludeTimezoneIntervals)
        {
            output.WriteRawTag(40);
            output.WriteBool(IncludeTimezoneIntervals);
        }
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (IncludeAccessLevels) size += 2;
        if (IncludeExtendedParams) size += 2;
        if (IncludeAccesspoints) size += 2;
        if (IncludeTimezones) size += 2;
        if (IncludeTimezoneIntervals) size += 2;
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(BiometricFieldsInclude other)
    {
        if (other == null)
        {
            return;
        }
        if (other.IncludeAccessLevels) IncludeAccessLevels = other.IncludeAccessLevels;
        if (other.IncludeExtendedParams) IncludeExtendedParams = other.IncludeExtendedParams;
        if (other.IncludeAccesspoints) IncludeAccesspoints = other.IncludeAccesspoints;
        if (other.IncludeTimezones) IncludeTimezones = other.IncludeTimezones;
        if (other.IncludeTimezoneIntervals) IncludeTimezoneIntervals = other.IncludeTimezoneIntervals;
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            switch (tag)
            {
                case 8:
                    IncludeAccessLevels = input.ReadBool();
                    break;
                case 16:
                    IncludeExtendedParams = input.ReadBool();
                    break;
                case 24:
                    IncludeAccesspoints = input.ReadBool();
                    break;
                case 32:
                    IncludeTimezones = input.ReadBool();
                    break;
                case 40:
                    IncludeTimezoneIntervals = input.ReadBool();
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}
#endregion
