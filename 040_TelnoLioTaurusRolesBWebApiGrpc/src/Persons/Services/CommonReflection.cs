/*
 * Builds the protobuf reflection descriptor that binds the PassIdentificationType enum to its
 * schema, once per process; the Descriptor property only returns what the static constructor
 * stored.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using pbr = global::Google.Protobuf.Reflection;
using grpc = global::Grpc.Core;

namespace TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services {
  /// <summary>Holder for reflection information generated from persons/common.proto</summary>
  public static class CommonReflection {
    #region Descriptor
    /// <summary>File descriptor for persons/common.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// This field is assigned only in the static constructor. The runtime runs that constructor
    /// before Descriptor is first read, so readers never see it unset.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static CommonReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChRwZXJzb25zL2NvbW1vbi5wcm90bxIdZXNwcm9tLnRhdXJ1cy5ncnBjLnYx",
            "LnBlcnNvbnMqxQEKFlBhc3NJZGVudGlmaWNhdGlvblR5cGUSKAokUEFTU19J",
            "REVOVElGSUNBVElPTl9UWVBFX1VOU1BFQ0lGSUVEEAASKAokUEFTU19JREVO",
            "VElGSUNBVElPTl9UWVBFX0JZX1BJTl9DT0RFEAESJAogUEFTU19JREVOVElG",
            "SUNBVElPTl9UWVBFX0JZX0NBUkQQAhIxCi1QQVNTX0lERU5USUZJQ0FUSU9O",
            "X1RZUEVfQllfUElOX0NPREVfQU5EX0NBUkQQA0I0qgIxRVNwcm9tLlRhdXJ1",
            "cy5Sb2xlcy5CV2ViQXBpLkdycGMuUGVyc29ucy5TZXJ2aWNlc2IGcHJvdG8z"));
      // The empty array means this schema depends on no other descriptor files. The type info
      // registers one generated enum type and passes null for message and extension types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassIdentificationType), }, null, null));
    }
    #endregion
  }
}

#endregion Designer generated code
