/*
 * Builds the protobuf FileDescriptor for the people-management messages and service, and exposes
 * it through Descriptor. The static constructor first joins and Base64-decodes the embedded
 * descriptor bytes. It then passes those bytes to FileDescriptor.FromGeneratedCode, together with
 * the descriptors of the files this one depends on and a table that ties each message to its CLR
 * type, parser and property names. The table covers the list, get, create, update, delete and
 * stream request/response types. C# runs the static constructor once, before the first access to
 * any static member, so the descriptor is built lazily and only once per application domain.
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
      // Reading this property is the usual way the static constructor gets triggered. Because the
      // class declares an explicit static constructor, the runtime runs it before this getter
      // returns, so the value seen here is already the fully built descriptor.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once, at the end of the static constructor, and never changed afterwards. If the
    /// constructor throws, for example on malformed Base64 or on a dependency that fails to load,
    /// the type stays unusable. Every later access to Descriptor then raises
    /// TypeInitializationException instead of returning null.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The steps must run in this order. The raw bytes have to exist before FromGeneratedCode can
    /// parse them, and the dependency descriptors are read inside that call. Reading each
    /// dependency's Descriptor property runs that class's own static constructor first, so the
    /// referenced files are built before this one.
    /// </summary>
    static AmServicePeopleReflection() {
      // string.Concat rejoins the fixed-width chunks into one Base64 string before
      // Convert.FromBase64String turns it into bytes. The text is only valid as a whole: the "=="
      // padding on the last chunk completes the final group. Editing, dropping or reordering any
      // chunk either throws FormatException during type initialization or yields bytes that no
      // longer parse as the intended descriptor.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch9hY2ZhL2FtL2FtX3NlcnZpY2VfcGVvcGxlLnByb3RvEgdhY2ZhLmFtGhth",
            "Y2ZhL2FtL21vZGVscy9wZW9wbGUucHJvdG8aG2FjZmEvYW0vbW9kZWxzL21v",
            "ZGVscy5wcm90bxogYWNmYS9hbS9tb2RlbHMvaWRlbnRpZmllcnMucHJvdG8a",
            "G2FjZmEvYW0vbW9kZWxzL2xldmVscy5wcm90bxodYWNmYS9hbS9tb2RlbHMv",
            "dmVoaWNsZXMucHJvdG8aH2FjZmEvYW0vbW9kZWxzL3Byb3BlcnRpZXMucHJv",
            "dG8aHGdvb2dsZS9hcGkvYW5ub3RhdGlvbnMucHJvdG8aG2dvb2dsZS9wcm90",
            "b2J1Zi9lbXB0eS5wcm90bxoeZ29vZ2xlL3Byb3RvYnVmL3dyYXBwZXJzLnBy",
            "b3RvGh9nb29nbGUvcHJvdG9idWYvdGltZXN0YW1wLnByb3RvIugCChNQZW9w",
            "bGVGaWVsZHNJbmNsdWRlEhYKDmluY2x1ZGVfbGV2ZWxzGAEgASgIEhkKEWlu",
            "Y2x1ZGVfdGltZXpvbmVzGAMgASgIEiIKGmluY2x1ZGVfdGltZXpvbmVfaW50",
            "ZXJ2YWxzGAQgASgIEhsKE2luY2x1ZGVfaWRlbnRpZmllcnMYBSABKAgSFQoN",
            "aW5jbHVkZV9waG90bxgHIAEoCBIaChJpbmNsdWRlX2Jpb21ldHJpY3MYCCAB",
            "KAgSGAoQaW5jbHVkZV92ZWhpY2xlcxgJIAEoCBIdChVpbmNsdWRlX2FjY2Vz",
            "c19wb2ludHMYCiABKAgSGQoRaW5jbHVkZV90aHVtYm5haWwYCyABKAgSGgoS",
            "aW5jbHVkZV9kZXBhcnRtZW50GAwgASgIEhkKEWluY2x1ZGVfcGluX2NvZGVz",
            "GA0gASgIEh8KF2luY2x1ZGVfZXh0ZW5kZWRfcGFyYW1zGBQgASgIIq0GChFM",
            "aXN0UGVvcGxlUmVxdWVzdBIuCghpbmNsdWRlcxgBIAEoCzIcLmFjZmEuYW0u",
            "UGVvcGxlRmllbGRzSW5jbHVkZRImCgpncm91cF9zb3J0GAIgASgLMhIuYWNm",
            "YS5hbS5Hcm91cFNvcnQSKgoMZ3JvdXBfZmlsdGVyGAMgASgLMhQuYWNmYS5h",
            "bS5Hcm91cEZpbHRlchIhCgV0b2tlbhgEIAEoCzISLmFjZmEuYW0uUGFnZVRv",
            "a2VuEkwKEWRlcGFydG1lbnRfZmlsdGVyGBQgASgLMjEuYWNmYS5hbS5MaXN0",
            "UGVvcGxlUmVxdWVzdC5QZXJzb25EZXBhcnRtZW50RmlsdGVyEk8KE2FjY2Vz",
            "c19sZXZlbF9maWx0ZXIYFSADKAsyMi5hY2ZhLmFtLkxpc3RQZW9wbGVSZXF1",
            "ZXN0LlBlcnNvbkFjY2Vzc0xldmVsRmlsdGVyEkwKEWlkZW50aWZpZXJfZmls",
            "dGVyGBYgAygLMjEuYWNmYS5hbS5MaXN0UGVvcGxlUmVxdWVzdC5QZXJzb25J",
            "ZGVudGlmaWVyRmlsdGVyEkYKDnZlaGljbGVfZmlsdGVyGBcgAygLMi4uYWNm",
            "YS5hbS5MaXN0UGVvcGxlUmVxdWVzdC5QZXJzb25WZWhpY2xlRmlsdGVyGj0K",
            "FlBlcnNvbkRlcGFydG1lbnRGaWx0ZXISFQoNZGVwYXJ0bWVudF9pZBgBIAEo",
            "CRIMCgRuYW1lGAIgASgJGmIKF1BlcnNvbkFjY2Vzc0xldmVsRmlsdGVyEgwK",
            "AmlkGAEgASgJSAASDgoEbmFtZRgCIAEoCUgAEhIKCHVuaXRfdWlkGAMgASgJ",
            "SABCFQoTYWNjZXNzX2xldmVsX2ZpbHRlchpRChZQZXJzb25JZGVudGlmaWVy",
            "RmlsdGVyEgwKAmlkGAEgASgJSAASFAoKaWRlbnRpZmllchgCIAEoCUgAQhMK",
            "EWlkZW50aWZpZXJfZmlsdGVyGkYKE1BlcnNvblZlaGljbGVGaWx0ZXISDAoC",
            "aWQYASABKAlIABIPCgVwbGF0ZRgCIAEoCUgAQhAKDnZlaGljbGVfZmlsdGVy",
            "ImIKEkxpc3RQZW9wbGVSZXNwb25zZRIhCgV0b2tlbhgBIAEoCzISLmFjZmEu",
            "YW0uUGFnZVRva2VuEikKBnBlb3BsZRgCIAMoCzIZLmFjZmEuYW0uUGVyc29u",
            "RGVzY3JpcHRvciIeChBHZXRQZXJzb25SZXF1ZXN0EgoKAmlkGAEgASgJIj4K",
            "EUdldFBlcnNvblJlc3BvbnNlEikKBnBlcnNvbhgCIAEoCzIZLmFjZmEuYW0u",
            "UGVyc29uRGVzY3JpcHRvciIhChJHZXRQZW9wbGVFeFJlcXVlc3QSCwoDaWRz",
            "GAEgAygJIkAKE0dldFBlb3BsZUV4UmVzcG9uc2USKQoGcGVvcGxlGAEgAygL",
            "MhkuYWNmYS5hbS5QZXJzb25EZXNjcmlwdG9yIkAKE0NyZWF0ZVBlb3BsZVJl",
            "cXVlc3QSKQoGcGVyc29uGAEgASgLMhkuYWNmYS5hbS5QZXJzb25EZXNjcmlw",
            "dG9yIkEKFENyZWF0ZVBlb3BsZVJlc3BvbnNlEikKBnBlcnNvbhgBIAEoCzIZ",
            "LmFjZmEuYW0uUGVyc29uRGVzY3JpcHRvciLeBAoTVXBkYXRlUGVvcGxlUmVx",
            "dWVzdBJHCg5wZXJzb25fcGFja2V0cxgBIAMoCzIvLmFjZmEuYW0uVXBkYXRl",
            "UGVvcGxlUmVxdWVzdC5QZXJzb25VcGRhdGVQYWNrZXQamQIKEVBlcnNvbkNv",
            "bGxlY3Rpb25zEjIKC2lkZW50aWZpZXJzGAsgAygLMh0uYWNmYS5hbS5JZGVu",
            "dGlmaWVyRGVzY3JpcHRvchIwCgpiaW9tZXRyaWNzGAwgAygLMhwuYWNmYS5h",
            "bS5CaW9tZXRyaWNEZXNjcmlwdG9yEjUKDWFjY2Vzc19sZXZlbHMYDSADKAsy",
            "Hi5hY2ZhLmFtLkFjY2Vzc0xldmVsRGVzY3JpcHRvchIsCgh2ZWhpY2xlcxgO",
            "IAMoCzIaLmFjZmEuYW0uVmVoaWNsZURlc2NyaXB0b3ISOQoPZXh0ZW5kZWRf",
            "cGFyYW1zGA8gAygLMiAuYWNmYS5hbS5Qcm9wZXJ0eVZhbHVlRGVzY3JpcHRv",
            "chrhAQoSUGVyc29uVXBkYXRlUGFja2V0EjIKBnBlcnNvbhgUIAEoCzIgLmFj",
            "ZmEuYW0uUGVyc29uRGVzY3JpcHRvck5vTGlua3NIABIOCgRndWlkGBUgASgJ",
            "SAASPwoHcmVtb3ZlZBgfIAEoCzIuLmFjZmEuYW0uVXBkYXRlUGVvcGxlUmVx",
            "dWVzdC5QZXJzb25Db2xsZWN0aW9ucxI9CgVhZGRlZBggIAEoCzIuLmFjZmEu",
            "YW0uVXBkYXRlUGVvcGxlUmVxdWVzdC5QZXJzb25Db2xsZWN0aW9uc0IHCgVt",
            "b2RlbCJBChRVcGRhdGVQZW9wbGVSZXNwb25zZRIpCgZwZW9wbGUYASADKAsy",
            "GS5hY2ZhLmFtLlBlcnNvbkRlc2NyaXB0b3IiIgoTRGVsZXRlUGVvcGxlUmVx",
            "dWVzdBILCgNpZHMYASADKAkiQQoURGVsZXRlUGVvcGxlUmVzcG9uc2USKQoG",
            "cGVvcGxlGAEgAygLMhkuYWNmYS5hbS5QZXJzb25EZXNjcmlwdG9yIo8BChNT",
            "dHJlYW1QZW9wbGVSZXF1ZXN0EiUKB2ZpbHRlcnMYASABKAsyFC5hY2ZhLmFt",
            "Lkdyb3VwRmlsdGVyEi4KCGluY2x1ZGVzGAIgASgLMhwuYWNmYS5hbS5QZW9w",
            "bGVGaWVsZHNJbmNsdWRlEiEKBXRva2VuGAMgASgLMhIuYWNmYS5hbS5QYWdl",
            "VG9rZW4iZAoUU3RyZWFtUGVvcGxlUmVzcG9uc2USIQoFdG9rZW4YASABKAsy",
            "Ei5hY2ZhLmFtLlBhZ2VUb2tlbhIpCgZwZW9wbGUYAiADKAsyGS5hY2ZhLmFt",
            "LlBlcnNvbkRlc2NyaXB0b3IynwQKEFBlb3BsZU1hbmFnZW1lbnQSRQoKTGlz",
            "dFBlb3BsZRIaLmFjZmEuYW0uTGlzdFBlb3BsZVJlcXVlc3QaGy5hY2ZhLmFt",
            "Lkxpc3RQZW9wbGVSZXNwb25zZRJKCgtHZXRQZW9wbGVFeBIbLmFjZmEuYW0u",
            "R2V0UGVvcGxlRXhSZXF1ZXN0GhwuYWNmYS5hbS5HZXRQZW9wbGVFeFJlc3Bv",
            "bnNlMAESQgoJR2V0UGVvcGxlEhkuYWNmYS5hbS5HZXRQZXJzb25SZXF1ZXN0",
            "GhouYWNmYS5hbS5HZXRQZXJzb25SZXNwb25zZRJLCgxDcmVhdGVQZW9wbGUS",
            "HC5hY2ZhLmFtLkNyZWF0ZVBlb3BsZVJlcXVlc3QaHS5hY2ZhLmFtLkNyZWF0",
            "ZVBlb3BsZVJlc3BvbnNlEksKDFVwZGF0ZVBlb3BsZRIcLmFjZmEuYW0uVXBk",
            "YXRlUGVvcGxlUmVxdWVzdBodLmFjZmEuYW0uVXBkYXRlUGVvcGxlUmVzcG9u",
            "c2USSwoMRGVsZXRlUGVvcGxlEhwuYWNmYS5hbS5EZWxldGVQZW9wbGVSZXF1",
            "ZXN0Gh0uYWNmYS5hbS5EZWxldGVQZW9wbGVSZXNwb25zZRJNCgxTdHJlYW1Q",
            "ZW9wbGUSHC5hY2ZhLmFtLlN0cmVhbVBlb3BsZVJlcXVlc3QaHS5hY2ZhLmFt",
            "LlN0cmVhbVBlb3BsZVJlc3BvbnNlMAFiBnByb3RvMw=="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Ixraren.Am.PeopleReflection.Descriptor, global::Ixraren.Am.ModelsReflection.Descriptor, global::Ixraren.Am.IdentifiersReflection.Descriptor, global::Ixraren.Am.LevelsReflection.Descriptor, global::Ixraren.Am.VehiclesReflection.Descriptor, global::Ixraren.Am.PropertiesReflection.Descriptor, global::Google.Api.AnnotationsReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.PeopleFieldsInclude), global::Ixraren.Am.PeopleFieldsInclude.Parser, new[]{ "IncludeLevels", "IncludeTimezones", "IncludeTimezoneIntervals", "IncludeIdentifiers", "IncludePhoto", "IncludeBiometrics", "IncludeVehicles", "IncludeAccessPoints", "IncludeThumbnail", "IncludeDepartment", "IncludePinCodes", "IncludeExtendedParams" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.ListPeopleRequest), global::Ixraren.Am.ListPeopleRequest.Parser, new[]{ "Includes", "GroupSort", "GroupFilter", "Token", "DepartmentFilter", "AccessLevelFilter", "IdentifierFilter", "VehicleFilter" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.ListPeopleRequest.Types.PersonDepartmentFilter), global::Ixraren.Am.ListPeopleRequest.Types.PersonDepartmentFilter.Parser, new[]{ "DepartmentId", "Name" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.ListPeopleRequest.Types.PersonAccessLevelFilter), global::Ixraren.Am.ListPeopleRequest.Types.PersonAccessLevelFilter.Parser, new[]{ "Id", "Name", "UnitUid" }, new[]{ "AccessLevelFilter" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.ListPeopleRequest.Types.PersonIdentifierFilter), global::Ixraren.Am.ListPeopleRequest.Types.PersonIdentifierFilter.Parser, new[]{ "Id", "Identifier" }, new[]{ "IdentifierFilter" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.ListPeopleRequest.Types.PersonVehicleFilter), global::Ixraren.Am.ListPeopleRequest.Types.PersonVehicleFilter.Parser, new[]{ "Id", "Plate" }, new[]{ "VehicleFilter" }, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.ListPeopleResponse), global::Ixraren.Am.ListPeopleResponse.Parser, new[]{ "Token", "People" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.GetPersonRequest), global::Ixraren.Am.GetPersonRequest.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.GetPersonResponse), global::Ixraren.Am.GetPersonResponse.Parser, new[]{ "Person" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.GetPeopleExRequest), global::Ixraren.Am.GetPeopleExRequest.Parser, new[]{ "Ids" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.GetPeopleExResponse), global::Ixraren.Am.GetPeopleExResponse.Parser, new[]{ "People" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.CreatePeopleRequest), global::Ixraren.Am.CreatePeopleRequest.Parser, new[]{ "Person" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.CreatePeopleResponse), global::Ixraren.Am.CreatePeopleResponse.Parser, new[]{ "Person" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.UpdatePeopleRequest), global::Ixraren.Am.UpdatePeopleRequest.Parser, new[]{ "PersonPackets" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.UpdatePeopleRequest.Types.PersonCollections), global::Ixraren.Am.UpdatePeopleRequest.Types.PersonCollections.Parser, new[]{ "Identifiers", "Biometrics", "AccessLevels", "Vehicles", "ExtendedParams" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.UpdatePeopleRequest.Types.PersonUpdatePacket), global::Ixraren.Am.UpdatePeopleRequest.Types.PersonUpdatePacket.Parser, new[]{ "Person", "Guid", "Removed", "Added" }, new[]{ "Model" }, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.UpdatePeopleResponse), global::Ixraren.Am.UpdatePeopleResponse.Parser, new[]{ "People" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.DeletePeopleRequest), global::Ixraren.Am.DeletePeopleRequest.Parser, new[]{ "Ids" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.DeletePeopleResponse), global::Ixraren.Am.DeletePeopleResponse.Parser, new[]{ "People" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.StreamPeopleRequest), global::Ixraren.Am.StreamPeopleRequest.Parser, new[]{ "Filters", "Includes", "Token" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.StreamPeopleResponse), global::Ixraren.Am.StreamPeopleResponse.Parser, new[]{ "Token", "People" }, null, null, null, null)
          }));
    }
    #endregion

  }
}
#endregion Designer generated code
