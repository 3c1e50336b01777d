#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ixraren.Am {

public static class AmServiceLevelsReflection {

    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
        get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static AmServiceLevelsReflection() {
        byte[] descriptorData = global::System.Convert.FromBase64String(
            string.Concat(
                "Ch9hY2ZhL2FtL2FtX3NlcnZpY2VfbGV2ZWxzLnByb3RvEgdhY2ZhLmFtGhth",
                "Y2ZhL2FtL21vZGVscy9sZXZlbHMucHJvdG8aG2FjZmEvYW0vbW9kZWxzL21v",
                "ZGVscy5wcm90bxoiYWNmYS9hbS9tb2RlbHMvYWNjZXNzX3BvaW50cy5wcm90",
                "bxofYWNmYS9hbS9tb2RlbHMvcHJvcGVydGllcy5wcm90bxocZ29vZ2xlL2Fw",
                "aS9hbm5vdGF0aW9ucy5wcm90bxobZ29vZ2xlL3Byb3RvYnVmL2VtcHR5LnBy",
                "b3RvGh5nb29nbGUvcHJvdG9idWYvd3JhcHBlcnMucHJvdG8aH2dvb2dsZS9w",
                "cm90b2J1Zi90aW1lc3RhbXAucHJvdG8iVAoSTGV2ZWxGaWVsZHNJbmNsdWRl",
                "Eh0KFWluY2x1ZGVfYWNjZXNzX3BvaW50cxgBIAEoCBIfChdpbmNsdWRlX2V4",
                "dGVuZGVkX3BhcmFtcxgCIAEoCCK5AQoRTGlzdExldmVsc1JlcXVlc3QSLQoI",
                "aW5jbHVkZXMYASABKAsyGy5hY2ZhLmFtLkxldmVsRmllbGRzSW5jbHVkZRIm",
                "Cgpncm91cF9zb3J0GAIgASgLMhIuYWNmYS5hbS5Hcm91cFNvcnQSKgoMZ3Jv",
                "dXBfZmlsdGVyGAMgASgLMhQuYWNmYS5hbS5Hcm91cEZpbHRlchIhCgV0b2tl",
                "bhgEIAEoCzISLmFjZmEuYW0uUGFnZVRva2VuImcKEkxpc3RMZXZlbHNSZXNw",
                "b25zZRIhCgV0b2tlbhgBIAEoCzISLmFjZmEuYW0uUGFnZVRva2VuEi4KBmxl",
                "dmVscxgCIAMoCzIeLmFjZmEuYW0uQWNjZXNzTGV2ZWxEZXNjcmlwdG9yIh0K",
                "D0dldExldmVsUmVxdWVzdBIKCgJpZBgBIAEoCSJJChFHZXRMZXZlbHNSZXNw",
                "b25zZRI0CgxhY2Nlc3NfbGV2ZWwYASABKAsyHi5hY2ZhLmFtLkFjY2Vzc0xl",
                "dmVsRGVzY3JpcHRvciJKChJDcmVhdGVMZXZlbFJlcXVlc3QSNAoMYWNjZXNz",
                "X2xldmVsGAEgASgLMh4uYWNmYS5hbS5BY2Nlc3NMZXZlbERlc2NyaXB0b3Ii",
                "TAoUQ3JlYXRlTGV2ZWxzUmVzcG9uc2USNAoMYWNjZXNzX2xldmVsGAEgASgL",
                "Mh4uYWNmYS5hbS5BY2Nlc3NMZXZlbERlc2NyaXB0b3Ii0QMKE1VwZGF0ZUxl",
                "dmVsc1JlcXVlc3QSTQoVYWNjZXNzX2xldmVsc19wYWNrZXRzGAEgAygLMi4u",
                "YWNmYS5hbS5VcGRhdGVMZXZlbHNSZXF1ZXN0LkxldmVsVXBkYXRlUGFja2V0",
                "Gn8KEExldmVsQ29sbGVjdGlvbnMSNQoNYWNjZXNzX3BvaW50cxgLIAMoCzIe",
                "LmFjZmEuYW0uQWNjZXNzUG9pbnREZXNjcmlwdG9yEjQKD2V4dGVuZGVkX3Bh",
                "cmFtcxgMIAMoCzIbLmFjZmEuYW0uUHJvcGVydHlEZXNjcmlwdG9yGukBChFM",
                "ZXZlbFVwZGF0ZVBhY2tldBI9CgxhY2Nlc3NfbGV2ZWwYFCABKAsyJS5hY2Zh",
                "LmFtLkFjY2Vzc0xldmVsRGVzY3JpcHRvck5vTGlua3NIABIOCgRndWlkGBUg",
                "ASgJSAASPgoHcmVtb3ZlZBgfIAEoCzItLmFjZmEuYW0uVXBkYXRlTGV2ZWxz",
                "UmVxdWVzdC5MZXZlbENvbGxlY3Rpb25zEjwKBWFkZGVkGCAgASgLMi0uYWNm",
                "YS5hbS5VcGRhdGVMZXZlbHNSZXF1ZXN0LkxldmVsQ29sbGVjdGlvbnNCBwoF",
                "bW9kZWwiTQoUVXBkYXRlTGV2ZWxzUmVzcG9uc2USNQoNYWNjZXNzX2xldmVs",
                "cxgBIAMoCzIeLmFjZmEuYW0uQWNjZXNzTGV2ZWxEZXNjcmlwdG9yIiIKE0Rl",
                "bGV0ZUxldmVsc1JlcXVlc3QSCwoDaWRzGAEgAygJIkYKFERlbGV0ZUxldmVs",
                "c1Jlc3BvbnNlEi4KBmxldmVscxgBIAMoCzIeLmFjZmEuYW0uQWNjZXNzTGV2",
                "ZWxEZXNjcmlwdG9yIpMBChNTdHJlYW1MZXZlbHNSZXF1ZXN0EioKDGdyb3Vw",
                "X2ZpbHRlchgBIAEoCzIULmFjZmEuYW0uR3JvdXBGaWx0ZXISLQoIaW5jbHVk",
                "ZXMYAiABKAsyGy5hY2ZhLmFtLkxldmVsRmllbGRzSW5jbHVkZRIhCgV0b2tl",
                "bhgDIAEoCzISLmFjZmEuYW0uUGFnZVRva2VuImkKFFN0cmVhbUxldmVsc1Jl",
                "c3BvbnNlEi4KBmxldmVscxgBIAMoCzIeLmFjZmEuYW0uQWNjZXNzTGV2ZWxE",
                "ZXNjcmlwdG9yEiEKBXRva2VuGAIgASgLMhIuYWNmYS5hbS5QYWdlVG9rZW4y",
                "0QMKEExldmVsc01hbmFnZW1lbnQSRQoKTGlzdExldmVscxIaLmFjZmEuYW0u",
                "TGlzdExldmVsc1JlcXVlc3QaGy5hY2ZhLmFtLkxpc3RMZXZlbHNSZXNwb25z",
                "ZRJBCglHZXRMZXZlbHMSGC5hY2ZhLmFtLkdldExldmVsUmVxdWVzdBoaLmFj",
                "ZmEuYW0uR2V0TGV2ZWxzUmVzcG9uc2USSgoMQ3JlYXRlTGV2ZWxzEhsuYWNm",
                "YS5hbS5DcmVhdGVMZXZlbFJlcXVlc3QaHS5hY2ZhLmFtLkNyZWF0ZUxldmVs",
                "c1Jlc3BvbnNlEksKDFVwZGF0ZUxldmVscxIcLmFjZmEuYW0uVXBkYXRlTGV2",
                "ZWxzUmVxdWVzdBodLmFjZmEuYW0uVXBkYXRlTGV2ZWxzUmVzcG9uc2USSwoM",
                "RGVsZXRlTGV2ZWxzEhwuYWNmYS5hbS5EZWxldGVMZXZlbHNSZXF1ZXN0Gh0u",
                "YWNmYS5hbS5EZWxldGVMZXZlbHNSZXNwb25zZRJNCgxTdHJlYW1MZXZlbHMS",
                "HC5hY2ZhLmFtLlN0cmVhbUxldmVsc1JlcXVlc3QaHS5hY2ZhLmFtLlN0cmVh",
                "bUxldmVsc1Jlc3BvbnNlMAFiBnByb3RvMw=="));
        descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
            new pbr::FileDescriptor[] {
                global::Ixraren.Am.LevelsReflection.Descriptor,
                global::Ixraren.Am.ModelsReflection.Descriptor,
                global::Ixraren.Am.AccessPointsReflection.Descriptor,
                global::Ixraren.Am.PropertiesReflection.Descriptor,
                global::Google.Api.AnnotationsReflection.Descriptor,
                global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor,
                global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor,
                global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor,
            },
            new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
                new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.LevelFieldsInclude), global::Ixraren.Am.LevelFieldsInclude.Parser, new[] { "IncludeAccessPoints", "IncludeExtendedParams" }, null, null, null, null),
                new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.ListLevelsRequest), global::Ixraren.Am.ListLevelsRequest.Parser, new[] { "Includes", "GroupSort", "GroupFilter", "Token" }, null, null, null, null),
                new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.ListLevelsResponse), global::Ixraren.Am.ListLevelsResponse.Parser, new[] { "Token", "Levels" }, null, null, null, null),
                new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.GetLevelRequest), global::Ixraren.Am.GetLevelRequest.Parser, new[] { "Id" }, null, null, null, null),
                new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.GetLevelsResponse), global::Ixraren.Am.GetLevelsResponse.Parser, new[] { "AccessLevel" }, null, null, null, null),
                new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.CreateLevelRequest), global::Ixraren.Am.CreateLevelRequest.Parser, new[] { "AccessLevel" }, null, null, null, null),
                new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.CreateLevelsResponse), global::Ixraren.Am.CreateLevelsResponse.Parser, new[] { "AccessLevel" }, null, null, null, null),
                new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.UpdateLevelsRequest), global::Ixraren.Am.UpdateLevelsRequest.Parser, new[] { "AccessLevelsPackets" }, null, null, null, new pbr::GeneratedClrTypeInfo[] {
                    new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.UpdateLevelsRequest.Types.LevelCollections), global::Ixraren.Am.UpdateLevelsRequest.Types.LevelCollections.Parser, new[] { "AccessPoints", "ExtendedParams" }, null, null, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.UpdateLevelsRequest.Types.LevelUpdatePacket), global::Ixraren.Am.UpdateLevelsRequest.Types.LevelUpdatePacket.Parser, new[] { "AccessLevel", "Guid", "Removed", "Added" }, new[] { "Model" }, null, null, null) }),
                new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.UpdateLevelsResponse), global::Ixraren.Am.UpdateLevelsResponse.Parser, new[] { "AccessLevels" }, null, null, null, null),
                new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.DeleteLevelsRequest), global::Ixraren.Am.DeleteLevelsRequest.Parser, new[] { "Ids" }, null, null, null, null),
                new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.DeleteLevelsResponse), global::Ixraren.Am.DeleteLevelsResponse.Parser, new[] { "Levels" }, null, null, null, null),
                new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.StreamLevelsRequest), global::Ixraren.Am.StreamLevelsRequest.Parser, new[] { "GroupFilter", "Includes", "Token" }, null, null, null, null),
                new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.StreamLevelsResponse), global::Ixraren.Am.StreamLevelsResponse.Parser, new[] { "Levels", "Token" }, null, null, null, null)
            }));
    }
    #endregion

}

