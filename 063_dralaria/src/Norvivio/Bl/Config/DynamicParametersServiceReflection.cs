/*
 * Builds the protobuf file descriptor for the dynamic parameters service once, by decoding
 * serialized descriptor bytes and linking them to the descriptors they depend on. The Descriptor
 * property hands out that result. The static constructor runs before any static member is first
 * used, so callers never see the field unset.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Norvivio.Bl.Config {

  /// <summary>Holder for reflection information generated from DynamicParametersService.proto</summary>
  public static class DynamicParametersServiceReflection {

    #region Descriptor
    /// <summary>File descriptor for DynamicParametersService.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The static constructor has already assigned the field by the time this getter runs.
      get { return descriptor; }
    }
    /// <summary>
    /// Only the static constructor assigns this field.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// If decoding or descriptor building throws here, any later use of this class raises
    /// TypeInitializationException.
    /// </summary>
    static DynamicParametersServiceReflection() {
      // The chunks are joined before decoding, because the base64 conversion needs the whole
      // string with its pieces kept in order.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjJheHhvbnNvZnQvYmwvY29uZmlnL0R5bmFtaWNQYXJhbWV0ZXJzU2Vydmlj",
            "ZS5wcm90bxITYXh4b25zb2Z0LmJsLmNvbmZpZxosYXh4b25zb2Z0L2JsL2Nv",
            "bmZpZy9Qcm9wZXJ0eURlc2NyaXB0b3IucHJvdG8aHGdvb2dsZS9hcGkvYW5u",
            "b3RhdGlvbnMucHJvdG8iLgofQWNxdWlyZUR5bmFtaWNQYXJhbWV0ZXJzUmVx",
            "dWVzdBILCgN1aWQYASABKAki4AEKIEFjcXVpcmVEeW5hbWljUGFyYW1ldGVy",
            "c1Jlc3BvbnNlEk0KBnN0YXR1cxgBIAEoDjI9LmF4eG9uc29mdC5ibC5jb25m",
            "aWcuQWNxdWlyZUR5bmFtaWNQYXJhbWV0ZXJzUmVzcG9uc2UuRVN0YXR1cxI7",
            "Cgpwcm9wZXJ0aWVzGAIgAygLMicuYXh4b25zb2Z0LmJsLmNvbmZpZy5Qcm9w",
            "ZXJ0eURlc2NyaXB0b3IiMAoHRVN0YXR1cxIICgRET05FEAASDwoLSU5fUFJP",
            "R1JFU1MQARIKCgZGQUlMRUQQAjLZAQoYRHluYW1pY1BhcmFtZXRlcnNTZXJ2",
            "aWNlErwBChhBY3F1aXJlRHluYW1pY1BhcmFtZXRlcnMSNC5heHhvbnNvZnQu",
            "YmwuY29uZmlnLkFjcXVpcmVEeW5hbWljUGFyYW1ldGVyc1JlcXVlc3QaNS5h",
            "eHhvbnNvZnQuYmwuY29uZmlnLkFjcXVpcmVEeW5hbWljUGFyYW1ldGVyc1Jl",
            "c3BvbnNlIjOC0+STAi0SKy92MS9jb25maWd1cmF0b3IvZHluYW1pYy1wYXJh",
            "bWV0ZXJzOmFjcXVpcmVCI1ohYml0YnVja2V0Lm9yZy9BeHhvbnNvZnQvYmwv",
            "Y29uZmlnYgZwcm90bzM="));
      // Reading the two dependency Descriptor properties runs their own static setup first. The
      // name arrays ("Uid"; "Status", "Properties") must match the fields of the two message
      // classes. The response entry also registers its nested EStatus enum.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Norvivio.Bl.Config.PropertyDescriptorReflection.Descriptor, global::Google.Api.AnnotationsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.AcquireDynamicParametersRequest), global::Norvivio.Bl.Config.AcquireDynamicParametersRequest.Parser, new[]{ "Uid" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.AcquireDynamicParametersResponse), global::Norvivio.Bl.Config.AcquireDynamicParametersResponse.Parser, new[]{ "Status", "Properties" }, null, new[]{ typeof(global::Norvivio.Bl.Config.AcquireDynamicParametersResponse.Types.EStatus) }, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
