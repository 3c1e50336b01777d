/*
 * Defines the descriptor for a protobuf service file and the GetMessagesRequest message with its
 * binary wire handling. ProtocolInfoReflection builds the file descriptor once, from embedded
 * bytes plus five dependency descriptors, and binds each listed CLR message type to its parser and
 * property names in a fixed order. GetMessagesRequest.Descriptor looks itself up by position in
 * that order. GetMessagesRequest holds four fields (repeated Any terms, repeated string detail
 * codes, an optional QueryDescription sub-message and a bool) plus any fields it did not
 * recognise. Writing runs WriteTo then InternalWriteTo, reading runs MergeFrom(CodedInputStream)
 * then InternalMergeFrom, and CalculateSize must agree byte for byte with what InternalWriteTo
 * emits.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services {

  /// <summary>
  /// Holds the single file descriptor that the message types in this namespace use for reflection,
  /// JSON formatting and diagnostic strings.
  /// </summary>
  public static class ProtocolInfoReflection {
    /// <summary>
    /// Assigned only by the static constructor below and never reassigned afterwards.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Reading this runs the static constructor first, so callers see the built descriptor, or a
    /// TypeInitializationException if building it failed.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }

    /// <summary>
    /// Runs once, before the first access to any static member. It reads the Descriptor of each
    /// dependency, which forces those reflection classes to initialise before this one.
    /// </summary>
    static ProtocolInfoReflection() {
      // The concatenated Base64 chunks form one byte array that FromGeneratedCode parses as this
      // file's descriptor. Any edit to a chunk changes those bytes, and a malformed string makes
      // FromBase64String throw inside the type initialiser.
      byte[] descriptorData = global::System.Convert.FromBase64String(
              string.Concat(
                  "Chxwcm90b2NvbC9wcm90b2NvbF9pbmZvLnByb3RvEh5lc3Byb20udGF1cnVz",
                  "LmdycGMudjEucHJvdG9jb2waH2dvb2dsZS9wcm90b2J1Zi90aW1lc3RhbXAu",
                  "cHJvdG8aHmdvb2dsZS9wcm90b2J1Zi93cmFwcGVycy5wcm90bxoZZ29vZ2xl",
                  "L3Byb3RvYnVmL2FueS5wcm90bxoMY29tbW9uLnByb3RvGhVtZXNzYWdlcy9j",
                  "b21tb24ucHJvdG8irAEKEkdldE1lc3NhZ2VzUmVxdWVzdBIjCgV0ZXJtcxgB",
                  "IAMoCzIULmdvb2dsZS5wcm90b2J1Zi5BbnkSFAoMZGV0YWlsX2NvZGVzGAIg",
                  "AygJEkIKEXF1ZXJ5X2Rlc2NyaXB0aW9uGAMgASgLMicuZXNwcm9tLnRhdXJ1",
                  "cy5ncnBjLnYxLlF1ZXJ5RGVzY3JpcHRpb24SFwoPaW5jbHVkZV9yZW1vdmVk",
                  "GAQgASgIIlcKE0dldE1lc3NhZ2VzUmVzcG9uc2USQAoHbWVzc2FnZRgBIAEo",
                  "CzIvLmVzcHJvbS50YXVydXMuZ3JwYy52MS5wcm90b2NvbC5Qcm90b2NvbE1l",
                  "c3NhZ2UiIwohR2V0TGFzdFByb3RvY29sTWVzc2FnZUluZm9SZXF1ZXN0Ik4K",
                  "IkdldExhc3RQcm90b2NvbE1lc3NhZ2VJbmZvUmVzcG9uc2USKAoDZ2lkGAEg",
                  "ASgLMhsuZ29vZ2xlLnByb3RvYnVmLkludDY0VmFsdWUiJQoPQXR0YWNoZWRD",
                  "YW1lcmFzEhIKCmNhbWVyYV9pZHMYASADKAUiHgoNQXR0YWNoZWRJbWFnZRIN",
                  "CgVpbWFnZRgBIAEoDCKaBQoPUHJvdG9jb2xNZXNzYWdlEgsKA2dpZBgBIAEo",
                  "AxIKCgJpZBgCIAEoBRISCgpzZXNzaW9uX2lkGAMgASgFEhkKEXNlcnZlcl9z",
                  "ZXNzaW9uX2lkGAQgASgFEigKBHRpbWUYBSABKAsyGi5nb29nbGUucHJvdG9i",
                  "dWYuVGltZXN0YW1wEhgKEHNvdXJjZV9kZXZpY2VfaWQYBiABKAUSFgoOZGV2",
                  "aWNlX3R5cGVfaWQYByABKAUSFwoPbWVzc2FnZV90eXBlX2lkGAggASgFEhoK",
                  "Em1lc3NhZ2VfcHJvZmlsZV9pZBgJIAEoBRJBCgxtZXNzYWdlX2tpbmQYCiAB",
                  "KA4yKy5lc3Byb20udGF1cnVzLmdycGMudjEubWVzc2FnZXMuTWVzc2FnZUtp",
                  "bmQSEAoIcHJpb3JpdHkYCyABKAUSMgoMbWVzc2FnZV90ZXh0GAwgASgLMhwu",
                  "Z29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlEi4KCGNvbW1lbnRzGA0gASgL",
                  "MhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlEi8KCnV0Y19vZmZzZXQY",
                  "DiABKAsyGy5nb29nbGUucHJvdG9idWYuSW50MzJWYWx1ZRIvCgthY3R1YWxf",
                  "dGltZRgPIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASTQoHZGV0",
                  "YWlscxgQIAMoCzI8LmVzcHJvbS50YXVydXMuZ3JwYy52MS5wcm90b2NvbC5Q",
                  "cm90b2NvbE1lc3NhZ2UuRGV0YWlsc0VudHJ5GkQKDERldGFpbHNFbnRyeRIL",
                  "CgNrZXkYASABKAkSIwoFdmFsdWUYAiABKAsyFC5nb29nbGUucHJvdG9idWYu",
                  "QW55OgI4ASI7CidQcm90b2NvbE1lc3NhZ2VCeUxhc3RHbG9iYWxJZFNlYXJj",
                  "aFRlcm0SEAoIbGFzdF9naWQYASABKAMiYAofUHJvdG9jb2xNZXNzYWdlQnlU",
                  "aW1lU2VhcmNoVGVybRI9CgR0aW1lGAEgASgLMi8uZXNwcm9tLnRhdXJ1cy5n",
                  "cnBjLnYxLlRpbWVzdGFtcFNlYXJjaFRlcm1FbnRyeSJsCiRQcm90b2NvbE1l",
                  "c3NhZ2VCeVRpbWVPZkRheVNlYXJjaFRlcm0SRAoLdGltZV9vZl9kYXkYASAB",
                  "KAsyLy5lc3Byb20udGF1cnVzLmdycGMudjEuVGltZU9mRGF5U2VhcmNoVGVy",
                  "bUVudHJ5ImgKJFByb3RvY29sTWVzc2FnZUJ5SG9zdEluZm9zU2VhcmNoVGVy",
                  "bRJACg1ob3N0X2luZm9faWRzGAEgASgLMikuZXNwcm9tLnRhdXJ1cy5ncnBj",
                  "LnYxLklkc1NlYXJjaFRlcm1FbnRyeSJjCihQcm90b2NvbE1lc3NhZ2VCeVNv",
                  "dXJjZURldmljZXNTZWFyY2hUZXJtEjcKBHNkbnMYASABKAsyKS5lc3Byb20u",
                  "dGF1cnVzLmdycGMudjEuSWRzU2VhcmNoVGVybUVudHJ5ImkKJlByb3RvY29s",
                  "TWVzc2FnZUJ5RGV2aWNlVHlwZXNTZWFyY2hUZXJtEj8KDGRldmljZV90eXBl",
                  "cxgBIAEoCzIpLmVzcHJvbS50YXVydXMuZ3JwYy52MS5JZHNTZWFyY2hUZXJt",
                  "RW50cnkiZQoqUHJvdG9jb2xNZXNzYWdlQnlEcml2ZXJJbnN0YW5jZXNTZWFy",
                  "Y2hUZXJtEjcKBGRpbnMYASABKAsyKS5lc3Byb20udGF1cnVzLmdycGMudjEu",
                  "SWRzU2VhcmNoVGVybUVudHJ5ImcKJlByb3RvY29sTWVzc2FnZUJ5RHJpdmVy",
                  "VHlwZXNTZWFyY2hUZXJtEj0KCmRyaXZlcl9pZHMYASABKAsyKS5lc3Byb20u",
                  "dGF1cnVzLmdycGMudjEuSWRzU2VhcmNoVGVybUVudHJ5ImEKG01lc3NhZ2VL",
                  "aW5kc1NlYXJjaFRlcm1FbnRyeRJCCg1tZXNzYWdlX2tpbmRzGAEgAygOMisu",
                  "ZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLm1lc3NhZ2VzLk1lc3NhZ2VLaW5kIsgC",
                  "CixQcm90b2NvbE1lc3NhZ2VCeU1lc3NhZ2VQYXJhbWV0ZXJzU2VhcmNoVGVy",
                  "bRJACg1tZXNzYWdlX3R5cGVzGAEgASgLMikuZXNwcm9tLnRhdXJ1cy5ncnBj",
                  "LnYxLklkc1NlYXJjaFRlcm1FbnRyeRJDChBtZXNzYWdlX3Byb2ZpbGVzGAIg",
                  "ASgLMikuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLklkc1NlYXJjaFRlcm1FbnRy",
                  "eRJSCg1tZXNzYWdlX2tpbmRzGAMgASgLMjsuZXNwcm9tLnRhdXJ1cy5ncnBj",
                  "LnYxLnByb3RvY29sLk1lc3NhZ2VLaW5kc1NlYXJjaFRlcm1FbnRyeRI9Cghw",
                  "cmlvcml0eRgEIAEoCzIrLmVzcHJvbS50YXVydXMuZ3JwYy52MS5JbnQzMlNl",
                  "YXJjaFRlcm1FbnRyeSJFCiRQcm90b2NvbE1lc3NhZ2VCeUlzUGFzc2FnZVNl",
                  "YXJjaFRlcm0SHQoVaW5jbHVkZV9hY2Nlc3NfZGVuaWVkGAEgASgIIm0KJVBy",
                  "b3RvY29sTWVzc2FnZUJ5QWN0dWFsVGltZVNlYXJjaFRlcm0SRAoLYWN0dWFs",
                  "X3RpbWUYASABKAsyLy5lc3Byb20udGF1cnVzLmdycGMudjEuVGltZXN0YW1w",
                  "U2VhcmNoVGVybUVudHJ5MrUCChNQcm90b2NvbEluZm9TZXJ2aWNlEngKC0dl",
                  "dE1lc3NhZ2VzEjIuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLnByb3RvY29sLkdl",
                  "dE1lc3NhZ2VzUmVxdWVzdBozLmVzcHJvbS50YXVydXMuZ3JwYy52MS5wcm90",
                  "b2NvbC5HZXRNZXNzYWdlc1Jlc3BvbnNlMAESowEKGkdldExhc3RQcm90b2Nv",
                  "bE1lc3NhZ2VJbmZvEkEuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLnByb3RvY29s",
                  "LkdldExhc3RQcm90b2NvbE1lc3NhZ2VJbmZvUmVxdWVzdBpCLmVzcHJvbS50",
                  "YXVydXMuZ3JwYy52MS5wcm90b2NvbC5HZXRMYXN0UHJvdG9jb2xNZXNzYWdl",
                  "SW5mb1Jlc3BvbnNlQjWqAjJFU3Byb20uVGF1cnVzLlJvbGVzLkJXZWJBcGku",
                  "R3JwYy5Qcm90b2NvbC5TZXJ2aWNlc2IGcHJvdG8z"));
      // The dependency array must list the files this descriptor imports. In the outer type info,
      // the two nulls mean no file-level enums or extensions. Each inner entry pairs a CLR type
      // with its parser and property names, and the entries must follow the descriptor's message
      // order, because Descriptor getters index into MessageTypes by position. ProtocolMessage
      // carries one nested-type slot with no CLR type of its own.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.AnyReflection.Descriptor, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.CommonReflection.Descriptor, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Messages.Services.CommonReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.GetMessagesRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.GetMessagesRequest.Parser, new[]{ "Terms", "DetailCodes", "QueryDescription", "IncludeRemoved" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.GetMessagesResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.GetMessagesResponse.Parser, new[]{ "Message" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.GetLastProtocolMessageInfoRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.GetLastProtocolMessageInfoRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.GetLastProtocolMessageInfoResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.GetLastProtocolMessageInfoResponse.Parser, new[]{ "Gid" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.AttachedCameras), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.AttachedCameras.Parser, new[]{ "CameraIds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.AttachedImage), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.AttachedImage.Parser, new[]{ "Image" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolMessage), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolMessage.Parser, new[]{ "Gid", "Id", "SessionId", "ServerSessionId", "Time", "SourceDeviceId", "DeviceTypeId", "MessageTypeId", "MessageProfileId", "MessageKind", "Priority", "MessageText", "Comments", "UtcOffset", "ActualTime", "Details" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolMessageByLastGlobalIdSearchTerm), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolMessageByLastGlobalIdSearchTerm.Parser, new[]{ "LastGid" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolMessageByTimeSearchTerm), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolMessageByTimeSearchTerm.Parser, new[]{ "Time" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolMessageByTimeOfDaySearchTerm), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolMessageByTimeOfDaySearchTerm.Parser, new[]{ "TimeOfDay" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolMessageByHostInfosSearchTerm), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolMessageByHostInfosSearchTerm.Parser, new[]{ "HostInfoIds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolMessageBySourceDevicesSearchTerm), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolMessageBySourceDevicesSearchTerm.Parser, new[]{ "Sdns" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolMessageByDeviceTypesSearchTerm), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolMessageByDeviceTypesSearchTerm.Parser, new[]{ "DeviceTypes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolMessageByDriverInstancesSearchTerm), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolMessageByDriverInstancesSearchTerm.Parser, new[]{ "Dins" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolMessageByDriverTypesSearchTerm), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolMessageByDriverTypesSearchTerm.Parser, new[]{ "DriverIds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.MessageKindsSearchTermEntry), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.MessageKindsSearchTermEntry.Parser, new[]{ "MessageKinds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolMessageByMessageParametersSearchTerm), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolMessageByMessageParametersSearchTerm.Parser, new[]{ "MessageTypes", "MessageProfiles", "MessageKinds", "Priority" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolMessageByIsPassageSearchTerm), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolMessageByIsPassageSearchTerm.Parser, new[]{ "IncludeAccessDenied" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolMessageByActualTimeSearchTerm), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolMessageByActualTimeSearchTerm.Parser, new[]{ "ActualTime" }, null, null, null, null)
          }));
    }
  }
  #region Messages
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class GetMessagesRequest : pb::IMessage<GetMessagesRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory creates an empty instance for each parse. Parser exposes it, and the reflection
    /// setup above registers it.
    /// </summary>
    private static readonly pb::MessageParser<GetMessagesRequest> _parser = new pb::MessageParser<GetMessagesRequest>(() => new GetMessagesRequest());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in. Equals, GetHashCode,
    /// CalculateSize and InternalWriteTo all treat null as "no unknown fields".
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<GetMessagesRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 works because this type is the first entry in the reflection class's type list.
      // Reordering that list would make this return another message's descriptor.
      get { return global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Protocol.Services.ProtocolInfoReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetMessagesRequest() {
      // Lets another part of this partial class hook construction. The copy constructor also
      // reaches this through this().
      OnConstruction();
    }

    /// <summary>
    /// If no other part implements this method, C# drops the declaration and every call to it.
    /// </summary>
    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetMessagesRequest(GetMessagesRequest other) : this() {
      // Gives the copy its own lists, so adding to or removing from the copy's Terms or
      // DetailCodes leaves the source's lists unchanged.
      terms_ = other.terms_.Clone();
      detailCodes_ = other.detailCodes_.Clone();
      // An absent sub-message stays absent instead of becoming an empty instance. An empty
      // instance would be written as field 3 with length 0 and would compare unequal to null.
      queryDescription_ = other.queryDescription_ != null ? other.queryDescription_.Clone() : null;
      includeRemoved_ = other.includeRemoved_;
      // Unknown fields are carried over, so a clone re-serialises to the same bytes as the source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public GetMessagesRequest Clone() {
      return new GetMessagesRequest(this);
    }

    /// <summary>Field number for the "terms" field.</summary>
    public const int TermsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is (1 &lt;&lt; 3) | 2: field 1 with the length-delimited wire type. Each Any element
    /// is written as its own tagged, length-prefixed record.
    /// </summary>
    private static readonly pb::FieldCodec<global::Google.Protobuf.WellKnownTypes.Any> _repeated_terms_codec
        = pb::FieldCodec.ForMessage(10, global::Google.Protobuf.WellKnownTypes.Any.Parser);
    /// <summary>
    /// Readonly and never null. Callers mutate it through Terms, because there is no setter.
    /// </summary>
    private readonly pbc::RepeatedField<global::Google.Protobuf.WellKnownTypes.Any> terms_ = new pbc::RepeatedField<global::Google.Protobuf.WellKnownTypes.Any>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<global::Google.Protobuf.WellKnownTypes.Any> Terms {
      get { return terms_; }
    }

    /// <summary>Field number for the "detail_codes" field.</summary>
    public const int DetailCodesFieldNumber = 2;
    /// <summary>
    /// Tag 18 is (2 &lt;&lt; 3) | 2. Each string is written separately as tag, length and then
    /// UTF-8 bytes.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_detailCodes_codec
        = pb::FieldCodec.ForString(18);
    private readonly pbc::RepeatedField<string> detailCodes_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> DetailCodes {
      get { return detailCodes_; }
    }

    /// <summary>Field number for the "query_description" field.</summary>
    public const int QueryDescriptionFieldNumber = 3;
    /// <summary>
    /// Null means field 3 is absent. Setting null through the property clears it, and nothing is
    /// written for it.
    /// </summary>
    private global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.QueryDescription queryDescription_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.QueryDescription QueryDescription {
      get { return queryDescription_; }
      set {
        queryDescription_ = value;
      }
    }

    /// <summary>Field number for the "include_removed" field.</summary>
    public const int IncludeRemovedFieldNumber = 4;
    /// <summary>
    /// Follows proto3 scalar rules: false is the default and is never written, so false and "not
    /// sent" look the same to a reader.
    /// </summary>
    private bool includeRemoved_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool IncludeRemoved {
      get { return includeRemoved_; }
      set {
        includeRemoved_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // Any object that is not a GetMessagesRequest casts to null, and the typed overload then
      // returns false.
      return Equals(other as GetMessagesRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(GetMessagesRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Repeated fields compare element by element and in order, so terms [a, b] and [b, a] are
      // unequal.
      if(!terms_.Equals(other.terms_)) return false;
      if(!detailCodes_.Equals(other.detailCodes_)) return false;
      // object.Equals treats two nulls as equal and a null versus a present sub-message as
      // unequal.
      if (!object.Equals(QueryDescription, other.QueryDescription)) return false;
      if (IncludeRemoved != other.IncludeRemoved) return false;
      // Two requests whose known fields match but whose unknown fields differ still compare
      // unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Field hashes are XOR-combined starting from 1. Empty lists still contribute their own
      // hash. Optional and default-valued fields contribute nothing, which keeps equal messages
      // hashing alike.
      int hash = 1;
      hash ^= terms_.GetHashCode();
      hash ^= detailCodes_.GetHashCode();
      if (queryDescription_ != null) hash ^= QueryDescription.GetHashCode();
      // Skipping the default value matches WriteTo, where false is never serialised.
      if (IncludeRemoved != false) hash ^= IncludeRemoved.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Produces a JSON-style string for diagnostics. The DebuggerDisplay attribute on the class
      // shows this string in debuggers.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage sends the output back into InternalWriteTo through the IBufferMessage
      // interface.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields go out in ascending field-number order (1, 2, 3, 4), followed by unknown fields. An
      // empty repeated field writes no bytes.
      terms_.WriteTo(ref output, _repeated_terms_codec);
      detailCodes_.WriteTo(ref output, _repeated_detailCodes_codec);
      if (queryDescription_ != null) {
        // Tag 26 is (3 << 3) | 2. WriteMessage then writes the sub-message's length varint and its
        // body.
        output.WriteRawTag(26);
        output.WriteMessage(QueryDescription);
      }
      if (IncludeRemoved != false) {
        // Tag 32 is (4 << 3) | 0, a varint. A true value is encoded as the single byte 1.
        output.WriteRawTag(32);
        output.WriteBool(IncludeRemoved);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      // Each term counts as one tag byte, plus its length varint, plus its body. Each detail code
      // is counted the same way.
      size += terms_.CalculateSize(_repeated_terms_codec);
      size += detailCodes_.CalculateSize(_repeated_detailCodes_codec);
      if (queryDescription_ != null) {
        // The 1 is tag byte 26. ComputeMessageSize already includes the length prefix, so a 5-byte
        // QueryDescription counts as 1 + 1 + 5 = 7.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(QueryDescription);
      }
      if (IncludeRemoved != false) {
        // One byte for tag 32 plus one varint byte for true.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(GetMessagesRequest other) {
      if (other == null) {
        return;
      }
      // Appends rather than replaces: merging a request with 2 terms into one with 1 term leaves 3
      // terms, in that order.
      terms_.Add(other.terms_);
      detailCodes_.Add(other.detailCodes_);
      // A present sub-message in other is merged field by field into this one, creating an empty
      // one first if needed, rather than replacing this one's instance.
      if (other.queryDescription_ != null) {
        if (queryDescription_ == null) {
          QueryDescription = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.QueryDescription();
        }
        QueryDescription.MergeFrom(other.QueryDescription);
      }
      // Only a true value is copied, so merging a request whose flag is false never clears a true
      // already set here.
      if (other.IncludeRemoved != false) {
        IncludeRemoved = other.IncludeRemoved;
      }
      // Unknown fields from both sides are combined, so none from either request are lost.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage passes into InternalMergeFrom. Reading into a non-empty instance combines
      // data the same way MergeFrom(GetMessagesRequest) does.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the current message or input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // A tag that matches no case is kept in _unknownFields so it survives
            // re-serialisation. This includes a known field number with an unexpected wire type,
            // such as 34 (field 4 as length-delimited).
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Each occurrence of tag 10 adds one Any to the end of Terms.
          case 10: {
            terms_.AddEntriesFrom(ref input, _repeated_terms_codec);
            break;
          }
          // Each occurrence adds one string, read as UTF-8, to DetailCodes.
          case 18: {
            detailCodes_.AddEntriesFrom(ref input, _repeated_detailCodes_codec);
            break;
          }
          // If field 3 occurs more than once on the wire, each later occurrence is merged into the
          // same instance instead of replacing it.
          case 26: {
            if (queryDescription_ == null) {
              QueryDescription = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.QueryDescription();
            }
            input.ReadMessage(QueryDescription);
            break;
          }
          // If field 4 occurs more than once, the last value read wins.
          case 32: {
            IncludeRemoved = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  #endregion
}

#endregion Designer generated code
