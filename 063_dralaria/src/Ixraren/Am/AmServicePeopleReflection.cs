/*
 * Builds the protobuf file descriptor for the people-management request and response messages and
 * exposes it through the read-only Descriptor property. The static constructor decodes an embedded
 * base64 payload into descriptor bytes. It links those bytes against the descriptors of the files
 * they import: people, models, identifiers, levels and vehicles, plus the Google API annotations
 * and the Empty, Wrappers and Timestamp well-known types. It then binds every message to its
 * generated CLR type, parser and property names. The runtime runs that constructor before
 * Descriptor is first read, so callers need no setup call.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ixraren.Am {

  /// <summary>Holder for reflection information generated from ixraren/am/am_service_people.proto</summary>
  public static partial class AmServicePeopleReflection {

    #region Descriptor
    /// <summary>File descriptor for ixraren/am/am_service_people.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property triggers the static constructor, so the value is already built when
      // it is returned. If construction threw, each access raises a TypeInitializationException
      // rather than returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// This field is assigned only in the static constructor and is read only by the Descriptor
    /// getter. Every caller therefore shares the same descriptor instance for the lifetime of the
    /// application domain.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The CLR runs this constructor at most once, before the first access to any static member of
    /// the class. Reading each dependency's Descriptor inside it also forces those classes to
    /// initialize first, so the imported descriptors exist before linking.
    /// </summary>
    static AmServicePeopleReflection() {
      // The chunks are joined into one base64 string before decoding, so a chunk boundary may fall
      // anywhere in the payload. A malformed payload makes FromBase64String throw a
      // FormatException, which surfaces to callers as a TypeInitializationException.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch9hY2ZhL2FtL2FtX3NlcnZpY2VfcGVvcGxlLnByb3RvEgdhY2ZhLmFtGhth",
            "Y2ZhL2FtL21vZGVscy9wZW9wbGUucHJvdG8aG2FjZmEvYW0vbW9kZWxzL21v",
            "ZGVscy5wcm90bxogYWNmYS9hbS9tb2RlbHMvaWRlbnRpZmllcnMucHJvdG8a",
            "G2FjZmEvYW0vbW9kZWxzL2xldmVscy5wcm90bxodYWNmYS9hbS9tb2RlbHMv",
            "dmVoaWNsZXMucHJvdG8aHGdvb2dsZS9hcGkvYW5ub3RhdGlvbnMucHJvdG8a",
            "G2dvb2dsZS9wcm90b2J1Zi9lbXB0eS5wcm90bxoeZ29vZ2xlL3Byb3RvYnVm",
            "L3dyYXBwZXJzLnByb3RvGh9nb29nbGUvcHJvdG9idWYvdGltZXN0YW1wLnBy",
            "b3RvIrECChNQZW9wbGVGaWVsZHNJbmNsdWRlEhYKDmluY2x1ZGVfbGV2ZWxz",
            "GAEgASgIEhkKEWluY2x1ZGVfdGltZXpvbmVzGAMgASgIEiIKGmluY2x1ZGVf",
            "dGltZXpvbmVfaW50ZXJ2YWxzGAQgASgIEhsKE2luY2x1ZGVfaWRlbnRpZmll",
            "cnMYBSABKAgSFQoNaW5jbHVkZV9waG90bxgHIAEoCBIaChJpbmNsdWRlX2Jp",
            "b21ldHJpY3MYCCABKAgSGAoQaW5jbHVkZV92ZWhpY2xlcxgJIAEoCBIdChVp",
            "bmNsdWRlX2FjY2Vzc19wb2ludHMYCiABKAgSGQoRaW5jbHVkZV90aHVtYm5h",
            "aWwYCyABKAgSHwoXaW5jbHVkZV9leHRlbmRlZF9wYXJhbXMYFCABKAgimQYK",
            "EUxpc3RQZW9wbGVSZXF1ZXN0Ei4KCGluY2x1ZGVzGAEgASgLMhwuYWNmYS5h",
            "bS5QZW9wbGVGaWVsZHNJbmNsdWRlEiYKCmdyb3VwX3NvcnQYAiABKAsyEi5h",
            "Y2ZhLmFtLkdyb3VwU29ydBIqCgxncm91cF9maWx0ZXIYAyABKAsyFC5hY2Zh",
            "LmFtLkdyb3VwRmlsdGVyEiEKBXRva2VuGAQgASgLMhIuYWNmYS5hbS5QYWdl",
            "VG9rZW4STAoRZGVwYXJ0bWVudF9maWx0ZXIYFCABKAsyMS5hY2ZhLmFtLkxp",
            "c3RQZW9wbGVSZXF1ZXN0LlBlcnNvbkRlcGFydG1lbnRGaWx0ZXISTwoTYWNj",
            "ZXNzX2xldmVsX2ZpbHRlchgVIAMoCzIyLmFjZmEuYW0uTGlzdFBlb3BsZVJl",
            "cXVlc3QuUGVyc29uQWNjZXNzTGV2ZWxGaWx0ZXISTAoRaWRlbnRpZmllcl9m",
            "aWx0ZXIYFiADKAsyMS5hY2ZhLmFtLkxpc3RQZW9wbGVSZXF1ZXN0LlBlcnNv",
            "bklkZW50aWZpZXJGaWx0ZXISRgoOdmVoaWNsZV9maWx0ZXIYFyADKAsyLi5h",
            "Y2ZhLmFtLkxpc3RQZW9wbGVSZXF1ZXN0LlBlcnNvblZlaGljbGVGaWx0ZXIa",
            "PQoWUGVyc29uRGVwYXJ0bWVudEZpbHRlchIVCg1kZXBhcnRtZW50X2lkGAEg",
            "ASgJEgwKBG5hbWUYAiABKAkaTgoXUGVyc29uQWNjZXNzTGV2ZWxGaWx0ZXIS",
            "DAoCaWQYASABKAlIABIOCgRuYW1lGAIgASgJSABCFQoTYWNjZXNzX2xldmVs",
            "X2ZpbHRlchpRChZQZXJzb25JZGVudGlmaWVyRmlsdGVyEgwKAmlkGAEgASgJ",
            "SAASFAoKaWRlbnRpZmllchgCIAEoCUgAQhMKEWlkZW50aWZpZXJfZmlsdGVy",
            "GkYKE1BlcnNvblZlaGljbGVGaWx0ZXISDAoCaWQYASABKAlIABIPCgVwbGF0",
            "ZRgCIAEoCUgAQhAKDnZlaGljbGVfZmlsdGVyImIKEkxpc3RQZW9wbGVSZXNw",
            "b25zZRIhCgV0b2tlbhgBIAEoCzISLmFjZmEuYW0uUGFnZVRva2VuEikKBnBl",
            "b3BsZRgCIAMoCzIZLmFjZmEuYW0uUGVyc29uRGVzY3JpcHRvciIeChBHZXRQ",
            "ZXJzb25SZXF1ZXN0EgoKAmlkGAEgASgJIj4KEUdldFBlcnNvblJlc3BvbnNl",
            "EikKBnBlcnNvbhgCIAEoCzIZLmFjZmEuYW0uUGVyc29uRGVzY3JpcHRvciJA",
            "ChNDcmVhdGVQZW9wbGVSZXF1ZXN0EikKBnBlcnNvbhgBIAEoCzIZLmFjZmEu",
            "YW0uUGVyc29uRGVzY3JpcHRvciJBChRDcmVhdGVQZW9wbGVSZXNwb25zZRIp",
            "CgZwZXJzb24YASABKAsyGS5hY2ZhLmFtLlBlcnNvbkRlc2NyaXB0b3IiowQK",
            "E1VwZGF0ZVBlb3BsZVJlcXVlc3QSRwoOcGVyc29uX3BhY2tldHMYASADKAsy",
            "Ly5hY2ZhLmFtLlVwZGF0ZVBlb3BsZVJlcXVlc3QuUGVyc29uVXBkYXRlUGFj",
            "a2V0Gt4BChFQZXJzb25Db2xsZWN0aW9ucxIyCgtpZGVudGlmaWVycxgLIAMo",
            "CzIdLmFjZmEuYW0uSWRlbnRpZmllckRlc2NyaXB0b3ISMAoKYmlvbWV0cmlj",
            "cxgMIAMoCzIcLmFjZmEuYW0uQmlvbWV0cmljRGVzY3JpcHRvchI1Cg1hY2Nl",
            "c3NfbGV2ZWxzGA0gAygLMh4uYWNmYS5hbS5BY2Nlc3NMZXZlbERlc2NyaXB0",
            "b3ISLAoIdmVoaWNsZXMYDiADKAsyGi5hY2ZhLmFtLlZlaGljbGVEZXNjcmlw",
            "dG9yGuEBChJQZXJzb25VcGRhdGVQYWNrZXQSMgoGcGVyc29uGBQgASgLMiAu",
            "YWNmYS5hbS5QZXJzb25EZXNjcmlwdG9yTm9MaW5rc0gAEg4KBGd1aWQYFSAB",
            "KAlIABI/CgdyZW1vdmVkGB8gASgLMi4uYWNmYS5hbS5VcGRhdGVQZW9wbGVS",
            "ZXF1ZXN0LlBlcnNvbkNvbGxlY3Rpb25zEj0KBWFkZGVkGCAgASgLMi4uYWNm",
            "YS5hbS5VcGRhdGVQZW9wbGVSZXF1ZXN0LlBlcnNvbkNvbGxlY3Rpb25zQgcK",
            "BW1vZGVsIkEKFFVwZGF0ZVBlb3BsZVJlc3BvbnNlEikKBnBlb3BsZRgBIAMo",
            "CzIZLmFjZmEuYW0uUGVyc29uRGVzY3JpcHRvciIiChNEZWxldGVQZW9wbGVS",
            "ZXF1ZXN0EgsKA2lkcxgBIAMoCSJBChREZWxldGVQZW9wbGVSZXNwb25zZRIp",
            "CgZwZW9wbGUYASADKAsyGS5hY2ZhLmFtLlBlcnNvbkRlc2NyaXB0b3IibAoT",
            "U3RyZWFtUGVvcGxlUmVxdWVzdBIlCgdmaWx0ZXJzGAEgASgLMhQuYWNmYS5h",
            "bS5Hcm91cEZpbHRlchIuCghpbmNsdWRlcxgCIAEoCzIcLmFjZmEuYW0uUGVv",
            "cGxlRmllbGRzSW5jbHVkZTLMAwoQUGVvcGxlTWFuYWdlbWVudBJFCgpMaXN0",
            "UGVvcGxlEhouYWNmYS5hbS5MaXN0UGVvcGxlUmVxdWVzdBobLmFjZmEuYW0u",
            "TGlzdFBlb3BsZVJlc3BvbnNlEkIKCUdldFBlb3BsZRIZLmFjZmEuYW0uR2V0",
            "UGVyc29uUmVxdWVzdBoaLmFjZmEuYW0uR2V0UGVyc29uUmVzcG9uc2USSwoM",
            "Q3JlYXRlUGVvcGxlEhwuYWNmYS5hbS5DcmVhdGVQZW9wbGVSZXF1ZXN0Gh0u",
            "YWNmYS5hbS5DcmVhdGVQZW9wbGVSZXNwb25zZRJLCgxVcGRhdGVQZW9wbGUS",
            "HC5hY2ZhLmFtLlVwZGF0ZVBlb3BsZVJlcXVlc3QaHS5hY2ZhLmFtLlVwZGF0",
            "ZVBlb3BsZVJlc3BvbnNlEksKDERlbGV0ZVBlb3BsZRIcLmFjZmEuYW0uRGVs",
            "ZXRlUGVvcGxlUmVxdWVzdBodLmFjZmEuYW0uRGVsZXRlUGVvcGxlUmVzcG9u",
            "c2USRgoMU3RyZWFtUGVvcGxlEhwuYWNmYS5hbS5TdHJlYW1QZW9wbGVSZXF1",
            "ZXN0GhYuZ29vZ2xlLnByb3RvYnVmLkVtcHR5MAFiBnByb3RvMw=="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Ixraren.Am.PeopleReflection.Descriptor, global::Ixraren.Am.ModelsReflection.Descriptor, global::Ixraren.Am.IdentifiersReflection.Descriptor, global::Ixraren.Am.LevelsReflection.Descriptor, global::Ixraren.Am.VehiclesReflection.Descriptor, global::Google.Api.AnnotationsReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.PeopleFieldsInclude), global::Ixraren.Am.PeopleFieldsInclude.Parser, new[]{ "IncludeLevels", "IncludeTimezones", "IncludeTimezoneIntervals", "IncludeIdentifiers", "IncludePhoto", "IncludeBiometrics", "IncludeVehicles", "IncludeAccessPoints", "IncludeThumbnail", "IncludeExtendedParams" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.ListPeopleRequest), global::Ixraren.Am.ListPeopleRequest.Parser, new[]{ "Includes", "GroupSort", "GroupFilter", "Token", "DepartmentFilter", "AccessLevelFilter", "IdentifierFilter", "VehicleFilter" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.ListPeopleRequest.Types.PersonDepartmentFilter), global::Ixraren.Am.ListPeopleRequest.Types.PersonDepartmentFilter.Parser, new[]{ "DepartmentId", "Name" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.ListPeopleRequest.Types.PersonAccessLevelFilter), global::Ixraren.Am.ListPeopleRequest.Types.PersonAccessLevelFilter.Parser, new[]{ "Id", "Name" }, new[]{ "AccessLevelFilter" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.ListPeopleRequest.Types.PersonIdentifierFilter), global::Ixraren.Am.ListPeopleRequest.Types.PersonIdentifierFilter.Parser, new[]{ "Id", "Identifier" }, new[]{ "IdentifierFilter" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.ListPeopleRequest.Types.PersonVehicleFilter), global::Ixraren.Am.ListPeopleRequest.Types.PersonVehicleFilter.Parser, new[]{ "Id", "Plate" }, new[]{ "VehicleFilter" }, null, null, null)
          }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.ListPeopleResponse), global::Ixraren.Am.ListPeopleResponse.Parser, new[]{ "Token", "People" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.GetPersonRequest), global::Ixraren.Am.GetPersonRequest.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.GetPersonResponse), global::Ixraren.Am.GetPersonResponse.Parser, new[]{ "Person" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.CreatePeopleRequest), global::Ixraren.Am.CreatePeopleRequest.Parser, new[]{ "Person" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.CreatePeopleResponse), global::Ixraren.Am.CreatePeopleResponse.Parser, new[]{ "Person" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.UpdatePeopleRequest), global::Ixraren.Am.UpdatePeopleRequest.Parser, new[]{ "PersonPackets" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.UpdatePeopleRequest.Types.PersonCollections), global::Ixraren.Am.UpdatePeopleRequest.Types.PersonCollections.Parser, new[]{ "Identifiers", "Biometrics", "AccessLevels", "Vehicles" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.UpdatePeopleRequest.Types.PersonUpdatePacket), global::Ixraren.Am.UpdatePeopleRequest.Types.PersonUpdatePacket.Parser, new[]{ "Person", "Guid", "Removed", "Added" }, new[]{ "Model" }, null, null, null)
          }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.UpdatePeopleResponse), global::Ixraren.Am.UpdatePeopleResponse.Parser, new[]{ "People" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.DeletePeopleRequest), global::Ixraren.Am.DeletePeopleRequest.Parser, new[]{ "Ids" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.DeletePeopleResponse), global::Ixraren.Am.DeletePeopleResponse.Parser, new[]{ "People" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.StreamPeopleRequest), global::Ixraren.Am.StreamPeopleRequest.Parser, new[]{ "Filters", "Includes" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
