/*
 * Builds, once per process, the protobuf file descriptor for the people-management messages:
 * person field-inclusion flags, list, get, create, update, delete and stream requests with their
 * responses. The static constructor decodes embedded serialized descriptor bytes and links them to
 * the descriptors of the imported people, models, identifiers, levels, vehicles and properties
 * files and to the Google annotations, Empty, Wrappers and Timestamp files. A tree of CLR type
 * records ties each message to its generated class, parser and property names. Reading Descriptor
 * is the only public entry point, and the runtime ensures the constructor has finished before it
 * returns.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning restore 1591, 0612, 3021
namespace Ixraren.Am {

  /// <summary>Holder for reflection information generated from ixraren/am/am_service_people.proto</summary>
  public static class AmServicePeopleReflection {
    #region Descriptor

    /// <summary>
    /// Cached descriptor, assigned only by the static constructor. Nothing else writes it, so every
    /// reader gets the same instance.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Any first access to this property, or to any other static member, runs the static
    /// constructor beforehand, so a successful read never returns null. If that constructor throws,
    /// the type stays unusable and every later access raises TypeInitializationException.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the cached object without rebuilding it, so repeated calls are cheap and give
      // reference-equal results.
      get { return descriptor; }
    }

    /// <summary>
    /// The runtime runs this type initializer at most once per application domain and blocks other
    /// threads until it completes. Reading each dependency's Descriptor below also triggers that
    /// class's own initializer, so imported files are built before this one.
    /// </summary>
    static AmServicePeopleReflection() {
      // The pieces are joined into one Base64 text before decoding, because a single piece on its
      // own is not the complete serialized descriptor. FromBase64String throws FormatException on
      // malformed text, which would surface as a type initialization failure. The bytes must
      // describe exactly the messages, fields and oneofs that the CLR type records below expect,
      // in the same order.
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
            "LmFjZmEuYW0uUGVyc29uRGVzY3JpcHRvciKeBQoTVXBkYXRlUGVvcGxlUmVx",
            "dWVzdBJHCg5wZXJzb25fcGFja2V0cxgBIAMoCzIvLmFjZmEuYW0uVXBkYXRl",
            "UGVvcGxlUmVxdWVzdC5QZXJzb25VcGRhdGVQYWNrZXQa2QIKEVBlcnNvbkNv",
            "bGxlY3Rpb25zEjIKC2lkZW50aWZpZXJzGAsgAygLMh0uYWNmYS5hbS5JZGVu",
            "dGlmaWVyRGVzY3JpcHRvchIwCgpiaW9tZXRyaWNzGAwgAygLMhwuYWNmYS5h",
            "bS5CaW9tZXRyaWNEZXNjcmlwdG9yEjUKDWFjY2Vzc19sZXZlbHMYDSADKAsy",
            "Hi5hY2ZhLmFtLkFjY2Vzc0xldmVsRGVzY3JpcHRvchIsCgh2ZWhpY2xlcxgO",
            "IAMoCzIaLmFjZmEuYW0uVmVoaWNsZURlc2NyaXB0b3ISQwoVZXh0ZW5kZWRf",
            "cGFyYW1zX3ZhbHVlGA8gAygLMiAuYWNmYS5hbS5Qcm9wZXJ0eVZhbHVlRGVz",
            "Y3JpcHRvckICGAESNAoPZXh0ZW5kZWRfcGFyYW1zGBAgAygLMhsuYWNmYS5h",
            "bS5Qcm9wZXJ0eURlc2NyaXB0b3Ia4QEKElBlcnNvblVwZGF0ZVBhY2tldBIy",
            "CgZwZXJzb24YFCABKAsyIC5hY2ZhLmFtLlBlcnNvbkRlc2NyaXB0b3JOb0xp",
            "bmtzSAASDgoEZ3VpZBgVIAEoCUgAEj8KB3JlbW92ZWQYHyABKAsyLi5hY2Zh",
            "LmFtLlVwZGF0ZVBlb3BsZVJlcXVlc3QuUGVyc29uQ29sbGVjdGlvbnMSPQoF",
            "YWRkZWQYICABKAsyLi5hY2ZhLmFtLlVwZGF0ZVBlb3BsZVJlcXVlc3QuUGVy",
            "c29uQ29sbGVjdGlvbnNCBwoFbW9kZWwiQQoUVXBkYXRlUGVvcGxlUmVzcG9u",
            "c2USKQoGcGVvcGxlGAEgAygLMhkuYWNmYS5hbS5QZXJzb25EZXNjcmlwdG9y",
            "IiIKE0RlbGV0ZVBlb3BsZVJlcXVlc3QSCwoDaWRzGAEgAygJIkEKFERlbGV0",
            "ZVBlb3BsZVJlc3BvbnNlEikKBnBlb3BsZRgBIAMoCzIZLmFjZmEuYW0uUGVy",
            "c29uRGVzY3JpcHRvciKUAQoTU3RyZWFtUGVvcGxlUmVxdWVzdBIqCgxncm91",
            "cF9maWx0ZXIYASABKAsyFC5hY2ZhLmFtLkdyb3VwRmlsdGVyEi4KCGluY2x1",
            "ZGVzGAIgASgLMhwuYWNmYS5hbS5QZW9wbGVGaWVsZHNJbmNsdWRlEiEKBXRv",
            "a2VuGAMgASgLMhIuYWNmYS5hbS5QYWdlVG9rZW4iZAoUU3RyZWFtUGVvcGxl",
            "UmVzcG9uc2USIQoFdG9rZW4YASABKAsyEi5hY2ZhLmFtLlBhZ2VUb2tlbhIp",
            "CgZwZW9wbGUYAiADKAsyGS5hY2ZhLmFtLlBlcnNvbkRlc2NyaXB0b3IynwQK",
            "EFBlb3BsZU1hbmFnZW1lbnQSRQoKTGlzdFBlb3BsZRIaLmFjZmEuYW0uTGlz",
            "dFBlb3BsZVJlcXVlc3QaGy5hY2ZhLmFtLkxpc3RQZW9wbGVSZXNwb25zZRJK",
            "CgtHZXRQZW9wbGVFeBIbLmFjZmEuYW0uR2V0UGVvcGxlRXhSZXF1ZXN0Ghwu",
            "YWNmYS5hbS5HZXRQZW9wbGVFeFJlc3BvbnNlMAESQgoJR2V0UGVvcGxlEhku",
            "YWNmYS5hbS5HZXRQZXJzb25SZXF1ZXN0GhouYWNmYS5hbS5HZXRQZXJzb25S",
            "ZXNwb25zZRJLCgxDcmVhdGVQZW9wbGUSHC5hY2ZhLmFtLkNyZWF0ZVBlb3Bs",
            "ZVJlcXVlc3QaHS5hY2ZhLmFtLkNyZWF0ZVBlb3BsZVJlc3BvbnNlEksKDFVw",
            "ZGF0ZVBlb3BsZRIcLmFjZmEuYW0uVXBkYXRlUGVvcGxlUmVxdWVzdBodLmFj",
            "ZmEuYW0uVXBkYXRlUGVvcGxlUmVzcG9uc2USSwoMRGVsZXRlUGVvcGxlEhwu",
            "YWNmYS5hbS5EZWxldGVQZW9wbGVSZXF1ZXN0Gh0uYWNmYS5hbS5EZWxldGVQ",
            "ZW9wbGVSZXNwb25zZRJNCgxTdHJlYW1QZW9wbGUSHC5hY2ZhLmFtLlN0cmVh",
            "bVBlb3BsZVJlcXVlc3QaHS5hY2ZhLmFtLlN0cmVhbVBlb3BsZVJlc3BvbnNl",
            "MAFiBnByb3RvMw=="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Ixraren.Am.PeopleReflection.Descriptor, global::Ixraren.Am.ModelsReflection.Descriptor, global::Ixraren.Am.IdentifiersReflection.Descriptor, global::Ixraren.Am.LevelsReflection.Descriptor, global::Ixraren.Am.VehiclesReflection.Descriptor, global::Ixraren.Am.PropertiesReflection.Descriptor, global::Google.Api.AnnotationsReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.PeopleFieldsInclude), global::Ixraren.Am.PeopleFieldsInclude.Parser, new[]{ "IncludeLevels", "IncludeTimezones", "IncludeTimezoneIntervals", "IncludeIdentifiers", "IncludePhoto", "IncludeBiometrics", "IncludeVehicles", "IncludeAccessPoints", "IncludeThumbnail", "IncludeDepartment", "IncludePinCodes", "IncludeExtendedParams" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.ListPeopleRequest), global::Ixraren.Am.ListPeopleRequest.Parser, new[]{ "Includes", "GroupSort", "GroupFilter", "Token", "DepartmentFilter", "AccessLevelFilter", "IdentifierFilter", "VehicleFilter" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.ListPeopleRequest.Types.PersonDepartmentFilter), global::Ixraren.Am.ListPeopleRequest.Types.PersonDepartmentFilter.Parser, new[]{ "DepartmentId", "Name" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.ListPeopleRequest.Types.PersonAccessLevelFilter), global::Ixraren.Am.ListPeopleRequest.Types.PersonAccessLevelFilter.Parser, new[]{ "Id", "Name", "UnitUid" }, new[]{ "AccessLevelFilter" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.ListPeopleRequest.Types.PersonIdentifierFilter), global::Ixraren.Am.ListPeopleRequest.Types.PersonIdentifierFilter.Parser, new[]{ "Id", "Identifier" }, new[]{ "IdentifierFilter" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.ListPeopleRequest.Types.PersonVehicleFilter), global::Ixraren.Am.ListPeopleRequest.Types.PersonVehicleFilter.Parser, new[]{ "Id", "Plate" }, new[]{ "VehicleFilter" }, null, null, null)
          }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.ListPeopleResponse), global::Ixraren.Am.ListPeopleResponse.Parser, new[]{ "Token", "People" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.GetPersonRequest), global::Ixraren.Am.GetPersonRequest.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.GetPersonResponse), global::Ixraren.Am.GetPersonResponse.Parser, new[]{ "Person" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.GetPeopleExRequest), global::Ixraren.Am.GetPeopleExRequest.Parser, new[]{ "Ids" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.GetPeopleExResponse), global::Ixraren.Am.GetPeopleExResponse.Parser, new[]{ "People" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.CreatePeopleRequest), global::Ixraren.Am.CreatePeopleRequest.Parser, new[]{ "Person" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.CreatePeopleResponse), global::Ixraren.Am.CreatePeopleResponse.Parser, new[]{ "Person" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.UpdatePeopleRequest), global::Ixraren.Am.UpdatePeopleRequest.Parser, new[]{ "PersonPackets" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.UpdatePeopleRequest.Types.PersonCollections), global::Ixraren.Am.UpdatePeopleRequest.Types.PersonCollections.Parser, new[]{ "Identifiers", "Biometrics", "AccessLevels", "Vehicles", "ExtendedParamsValue", "ExtendedParams" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.UpdatePeopleRequest.Types.PersonUpdatePacket), global::Ixraren.Am.UpdatePeopleRequest.Types.PersonUpdatePacket.Parser, new[]{ "Person", "Guid", "Removed", "Added" }, new[]{ "Model" }, null, null, null)
          }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.UpdatePeopleResponse), global::Ixraren.Am.UpdatePeopleResponse.Parser, new[]{ "People" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.DeletePeopleRequest), global::Ixraren.Am.DeletePeopleRequest.Parser, new[]{ "Ids" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.DeletePeopleResponse), global::Ixraren.Am.DeletePeopleResponse.Parser, new[]{ "People" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.StreamPeopleRequest), global::Ixraren.Am.StreamPeopleRequest.Parser, new[]{ "GroupFilter", "Includes", "Token" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.StreamPeopleResponse), global::Ixraren.Am.StreamPeopleResponse.Parser, new[]{ "Token", "People" }, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
