/*
 * Builds and exposes the protobuf reflection descriptor for the Norvivio.Bl.Config property
 * attribute messages. On first access, the static constructor decodes an embedded serialized
 * descriptor and binds each of its eight message types to a C# class, that class's parser, and its
 * property names. Reflection-based protobuf features, such as descriptor lookups and JSON
 * formatting, can then map descriptor fields to these properties. PropertyAttribute is the one
 * message that also declares a oneof, named Attribute.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Norvivio.Bl.Config {

  /// <summary>Holder for reflection information generated from Norvivio/bl/config/PropertyAttribute.proto</summary>
  public static class PropertyAttributeReflection {
    #region Descriptor
    /// <summary>File descriptor for Norvivio/bl/config/PropertyAttribute.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the descriptor built by the static constructor, so reading this property is what
      // triggers that one-time initialization.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only inside the static constructor, and never reassigned after that.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this constructor once, in a thread-safe way, before the type is first used.
    /// If decoding or descriptor construction throws, the failure surfaces as a
    /// TypeInitializationException and the type stays unusable for the rest of the process.
    /// </summary>
    static PropertyAttributeReflection() {
      // The base64 pieces are joined into one string and decoded into the serialized descriptor
      // bytes. The split into pieces only keeps each source line short and does not change the
      // bytes.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CitheHhvbnNvZnQvYmwvY29uZmlnL1Byb3BlcnR5QXR0cmlidXRlLnByb3Rv",
            "EhNheHhvbnNvZnQuYmwuY29uZmlnIosFChFQcm9wZXJ0eUF0dHJpYnV0ZRJD",
            "CglmaWxlX3BhdGgYASABKAsyLi5heHhvbnNvZnQuYmwuY29uZmlnLkZpbGVQ",
            "YXRoUHJvcGVydHlBdHRyaWJ1dGVIABJNCg5kaXJlY3RvcnlfcGF0aBgCIAEo",
            "CzIzLmF4eG9uc29mdC5ibC5jb25maWcuRGlyZWN0b3J5UGF0aFByb3BlcnR5",
            "QXR0cmlidXRlSAASVQoSZXh0ZXJuX2VudW1lcmF0aW9uGAMgASgLMjcuYXh4",
            "b25zb2Z0LmJsLmNvbmZpZy5FeHRlcm5FbnVtZXJhdGlvblByb3BlcnR5QXR0",
            "cmlidXRlSAASRwoPZGV2aWNlX3Byb3BlcnR5GAQgASgLMiwuYXh4b25zb2Z0",
            "LmJsLmNvbmZpZy5EZXZpY2VQcm9wZXJ0eUF0dHJpYnV0ZUgAEj4KBnNlY3Jl",
            "dBgFIAEoCzIsLmF4eG9uc29mdC5ibC5jb25maWcuU2VjcmV0UHJvcGVydHlB",
            "dHRyaWJ1dGVIABJaChVhbGxvd19tdWx0aXBsZV92YWx1ZXMYByABKAsyOS5h",
            "eHhvbnNvZnQuYmwuY29uZmlnLkFsbG93TXVsdGlwbGVWYWx1ZXNQcm9wZXJ0",
            "eUF0dHJpYnV0ZUgAEkUKCmNpcGhlcl9rZXkYCCABKAsyLy5heHhvbnNvZnQu",
            "YmwuY29uZmlnLkNpcGhlcktleVByb3BlcnR5QXR0cmlidXRlSAASTAoSanNv",
            "bl9wcm90b19tZXNzYWdlGAkgASgLMi4uYXh4b25zb2Z0LmJsLmNvbmZpZy5K",
            "c29uUHJvdG9NZXNzYWdlQXR0cmlidXRlSABCCwoJYXR0cmlidXRlSgQIBhAH",
            "IhsKGUZpbGVQYXRoUHJvcGVydHlBdHRyaWJ1dGUiIAoeRGlyZWN0b3J5UGF0",
            "aFByb3BlcnR5QXR0cmlidXRlIjIKIkV4dGVybkVudW1lcmF0aW9uUHJvcGVy",
            "dHlBdHRyaWJ1dGUSDAoEbmFtZRgBIAEoCSIZChdEZXZpY2VQcm9wZXJ0eUF0",
            "dHJpYnV0ZSIZChdTZWNyZXRQcm9wZXJ0eUF0dHJpYnV0ZSImCiRBbGxvd011",
            "bHRpcGxlVmFsdWVzUHJvcGVydHlBdHRyaWJ1dGUiSAoaQ2lwaGVyS2V5UHJv",
            "cGVydHlBdHRyaWJ1dGUSEgoKc2l6ZV9ieXRlcxgBIAEoBRIWCg5hbGdvcml0",
            "aG1fbmFtZRgCIAEoCSIxChlKc29uUHJvdG9NZXNzYWdlQXR0cmlidXRlEhQK",
            "DG1lc3NhZ2VfbmFtZRgBIAEoCUIjWiFiaXRidWNrZXQub3JnL0F4eG9uc29m",
            "dC9ibC9jb25maWdiBnByb3RvMw=="));
      // The empty FileDescriptor array means this descriptor resolves no imports from other files.
      // The two leading nulls mean there are no file-level enums or extensions. Nested entries are
      // matched by position to the messages in the descriptor, so their order must follow the
      // message order. Within each entry, the property names must follow the field order, and a
      // null means the message has no fields.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.PropertyAttribute), global::Norvivio.Bl.Config.PropertyAttribute.Parser, new[]{ "FilePath", "DirectoryPath", "ExternEnumeration", "DeviceProperty", "Secret", "AllowMultipleValues", "CipherKey", "JsonProtoMessage" }, new[]{ "Attribute" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.FilePathPropertyAttribute), global::Norvivio.Bl.Config.FilePathPropertyAttribute.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.DirectoryPathPropertyAttribute), global::Norvivio.Bl.Config.DirectoryPathPropertyAttribute.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.ExternEnumerationPropertyAttribute), global::Norvivio.Bl.Config.ExternEnumerationPropertyAttribute.Parser, new[]{ "Name" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.DevicePropertyAttribute), global::Norvivio.Bl.Config.DevicePropertyAttribute.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.SecretPropertyAttribute), global::Norvivio.Bl.Config.SecretPropertyAttribute.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.AllowMultipleValuesPropertyAttribute), global::Norvivio.Bl.Config.AllowMultipleValuesPropertyAttribute.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.CipherKeyPropertyAttribute), global::Norvivio.Bl.Config.CipherKeyPropertyAttribute.Parser, new[]{ "SizeBytes", "AlgorithmName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.JsonProtoMessageAttribute), global::Norvivio.Bl.Config.JsonProtoMessageAttribute.Parser, new[]{ "MessageName" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