#region Messages
/// <summary>
///     Ключи того, какие поля будут включены обратно в запрос на чтение уровней
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class LevelFieldsInclude : pb::IMessage<LevelFieldsInclude>
#if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
    , pb::IBufferMessage
#endif
{
    private static readonly pb::MessageParser<LevelFieldsInclude> _parser = new pb::MessageParser<LevelFieldsInclude>(() => new LevelFieldsInclude());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<LevelFieldsInclude> Parser {
        get { return _parser; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
        get { return global::Ixraren.Am.AmServiceLevelsReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public LevelFieldsInclude() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public LevelFieldsInclude(LevelFieldsInclude other) : this() {
        includeAccessPoints_ = other.includeAccessPoints_;
        includeExtendedParams_ = other.includeExtendedParams_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public LevelFieldsInclude Clone() {
        return new LevelFieldsInclude(this);
    }

    /// <summary>
    ///     Field number for the "include_access_points" field.
    /// </summary>
    public const int IncludeAccessPointsFieldNumber = 1;
    private bool includeAccessPoints_;

    /// <summary>
    ///     ключ включения обратно точек доступа
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool IncludeAccessPoints {
        get { return includeAccessPoints_; }
        set { includeAccessPoints_ = value; }
    }

    /// <summary>
    ///     Field number for the "include_extended_params" field.
    /// </summary>
    public const int IncludeExtendedParamsFieldNumber = 2;
    private bool includeExtendedParams_;

    /// <summary>
    ///     ключ включения обратно расширенных параметров
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool IncludeExtendedParams {
        get { return includeExtendedParams_; }
        set { includeExtendedParams_ = value; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
        return Equals(other as LevelFieldsInclude);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(LevelFieldsInclude other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }

        if (ReferenceEquals(other, this)) {
            return true;
        }

        if (IncludeAccessPoints != other.IncludeAccessPoints) return false;
        if (IncludeExtendedParams != other.IncludeExtendedParams) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
        var hash = 1;
        if (IncludeAccessPoints != false) hash ^= IncludeAccessPoints.GetHashCode();
        if (IncludeExtendedParams != false) hash ^= IncludeExtendedParams.GetHashCode();
        if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
        }

        return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
#if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
        output.WriteRawMessage(this);
#else
    if (IncludeAccessPoints != false) {
      output.WriteRawTag(8);
      output.WriteBool(IncludeAccessPoints);
    }
    if (IncludeExtendedParams != false) {
      output.WriteRawTag(16);
      output.WriteBool(IncludeExtendedParams);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
#endif
    }

#if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        if (IncludeAccessPoints != false) {
            output.WriteRawTag(8);
            output.WriteBool(IncludeAccessPoints);
        }
        if (IncludeExtendedParams != false) {
            output.WriteRawTag(16);
            output.WriteBool(IncludeExtendedParams);
        }
        if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
        }
    }
#endif

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
        var size = 0;
        if (IncludeAccessPoints != false) {
            size += 1 + 1;
        }

        if (IncludeExtendedParams != false) {
            size += 1 + 1;
        }

        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }

        return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(LevelFieldsInclude other) {
        if (other == null) {
            return;
        }

        if (other.IncludeAccessPoints != false) {
            IncludeAccessPoints = other.IncludeAccessPoints;
        }

        if (other.IncludeExtendedParams != false) {
            IncludeExtendedParams = other.IncludeExtendedParams;
        }

        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
#if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
        input.ReadRawMessage(this);
#else
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch (tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          IncludeAccessPoints = input.ReadBool();
          break;
        }
        case 16: {
          IncludeExtendedParams = input.ReadBool();
          break;
        }
      }
    }
#endif
    }

#if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
            switch (tag) {
                default:
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 8: {
                    IncludeAccessPoints = input.ReadBool();
                    break;
                }
                case 16: {
                    IncludeExtendedParams = input.ReadBool();
                    break;
                }
            }
        }
    }

#endif
}

#endregion

}

#endregion
