/*
 * Builds and exposes the protobuf file descriptor for the people model. A static constructor
 * decodes an embedded base64 payload into descriptor bytes. It links those bytes to the
 * descriptors of the files it depends on. It also binds one enum (PersonTypeConstraints) and two
 * message classes (PersonDescriptor and PersonDescriptorNoLinks) to their CLR types and property
 * names. The Descriptor property returns that cached result. Reading any dependency's Descriptor
 * here first triggers that type's own static constructor, so dependencies are always built before
 * this file's descriptor.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ixraren.Am {

  /// <summary>Holder for reflection information generated from ixraren/am/models/people.proto</summary>
  public static class PeopleReflection {

    #region Descriptor
    /// <summary>File descriptor for ixraren/am/models/people.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // No locking is needed here: the CLR runs the static constructor exactly once, before the
      // first access to any static member, so every caller sees the same fully built descriptor.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor and never reassigned afterwards, so the instance is
    /// shared by all callers and all dependent descriptors.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Any exception thrown here, such as malformed base64 or a dependency mismatch, surfaces as a
    /// TypeInitializationException. After that, the class stays unusable for the rest of the
    /// process.
    /// </summary>
    static PeopleReflection() {
      // The chunks are joined with string.Concat before decoding, so they must stay exactly as
      // written and in this order. Splitting, trimming or reordering them would corrupt the bytes
      // or make FromBase64String throw a FormatException.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChthY2ZhL2FtL21vZGVscy9wZW9wbGUucHJvdG8SB2FjZmEuYW0aIGFjZmEv",
            "YW0vbW9kZWxzL2lkZW50aWZpZXJzLnByb3RvGh5hY2ZhL2FtL21vZGVscy9w",
            "aW5fY29kZXMucHJvdG8aG2FjZmEvYW0vbW9kZWxzL2xldmVscy5wcm90bxod",
            "YWNmYS9hbS9tb2RlbHMvdmVoaWNsZXMucHJvdG8aG2FjZmEvYW0vbW9kZWxz",
            "L3Bob3Rvcy5wcm90bxofYWNmYS9hbS9tb2RlbHMvdGh1bWJuYWlscy5wcm90",
            "bxopYWNmYS9hbS9tb2RlbHMvZGVwYXJ0bWVudHNfbm9fbGlua3MucHJvdG8a",
            "H2FjZmEvYW0vbW9kZWxzL3Byb3BlcnRpZXMucHJvdG8aH2dvb2dsZS9wcm90",
            "b2J1Zi90aW1lc3RhbXAucHJvdG8aG2dvb2dsZS9wcm90b2J1Zi9lbXB0eS5w",
            "cm90byKSCQoQUGVyc29uRGVzY3JpcHRvchIKCgJpZBgBIAEoCRIMCgRuYW1l",
            "GAIgASgJEg8KB3N1cm5hbWUYAyABKAkSEgoKcGF0cm9ueW1pYxgEIAEoCRIP",
            "CgdhZGRyZXNzGAUgASgJEhQKDHBob25lX251bWJlchgGIAEoCRINCgVlbWFp",
            "bBgHIAEoCRIVCg1kZXBhcnRtZW50X2lkGAggASgJEg8KB2Jsb2NrZWQYCSAB",
            "KAgSFgoOYW50aV9wYXNzX2JhY2sYCiABKAgSEAoIZG9jdW1lbnQYCyABKAkS",
            "DwoHY29tbWVudBgMIAEoCRIYChBwZXJzb25uZWxfbnVtYmVyGA0gASgJEhMK",
            "C2V4dGVybmFsX2lkGA4gASgJEhMKC3dob19jcmVhdGVkGA8gASgJEhMKC3do",
            "b19jaGFuZ2VkGBAgASgJEi4KCnVwZGF0ZWRfYXQYESABKAsyGi5nb29nbGUu",
            "cHJvdG9idWYuVGltZXN0YW1wEi4KCmNyZWF0ZWRfYXQYEiABKAsyGi5nb29n",
            "bGUucHJvdG9idWYuVGltZXN0YW1wEhEKCXNlcmlhbF9pZBgTIAEoBRIuCgpi",
            "ZWdpbl90aW1lGBQgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIw",
            "CgxleHBpcmVkX3RpbWUYFSABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0",
            "YW1wEiwKBHR5cGUYFiABKA4yHi5hY2ZhLmFtLlBlcnNvblR5cGVDb25zdHJh",
            "aW50cxIyCgtpZGVudGlmaWVycxgXIAMoCzIdLmFjZmEuYW0uSWRlbnRpZmll",
            "ckRlc2NyaXB0b3ISMAoKYmlvbWV0cmljcxgYIAMoCzIcLmFjZmEuYW0uQmlv",
            "bWV0cmljRGVzY3JpcHRvchI1Cg1hY2Nlc3NfbGV2ZWxzGBkgAygLMh4uYWNm",
            "YS5hbS5BY2Nlc3NMZXZlbERlc2NyaXB0b3ISPwoXaW5oZXJpdGVkX2FjY2Vz",
            "c19sZXZlbHMYGiADKAsyHi5hY2ZhLmFtLkFjY2Vzc0xldmVsRGVzY3JpcHRv",
            "chIsCgh2ZWhpY2xlcxgbIAMoCzIaLmFjZmEuYW0uVmVoaWNsZURlc2NyaXB0",
            "b3ISOQoPZXh0ZW5kZWRfcGFyYW1zGBwgAygLMiAuYWNmYS5hbS5Qcm9wZXJ0",
            "eVZhbHVlRGVzY3JpcHRvchItCglwaW5fY29kZXMYHSADKAsyGi5hY2ZhLmFt",
            "LlBpbkNvZGVEZXNjcmlwdG9yEjgKCmRlcGFydG1lbnQYHiABKAsyJC5hY2Zh",
            "LmFtLkRlcGFydG1lbnREZXNjcmlwdG9yTm9MaW5rcxInCgVwaG90bxgfIAEo",
            "CzIYLmFjZmEuYW0uUGhvdG9EZXNjcmlwdG9yEi8KCXRodW1ibmFpbBggIAEo",
            "CzIcLmFjZmEuYW0uVGh1bWJuYWlsRGVzY3JpcHRvchIdChVpbmhlcml0X2Fj",
            "Y2Vzc19sZXZlbHMYKSABKAgSEQoJaGFzX3Bob3RvGCogASgIEg4KBnNvdXJj",
            "ZRgrIAEoCSKNBgoXUGVyc29uRGVzY3JpcHRvck5vTGlua3MSCgoCaWQYASAB",
            "KAkSDAoEbmFtZRgCIAEoCRIPCgdzdXJuYW1lGAMgASgJEhIKCnBhdHJvbnlt",
            "aWMYBCABKAkSDwoHYWRkcmVzcxgFIAEoCRIUCgxwaG9uZV9udW1iZXIYBiAB",
            "KAkSDQoFZW1haWwYByABKAkSFQoNZGVwYXJ0bWVudF9pZBgIIAEoCRIPCgdi",
            "bG9ja2VkGAkgASgIEhYKDmFudGlfcGFzc19iYWNrGAogASgIEhAKCGRvY3Vt",
            "ZW50GAsgASgJEg8KB2NvbW1lbnQYDCABKAkSGAoQcGVyc29ubmVsX251bWJl",
            "chgNIAEoCRITCgtleHRlcm5hbF9pZBgOIAEoCRITCgt3aG9fY3JlYXRlZBgP",
            "IAEoCRITCgt3aG9fY2hhbmdlZBgQIAEoCRIuCgp1cGRhdGVkX2F0GBEgASgL",
            "MhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIuCgpjcmVhdGVkX2F0GBIg",
            "ASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIRCglzZXJpYWxfaWQY",
            "EyABKAUSLgoKYmVnaW5fdGltZRgUIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5U",
            "aW1lc3RhbXASMAoMZXhwaXJlZF90aW1lGBUgASgLMhouZ29vZ2xlLnByb3Rv",
            "YnVmLlRpbWVzdGFtcBIsCgR0eXBlGBYgASgOMh4uYWNmYS5hbS5QZXJzb25U",
            "eXBlQ29uc3RyYWludHMSJwoFcGhvdG8YHyABKAsyGC5hY2ZhLmFtLlBob3Rv",
            "RGVzY3JpcHRvchIvCgl0aHVtYm5haWwYICABKAsyHC5hY2ZhLmFtLlRodW1i",
            "bmFpbERlc2NyaXB0b3ISHQoVaW5oZXJpdF9hY2Nlc3NfbGV2ZWxzGCkgASgI",
            "EhEKCWhhc19waG90bxgqIAEoCBIOCgZzb3VyY2UYKyABKAlKBAgXEBhKBAgY",
            "EBlKBAgZEBpKBAgaEBtKBAgbEBxKBAgcEB0qXgoVUGVyc29uVHlwZUNvbnN0",
            "cmFpbnRzEhkKFVVOREVGSU5FRF9QRVJTT05fVFlQRRAAEgwKCEVNUExPWUVF",
            "EAESCQoFR1VFU1QQAhIRCg1BRE1JTklTVFJBVE9SEANiBnByb3RvMw=="));
      // FromGeneratedCode parses the bytes and resolves imports against the dependency array,
      // which must line up with the imports recorded in the payload. The enum and message entries
      // are matched to the payload's types by position, so their order must follow it. Each
      // property-name array maps fields to CLR properties by index. The four trailing nulls on
      // each message mean no oneofs, nested enums, extensions or nested types. For example,
      // PersonDescriptor lists 35 names and PersonDescriptorNoLinks lists 27. The second list
      // drops the eight entries from Identifiers through Department but keeps the same order for
      // the shared names.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Ixraren.Am.IdentifiersReflection.Descriptor, global::Ixraren.Am.PinCodesReflection.Descriptor, global::Ixraren.Am.LevelsReflection.Descriptor, global::Ixraren.Am.VehiclesReflection.Descriptor, global::Ixraren.Am.PhotosReflection.Descriptor, global::Ixraren.Am.ThumbnailsReflection.Descriptor, global::Ixraren.Am.DepartmentsNoLinksReflection.Descriptor, global::Ixraren.Am.PropertiesReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Ixraren.Am.PersonTypeConstraints), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.PersonDescriptor), global::Ixraren.Am.PersonDescriptor.Parser, new[]{ "Id", "Name", "Surname", "Patronymic", "Address", "PhoneNumber", "Email", "DepartmentId", "Blocked", "AntiPassBack", "Document", "Comment", "PersonnelNumber", "ExternalId", "WhoCreated", "WhoChanged", "UpdatedAt", "CreatedAt", "SerialId", "BeginTime", "ExpiredTime", "Type", "Identifiers", "Biometrics", "AccessLevels", "InheritedAccessLevels", "Vehicles", "ExtendedParams", "PinCodes", "Department", "Photo", "Thumbnail", "InheritAccessLevels", "HasPhoto", "Source" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.PersonDescriptorNoLinks), global::Ixraren.Am.PersonDescriptorNoLinks.Parser, new[]{ "Id", "Name", "Surname", "Patronymic", "Address", "PhoneNumber", "Email", "DepartmentId", "Blocked", "AntiPassBack", "Document", "Comment", "PersonnelNumber", "ExternalId", "WhoCreated", "WhoChanged", "UpdatedAt", "CreatedAt", "SerialId", "BeginTime", "ExpiredTime", "Type", "Photo", "Thumbnail", "InheritAccessLevels", "HasPhoto", "Source" }, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
