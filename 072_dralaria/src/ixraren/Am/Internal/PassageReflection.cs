/*
 * Builds the protobuf file descriptor for the passage messages once per process. It decodes
 * embedded serialized descriptor data and links it to the Timestamp descriptor and to the
 * generated types PassageRequest (with its nested PassageLog) and PassageResponse. The static
 * constructor runs before Descriptor is first read, so callers get the built descriptor.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ixraren.Am.Internal {

  /// <summary>Holder for reflection information generated from ixraren/am/internal/passage.proto</summary>
  public static class PassageReflection {

    #region Descriptor
    /// <summary>File descriptor for ixraren/am/internal/passage.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the field set by the static constructor, which C# runs before this getter
      // executes.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor and not changed afterwards.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static PassageReflection() {
      // The Base64 pieces are joined and decoded into the raw serialized descriptor bytes.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch5hY2ZhL2FtL2ludGVybmFsL3Bhc3NhZ2UucHJvdG8SEGFjZmEuYW0uaW50",
            "ZXJuYWwaH2dvb2dsZS9wcm90b2J1Zi90aW1lc3RhbXAucHJvdG8i8wEKDlBh",
            "c3NhZ2VSZXF1ZXN0Ej0KCHBhc3NhZ2VzGAEgAygLMisuYWNmYS5hbS5pbnRl",
            "cm5hbC5QYXNzYWdlUmVxdWVzdC5QYXNzYWdlTG9nGqEBCgpQYXNzYWdlTG9n",
            "EhEKCXBlcnNvbl9pZBgBIAEoCRIZChFyZWdpb25fcGFzc19pbl9pZBgCIAEo",
            "CRIaChJyZWdpb25fcGFzc19vdXRfaWQYAyABKAkSFwoPYWNjZXNzX3BvaW50",
            "X2lkGAQgASgJEjAKDHBhc3NhZ2VfdGltZRgFIAEoCzIaLmdvb2dsZS5wcm90",
            "b2J1Zi5UaW1lc3RhbXAiNAoPUGFzc2FnZVJlc3BvbnNlEg0KBXV1aWRzGAEg",
            "AygJEhIKCmhhc19lcnJvcnMYAiABKAgyVgoHUGFzc2FnZRJLCgRQYXNzEiAu",
            "YWNmYS5hbS5pbnRlcm5hbC5QYXNzYWdlUmVxdWVzdBohLmFjZmEuYW0uaW50",
            "ZXJuYWwuUGFzc2FnZVJlc3BvbnNlYgZwcm90bzM="));
      // Links the decoded bytes to the Timestamp dependency and to the CLR type info. Each name
      // array lists the property names for a message's fields, for example the five names for
      // PassageLog. A nested type's info sits inside its parent's info.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Internal.PassageRequest), global::Ixraren.Am.Internal.PassageRequest.Parser, new[]{ "Passages" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Internal.PassageRequest.Types.PassageLog), global::Ixraren.Am.Internal.PassageRequest.Types.PassageLog.Parser, new[]{ "PersonId", "RegionPassInId", "RegionPassOutId", "AccessPointId", "PassageTime" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Internal.PassageResponse), global::Ixraren.Am.Internal.PassageResponse.Parser, new[]{ "Uuids", "HasErrors" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
