/*
 * Defines the protocol buffer message type `Image` and the static holder that builds the
 * reflection descriptor its `Descriptor` property reads. The holder's static constructor turns an
 * embedded base64 blob into a `FileDescriptor` that depends on the metadata service descriptor,
 * and binds each described message and enum to a CLR type, parser and property names. `Image`
 * carries an identifier, raw bytes, a continuation flag and a total size; it encodes with the
 * proto3 rule that default values are left out of the wire data. It decodes by reading tags until
 * the input ends, and it keeps unrecognised fields so they are written back out unchanged.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace Norvivio.Bl.Globaltracker {

  /// <summary>Holder for reflection information generated from norvivio/bl/globalTracker/GlobalTracker.proto</summary>
  public static class GlobalTrackerReflection {

    #region Descriptor
    /// <summary>File descriptor for norvivio/bl/globalTracker/GlobalTracker.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the value set by the static constructor; the runtime runs that constructor before
      // this getter's first use, so callers never see it unset unless construction threw.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned exactly once, in the static constructor, and read by every message type's
    /// `Descriptor` property through the public getter.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once per application domain on first access to this class; reading
    /// `MetadataServiceReflection.Descriptor` below first runs that class's own initialisation,
    /// because this file's descriptor depends on it.
    /// </summary>
    static GlobalTrackerReflection() {
      // The segments are joined and decoded as a single base64 string into the serialized
      // descriptor bytes; altering any segment breaks the whole blob, and `FromGeneratedCode` then
      // fails inside the type initialiser with `TypeInitializationException`.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ci5heHhvbnNvZnQvYmwvZ2xvYmFsVHJhY2tlci9HbG9iYWxUcmFja2VyLnBy",
            "b3RvEhpheHhvbnNvZnQuYmwuZ2xvYmFsdHJhY2tlchorYXh4b25zb2Z0L2Js",
            "L21ldGFkYXRhL01ldGFkYXRhU2VydmljZS5wcm90byJLCgVJbWFnZRIKCgJp",
            "ZBgBIAEoCRILCgNyYXcYAiABKAwSDAoEbW9yZRgDIAEoCBIbChN0b3RhbF9y",
            "YXdfZGF0YV9zaXplGAYgASgDIjsKBkltYWdlcxIxCgZpbWFnZXMYASADKAsy",
            "IS5heHhvbnNvZnQuYmwuZ2xvYmFsdHJhY2tlci5JbWFnZSLmAQoIRmFjZU1l",
            "dGESCwoDYWdlGAEgASgFEjwKBmdlbmRlchgCIAEoDjIsLmF4eG9uc29mdC5i",
            "bC5nbG9iYWx0cmFja2VyLkZhY2VNZXRhLkVHZW5kZXISEQoJZnVsbF9uYW1l",
            "GAMgASgJEg0KBXRpdGxlGAQgASgJEhIKCmRlcGFydG1lbnQYBSABKAkSDwoH",
            "Y29tbWVudBgGIAEoCRIaChJhZGRpdGlvbmFsX2NvbW1lbnQYByABKAkiLAoH",
            "RUdlbmRlchILCgdVTktOT1dOEAASCgoGRkVNQUxFEAESCAoETUFMRRACInIK",
            "BE1ldGESDAoEbmFtZRgBIAEoCRITCgtkZXNjcmlwdGlvbhgCIAEoCRI5Cglm",
            "YWNlX21ldGEYHiABKAsyJC5heHhvbnNvZnQuYmwuZ2xvYmFsdHJhY2tlci5G",
            "YWNlTWV0YUgAQgwKCmV4dHJhX2RhdGEi2gEKB1Byb2ZpbGUSCgoCaWQYASAB",
            "KAkSMgoEdHlwZRgDIAEoDjIkLmF4eG9uc29mdC5ibC5nbG9iYWx0cmFja2Vy",
            "LkRhdGFUeXBlEjUKCWRhdGFfbWV0YRgKIAEoCzIgLmF4eG9uc29mdC5ibC5n",
            "bG9iYWx0cmFja2VyLk1ldGFIABIVCgtkYXRhX3N0cmluZxgLIAEoCUgAEjkK",
            "C2RhdGFfaW1hZ2VzGAwgASgLMiIuYXh4b25zb2Z0LmJsLmdsb2JhbHRyYWNr",
            "ZXIuSW1hZ2VzSABCBgoEZGF0YSJ1ChVHbG9iYWxUcmFja2VyUHJvZmlsZXMS",
            "GQoRZ2xvYmFsX3RyYWNrZXJfaWQYASABKAkSDQoFc2NvcmUYBCABKAESEwoL",
            "cHJvZmlsZV9pZHMYBSADKAkSHQoVcHJvZmlsZV9pZHNfdG9fcmVtb3ZlGAYg",
            "AygJInYKIkNoYW5nZUdsb2JhbFRyYWNrZXJQcm9maWxlc1JlcXVlc3QSUAoV",
            "Z2xvYmFsVHJhY2tlclByb2ZpbGVzGAEgASgLMjEuYXh4b25zb2Z0LmJsLmds",
            "b2JhbHRyYWNrZXIuR2xvYmFsVHJhY2tlclByb2ZpbGVzIiUKI0NoYW5nZUds",
            "b2JhbFRyYWNrZXJQcm9maWxlc1Jlc3BvbnNlIjAKEVJlbW92ZWRQcm9maWxl",
            "SWRzEhsKE3JlbW92ZWRfcHJvZmlsZV9pZHMYASADKAkiowIKFUNoYW5nZVBy",
            "b2ZpbGVzUmVxdWVzdBI5CgZzdGF0dXMYASABKA4yKS5heHhvbnNvZnQuYmwu",
            "Z2xvYmFsdHJhY2tlci5FUGFja2V0U3RhdHVzEjwKDWFkZGVkX3Byb2ZpbGUY",
            "AiABKAsyIy5heHhvbnNvZnQuYmwuZ2xvYmFsdHJhY2tlci5Qcm9maWxlSAAS",
            "PgoPY2hhbmdlZF9wcm9maWxlGAMgASgLMiMuYXh4b25zb2Z0LmJsLmdsb2Jh",
            "bHRyYWNrZXIuUHJvZmlsZUgAEkkKEHJlbW92ZWRfcHJvZmlsZXMYBCABKAsy",
            "LS5heHhvbnNvZnQuYmwuZ2xvYmFsdHJhY2tlci5SZW1vdmVkUHJvZmlsZUlk",
            "c0gAQgYKBGRhdGEiSAoWQ2hhbmdlUHJvZmlsZXNSZXNwb25zZRIXCg9mYWls",
            "ZWRfcHJvZmlsZXMYASADKAkSFQoNZmFpbGVkX2ltYWdlcxgCIAMoCSI8Ch9H",
            "ZXRHbG9iYWxUcmFja2VyUHJvZmlsZXNSZXF1ZXN0EhkKEWdsb2JhbF90cmFj",
            "a2VyX2lkGAEgASgJInYKIEdldEdsb2JhbFRyYWNrZXJQcm9maWxlc1Jlc3Bv",
            "bnNlElIKF2dsb2JhbF90cmFja2VyX3Byb2ZpbGVzGAIgASgLMjEuYXh4b25z",
            "b2Z0LmJsLmdsb2JhbHRyYWNrZXIuR2xvYmFsVHJhY2tlclByb2ZpbGVzIjQK",
            "EUdldFByb2ZpbGVSZXF1ZXN0EgoKAmlkGAEgASgJEhMKC2xvYWRfaW1hZ2Vz",
            "GAIgASgIIkoKEkdldFByb2ZpbGVSZXNwb25zZRI0Cgdwcm9maWxlGAIgASgL",
            "MiMuYXh4b25zb2Z0LmJsLmdsb2JhbHRyYWNrZXIuUHJvZmlsZSIWChRDbGVh",
            "clByb2ZpbGVzUmVxdWVzdCIXChVDbGVhclByb2ZpbGVzUmVzcG9uc2UiZwod",
            "QmluZEdsb2JhbFRyYWNrUHJvZmlsZVJlcXVlc3QSGQoRZ2xvYmFsX3RyYWNr",
            "ZXJfaWQYASABKAkSFwoPZ2xvYmFsX3RyYWNrX2lkGAIgASgJEhIKCnByb2Zp",
            "bGVfaWQYAyABKAkiIAoeQmluZEdsb2JhbFRyYWNrUHJvZmlsZVJlc3BvbnNl",
            "ImIKLEdldEdsb2JhbFRyYWNrQmVzdFZpc2liaWxpdHlQb3NpdGlvbnNSZXF1",
            "ZXN0EhkKEWdsb2JhbF90cmFja2VyX2lkGAEgASgJEhcKD2dsb2JhbF90cmFj",
            "a19pZBgCIAEoCSKvAQotR2V0R2xvYmFsVHJhY2tCZXN0VmlzaWJpbGl0eVBv",
            "c2l0aW9uc1Jlc3BvbnNlEjkKEG9uX21hcF9wb3NpdGlvbnMYASADKAsyHy5h",
            "eHhvbnNvZnQuYmwubWV0YWRhdGEuTWFwUG9pbnQSQwoTb25fY2FtZXJhX3Bv",
            "c2l0aW9ucxgCIAMoCzImLmF4eG9uc29mdC5ibC5tZXRhZGF0YS5DYW1lcmFG",
            "cmFtZUFyZWEqKgoIRGF0YVR5cGUSEAoMRFRfSW1hZ2VGYWNlEAASDAoIRFRf",
            "UGxhdGUQAioxCg1FUGFja2V0U3RhdHVzEhIKDkVQU19TRVFVRU5USUFMEAAS",
            "DAoIRVBTX0xBU1QQATKECAoUR2xvYmFsVHJhY2tlclNlcnZpY2USngEKG0No",
            "YW5nZUdsb2JhbFRyYWNrZXJQcm9maWxlcxI+LmF4eG9uc29mdC5ibC5nbG9i",
            "YWx0cmFja2VyLkNoYW5nZUdsb2JhbFRyYWNrZXJQcm9maWxlc1JlcXVlc3Qa",
            "Py5heHhvbnNvZnQuYmwuZ2xvYmFsdHJhY2tlci5DaGFuZ2VHbG9iYWxUcmFj",
            "a2VyUHJvZmlsZXNSZXNwb25zZRJ7Cg5DaGFuZ2VQcm9maWxlcxIxLmF4eG9u",
            "c29mdC5ibC5nbG9iYWx0cmFja2VyLkNoYW5nZVByb2ZpbGVzUmVxdWVzdBoy",
            "LmF4eG9uc29mdC5ibC5nbG9iYWx0cmFja2VyLkNoYW5nZVByb2ZpbGVzUmVz",
            "cG9uc2UoATABEpcBChhHZXRHbG9iYWxUcmFja2VyUHJvZmlsZXMSOy5heHhv",
            "bnNvZnQuYmwuZ2xvYmFsdHJhY2tlci5HZXRHbG9iYWxUcmFja2VyUHJvZmls",
            "ZXNSZXF1ZXN0GjwuYXh4b25zb2Z0LmJsLmdsb2JhbHRyYWNrZXIuR2V0R2xv",
            "YmFsVHJhY2tlclByb2ZpbGVzUmVzcG9uc2UwARJtCgpHZXRQcm9maWxlEi0u",
            "YXh4b25zb2Z0LmJsLmdsb2JhbHRyYWNrZXIuR2V0UHJvZmlsZVJlcXVlc3Qa",
            "Li5heHhvbnNvZnQuYmwuZ2xvYmFsdHJhY2tlci5HZXRQcm9maWxlUmVzcG9u",
            "c2UwARJ0Cg1DbGVhclByb2ZpbGVzEjAuYXh4b25zb2Z0LmJsLmdsb2JhbHRy",
            "YWNrZXIuQ2xlYXJQcm9maWxlc1JlcXVlc3QaMS5heHhvbnNvZnQuYmwuZ2xv",
            "YmFsdHJhY2tlci5DbGVhclByb2ZpbGVzUmVzcG9uc2USjwEKFkJpbmRHbG9i",
            "YWxUcmFja1Byb2ZpbGUSOS5heHhvbnNvZnQuYmwuZ2xvYmFsdHJhY2tlci5C",
            "aW5kR2xvYmFsVHJhY2tQcm9maWxlUmVxdWVzdBo6LmF4eG9uc29mdC5ibC5n",
            "bG9iYWx0cmFja2VyLkJpbmRHbG9iYWxUcmFja1Byb2ZpbGVSZXNwb25zZRK8",
            "AQolR2V0R2xvYmFsVHJhY2tCZXN0VmlzaWJpbGl0eVBvc2l0aW9ucxJILmF4",
            "eG9uc29mdC5ibC5nbG9iYWx0cmFja2VyLkdldEdsb2JhbFRyYWNrQmVzdFZp",
            "c2liaWxpdHlQb3NpdGlvbnNSZXF1ZXN0GkkuYXh4b25zb2Z0LmJsLmdsb2Jh",
            "bHRyYWNrZXIuR2V0R2xvYmFsVHJhY2tCZXN0VmlzaWJpbGl0eVBvc2l0aW9u",
            "c1Jlc3BvbnNlQipaKGJpdGJ1Y2tldC5vcmcvQXh4b25zb2Z0L2JsL2dsb2Jh",
            "bHRyYWNrZXJiBnByb3RvMw=="));
      // The first array lists the top-level enums; each following entry pairs a message type with
      // its parser, its property names and its oneof names (`ExtraData`, `Data`). Entries must
      // follow the descriptor's message order, because `Image.Descriptor` reads `MessageTypes[0]`
      // by position.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Norvivio.Bl.Metadata.MetadataServiceReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Norvivio.Bl.Globaltracker.DataType), typeof(global::Norvivio.Bl.Globaltracker.EPacketStatus), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Globaltracker.Image), global::Norvivio.Bl.Globaltracker.Image.Parser, new[]{ "Id", "Raw", "More", "TotalRawDataSize" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Globaltracker.Images), global::Norvivio.Bl.Globaltracker.Images.Parser, new[]{ "Images_" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Globaltracker.FaceMeta), global::Norvivio.Bl.Globaltracker.FaceMeta.Parser, new[]{ "Age", "Gender", "FullName", "Title", "Department", "Comment", "AdditionalComment" }, null, new[]{ typeof(global::Norvivio.Bl.Globaltracker.FaceMeta.Types.EGender) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Globaltracker.Meta), global::Norvivio.Bl.Globaltracker.Meta.Parser, new[]{ "Name", "Description", "FaceMeta" }, new[]{ "ExtraData" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Globaltracker.Profile), global::Norvivio.Bl.Globaltracker.Profile.Parser, new[]{ "Id", "Type", "DataMeta", "DataString", "DataImages" }, new[]{ "Data" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Globaltracker.GlobalTrackerProfiles), global::Norvivio.Bl.Globaltracker.GlobalTrackerProfiles.Parser, new[]{ "GlobalTrackerId", "Score", "ProfileIds", "ProfileIdsToRemove" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Globaltracker.ChangeGlobalTrackerProfilesRequest), global::Norvivio.Bl.Globaltracker.ChangeGlobalTrackerProfilesRequest.Parser, new[]{ "GlobalTrackerProfiles" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Globaltracker.ChangeGlobalTrackerProfilesResponse), global::Norvivio.Bl.Globaltracker.ChangeGlobalTrackerProfilesResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Globaltracker.RemovedProfileIds), global::Norvivio.Bl.Globaltracker.RemovedProfileIds.Parser, new[]{ "RemovedProfileIds_" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Globaltracker.ChangeProfilesRequest), global::Norvivio.Bl.Globaltracker.ChangeProfilesRequest.Parser, new[]{ "Status", "AddedProfile", "ChangedProfile", "RemovedProfiles" }, new[]{ "Data" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Globaltracker.ChangeProfilesResponse), global::Norvivio.Bl.Globaltracker.ChangeProfilesResponse.Parser, new[]{ "FailedProfiles", "FailedImages" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Globaltracker.GetGlobalTrackerProfilesRequest), global::Norvivio.Bl.Globaltracker.GetGlobalTrackerProfilesRequest.Parser, new[]{ "GlobalTrackerId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Globaltracker.GetGlobalTrackerProfilesResponse), global::Norvivio.Bl.Globaltracker.GetGlobalTrackerProfilesResponse.Parser, new[]{ "GlobalTrackerProfiles" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Globaltracker.GetProfileRequest), global::Norvivio.Bl.Globaltracker.GetProfileRequest.Parser, new[]{ "Id", "LoadImages" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Globaltracker.GetProfileResponse), global::Norvivio.Bl.Globaltracker.GetProfileResponse.Parser, new[]{ "Profile" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Globaltracker.ClearProfilesRequest), global::Norvivio.Bl.Globaltracker.ClearProfilesRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Globaltracker.ClearProfilesResponse), global::Norvivio.Bl.Globaltracker.ClearProfilesResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Globaltracker.BindGlobalTrackProfileRequest), global::Norvivio.Bl.Globaltracker.BindGlobalTrackProfileRequest.Parser, new[]{ "GlobalTrackerId", "GlobalTrackId", "ProfileId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Globaltracker.BindGlobalTrackProfileResponse), global::Norvivio.Bl.Globaltracker.BindGlobalTrackProfileResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Globaltracker.GetGlobalTrackBestVisibilityPositionsRequest), global::Norvivio.Bl.Globaltracker.GetGlobalTrackBestVisibilityPositionsRequest.Parser, new[]{ "GlobalTrackerId", "GlobalTrackId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Globaltracker.GetGlobalTrackBestVisibilityPositionsResponse), global::Norvivio.Bl.Globaltracker.GetGlobalTrackBestVisibilityPositionsResponse.Parser, new[]{ "OnMapPositions", "OnCameraPositions" }, null, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  /// <summary>
  ///  base data definition:
  /// image full body, face image, license plate image
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class Image : pb::IMessage<Image>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared, thread-safe parser whose factory creates a fresh `Image` for every parse, so parsed
    /// results never share state.
    /// </summary>
    private static readonly pb::MessageParser<Image> _parser = new pb::MessageParser<Image>(() => new Image());
    /// <summary>
    /// Stays null until parsing meets an unrecognised tag or a merge brings unknown fields in;
    /// every member that uses it first checks for null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// id
    /// </summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Starts as the proto3 default of an empty string, and the setter below ensures it never
    /// becomes null.
    /// </summary>
    private string id_ = "";
    public string Id {
      get { return id_; }
      set {
        // `CheckNotNull` throws `ArgumentNullException` when given null, so assign an empty string
        // to clear the id instead.
        id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// binary picture raw data (png or jpeg picture)
    /// </summary>
    public const int RawFieldNumber = 2;
    /// <summary>
    /// `ByteString` is immutable, so the copy constructor and `MergeFrom` can share the same
    /// instance without a caller changing another message's bytes.
    /// </summary>
    private pb::ByteString raw_ = pb::ByteString.Empty;
    public pb::ByteString Raw {
      get { return raw_; }
      set {
        raw_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// there are more subsequent packets with current object than used duaring this chunk, i.e. part of the data was cut off
    /// </summary>
    public const int MoreFieldNumber = 3;
    /// <summary>
    /// Left at false by default; false is never written, so a decoder cannot tell "not sent" from
    /// "sent as false".
    /// </summary>
    private bool more_;
    public bool More {
      get { return more_; }
      set {
        more_ = value;
      }
    }

    /// <summary>
    /// total size of the raw data out of all chunks.
    /// </summary>
    public const int TotalRawDataSizeFieldNumber = 6;
    /// <summary>
    /// Signed 64-bit value; zero is treated as unset and not written.
    /// </summary>
    private long totalRawDataSize_;
    public long TotalRawDataSize {
      get { return totalRawDataSize_; }
      set {
        totalRawDataSize_ = value;
      }
    }


    /// <summary>
    /// Entry point for `Parser.ParseFrom(...)`, which returns a new `Image` built by the factory
    /// above.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<Image> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 ties `Image` to the first message in the descriptor, matching its first place in
      // the registration list of the static constructor.
      get { return global::Norvivio.Bl.Globaltracker.GlobalTrackerReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Every field keeps its default: empty id, empty bytes, false, zero and no unknown fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Image() {
    }

    /// <summary>
    /// Deep enough for independent use: the scalars and the immutable `ByteString` are shared,
    /// while the unknown-field set is cloned so later merges into the copy leave the original
    /// untouched.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Image(Image other) : this() {
      id_ = other.id_;
      raw_ = other.raw_;
      more_ = other.more_;
      totalRawDataSize_ = other.totalRawDataSize_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public Image Clone() {
      return new Image(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The `as` cast gives null for any non-`Image` argument, which the typed overload turns into
      // false.
      return Equals(other as Image);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(Image other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Id != other.Id) return false;
      // `ByteString` overloads `!=` to compare content, so two separate buffers holding the same
      // bytes count as equal.
      if (Raw != other.Raw) return false;
      if (More != other.More) return false;
      if (TotalRawDataSize != other.TotalRawDataSize) return false;
      // The static `object.Equals` treats two null unknown-field sets as equal and one null set as
      // unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Each field at its default adds nothing to the hash, so it matches `Equals`. For example,
      // an `Image` with only `Id = "a"` hashes to `1 ^ "a".GetHashCode()`.
      int hash = 1;
      if (Id.Length != 0) hash ^= Id.GetHashCode();
      if (Raw.Length != 0) hash ^= Raw.GetHashCode();
      if (More != false) hash ^= More.GetHashCode();
      if (TotalRawDataSize != 0L) hash ^= TotalRawDataSize.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Yields JSON text for debugging; it is not meant as a stable interchange format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Passes control to the buffer-based path in `InternalWriteTo` through `WriteRawMessage`.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag byte is `(fieldNumber << 3) | wireType`; for `Id`, 1 << 3 | 2 (length-delimited)
      // = 10.
      if (Id.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Id);
      }
      if (Raw.Length != 0) {
        // 2 << 3 | 2 = 18, a length-delimited tag followed by the byte count and then the bytes.
        output.WriteRawTag(18);
        output.WriteBytes(Raw);
      }
      if (More != false) {
        // 3 << 3 | 0 (varint) = 24; the value is written as one byte, 1.
        output.WriteRawTag(24);
        output.WriteBool(More);
      }
      if (TotalRawDataSize != 0L) {
        // 6 << 3 | 0 = 48; field numbers 4 and 5 are not defined here, so the same tags arriving
        // from elsewhere are kept as unknown fields.
        output.WriteRawTag(48);
        output.WriteInt64(TotalRawDataSize);
      }
      if (_unknownFields != null) {
        // Unknown fields go out after the known ones, keeping data from newer schemas on a round
        // trip.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must apply exactly the same skip conditions as `InternalWriteTo`; if the two disagree,
      // length prefixes computed for an enclosing message would not match the bytes actually
      // written.
      int size = 0;
      if (Id.Length != 0) {
        // The leading 1 is the tag byte; every field number here is below 16, so each tag fits in
        // one byte.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
      }
      if (Raw.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Raw);
      }
      if (More != false) {
        // One tag byte plus one byte for the encoded `true`.
        size += 1 + 1;
      }
      if (TotalRawDataSize != 0L) {
        // A negative value is sign-extended and takes the maximum 10 bytes; 300, by contrast,
        // takes 2.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(TotalRawDataSize);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(Image other) {
      // Merging from null does nothing and does not throw.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field. For example, if
      // this message has `More = true` and `other.More` is false, `More` stays true.
      if (other.Id.Length != 0) {
        Id = other.Id;
      }
      if (other.Raw.Length != 0) {
        Raw = other.Raw;
      }
      if (other.More != false) {
        More = other.More;
      }
      if (other.TotalRawDataSize != 0L) {
        TotalRawDataSize = other.TotalRawDataSize;
      }
      // Combines the two unknown-field sets; the result stays null only when both sides are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // `ReadRawMessage` sends parsing into `InternalMergeFrom` below, merging into the existing
      // values rather than replacing the whole message.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // `ReadTag` returns 0 at the end of the input or of the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed below lands here, including a known field sent with an unexpected
            // wire type (for example field 1 as a varint, tag 8), and is kept rather than
            // discarded.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a field appears more than once, the last occurrence wins; the setter's null check
            // cannot fire because `ReadString` returns a string.
            Id = input.ReadString();
            break;
          }
          case 18: {
            // Repeated `Raw` occurrences replace the earlier bytes rather than concatenating them.
            Raw = input.ReadBytes();
            break;
          }
          case 24: {
            More = input.ReadBool();
            break;
          }
          case 48: {
            // Read as a plain varint and stored as signed; a value sent as the 10-byte negative
            // form decodes back to the same negative number.
            TotalRawDataSize = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
