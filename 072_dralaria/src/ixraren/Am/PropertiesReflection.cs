#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ixraren.Am {

  /// <summary>Holder for reflection information generated from dralaria/am/models/properties.proto</summary>
  public static class PropertiesReflection {

    #region Descriptor
    /// <summary>File descriptor for dralaria/am/models/properties.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the field set by the static constructor. C# runs that constructor before the first
      // access to any static member, so callers never see the field unset. If construction threw,
      // each access instead raises TypeInitializationException.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor and never changed afterwards, so all callers share
    /// one descriptor instance.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Reading the three dependency descriptors in the call below runs their own static
    /// initializers first. Those types must therefore be able to initialize without touching this
    /// class, or the circular initialization would hand back an unset descriptor.
    /// </summary>
    static PropertiesReflection() {
      // The fragments are joined into one Base64 string and decoded into the bytes of a serialized
      // file descriptor. Text that is not valid Base64 makes FromBase64String throw
      // FormatException, which leaves the whole type unusable.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch9hY2ZhL2FtL21vZGVscy9wcm9wZXJ0aWVzLnByb3RvEgdhY2ZhLmFtGh1h",
            "Y2ZhL2FtL21vZGVscy9jYXRlZ29yeS5wcm90bxoeZ29vZ2xlL3Byb3RvYnVm",
            "L3dyYXBwZXJzLnByb3RvGhxnb29nbGUvcHJvdG9idWYvc3RydWN0LnByb3Rv",
            "IrYCCg9SYW5nZUNvbnN0cmFpbnQSEQoHbWluX2ludBgBIAEoBUgAEhQKCm1p",
            "bl9kb3VibGUYAiABKAFIABITCgltaW5faW50NjQYAyABKANIABIUCgptaW5f",
            "dWludDY0GAQgASgESAASEQoHbWF4X2ludBgKIAEoBUgBEhQKCm1heF9kb3Vi",
            "bGUYCyABKAFIARITCgltYXhfaW50NjQYDCABKANIARIUCgptYXhfdWludDY0",
            "GA0gASgESAESFQoLZGVmYXVsdF9pbnQYFCABKAVIAhIYCg5kZWZhdWx0X2Rv",
            "dWJsZRgVIAEoAUgCEhcKDWRlZmF1bHRfaW50NjQYFiABKANIAhIYCg5kZWZh",
            "dWx0X3VpbnQ2NBgXIAEoBEgCQgUKA21pbkIFCgNtYXhCCQoHZGVmYXVsdCLv",
            "AQoWRW51bWVyYXRpb25Db25zdHJhaW50cxIyCgVpdGVtcxgBIAMoCzIjLmFj",
            "ZmEuYW0uRW51bWVyYXRpb25Db25zdHJhaW50c0l0ZW0SGAoOZGVmYXVsdF9z",
            "dHJpbmcYFCABKAlIABIXCg1kZWZhdWx0X2ludDMyGBUgASgFSAASGAoOZGVm",
            "YXVsdF9kb3VibGUYFiABKAFIABIWCgxkZWZhdWx0X2Jvb2wYFyABKAhIABIX",
            "Cg1kZWZhdWx0X2ludDY0GBggASgDSAASGAoOZGVmYXVsdF91aW50NjQYGSAB",
            "KARIAEIJCgdkZWZhdWx0Is0BChpFbnVtZXJhdGlvbkNvbnN0cmFpbnRzSXRl",
            "bRIRCgRuYW1lGAEgASgJSAGIAQESFgoMdmFsdWVfc3RyaW5nGBQgASgJSAAS",
            "FQoLdmFsdWVfaW50MzIYFSABKAVIABIWCgx2YWx1ZV9kb3VibGUYFiABKAFI",
            "ABIUCgp2YWx1ZV9ib29sGBcgASgISAASFQoLdmFsdWVfaW50NjQYGCABKANI",
            "ABIWCgx2YWx1ZV91aW50NjQYGSABKARIAEIHCgV2YWx1ZUIHCgVfbmFtZSKA",
            "BgoSUHJvcGVydHlEZXNjcmlwdG9yEhoKEnByb3BlcnR5X3NjaGVtZV9pZBgK",
            "IAEoCRIoCgJpZBgBIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1",
            "ZRIqCgRuYW1lGAIgASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVl",
            "EjEKC2Rlc2NyaXB0aW9uGAUgASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmlu",
            "Z1ZhbHVlEj4KEXByb3BlcnR5X2NhdGVnb3J5GAggASgLMiMuYWNmYS5hbS5Q",
            "cm9wZXJ0eUNhdGVnb3J5RGVzY3JpcHRvchIqCgR0eXBlGAMgASgLMhwuZ29v",
            "Z2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlEiwKCHJlYWRvbmx5GAQgASgLMhou",
            "Z29vZ2xlLnByb3RvYnVmLkJvb2xWYWx1ZRIsCghpbnRlcm5hbBgGIAEoCzIa",
            "Lmdvb2dsZS5wcm90b2J1Zi5Cb29sVmFsdWUSMAoKbnVsbF92YWx1ZRgTIAEo",
            "DjIaLmdvb2dsZS5wcm90b2J1Zi5OdWxsVmFsdWVIABIWCgx2YWx1ZV9zdHJp",
            "bmcYFCABKAlIABIVCgt2YWx1ZV9pbnQzMhgVIAEoBUgAEhYKDHZhbHVlX2Rv",
            "dWJsZRgWIAEoAUgAEhQKCnZhbHVlX2Jvb2wYFyABKAhIABIVCgt2YWx1ZV9p",
            "bnQ2NBgcIAEoA0gAEhYKDHZhbHVlX3VpbnQ2NBgdIAEoBEgAEjUKD251bGxf",
            "Y29uc3RyYWludBgxIAEoDjIaLmdvb2dsZS5wcm90b2J1Zi5OdWxsVmFsdWVI",
            "ARI0ChByYW5nZV9jb25zdHJhaW50GDIgASgLMhguYWNmYS5hbS5SYW5nZUNv",
            "bnN0cmFpbnRIARI6Cg9lbnVtX2NvbnN0cmFpbnQYMyABKAsyHy5hY2ZhLmFt",
            "LkVudW1lcmF0aW9uQ29uc3RyYWludHNIAUIHCgV2YWx1ZUINCgtjb25zdHJh",
            "aW50cyKUAwoXUHJvcGVydHlWYWx1ZURlc2NyaXB0b3ISGgoScHJvcGVydHlf",
            "c2NoZW1lX2lkGAogASgJEhAKCGVudHJ5X2lkGAsgASgJEigKAmlkGAEgASgL",
            "MhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlEiwKCHJlYWRvbmx5GAQg",
            "ASgLMhouZ29vZ2xlLnByb3RvYnVmLkJvb2xWYWx1ZRIsCghpbnRlcm5hbBgG",
            "IAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5Cb29sVmFsdWUSMAoKbnVsbF92YWx1",
            "ZRgTIAEoDjIaLmdvb2dsZS5wcm90b2J1Zi5OdWxsVmFsdWVIABIWCgx2YWx1",
            "ZV9zdHJpbmcYFCABKAlIABIVCgt2YWx1ZV9pbnQzMhgVIAEoBUgAEhYKDHZh",
            "bHVlX2RvdWJsZRgWIAEoAUgAEhQKCnZhbHVlX2Jvb2wYFyABKAhIABIVCgt2",
            "YWx1ZV9pbnQ2NBgcIAEoA0gAEhYKDHZhbHVlX3VpbnQ2NBgdIAEoBEgAQgcK",
            "BXZhbHVlYgZwcm90bzM="));
      // FromGeneratedCode parses the bytes and resolves imported message types against the
      // dependency array. It then binds each GeneratedClrTypeInfo to the message at the same
      // index, so the entries must stay in the descriptor's message order. Within an entry,
      // property names map to fields by position and the second array names the oneofs. For
      // example, RangeConstraint lists twelve properties and three oneofs, Min, Max and Default.
      // The outer null arguments mean the file declares no top-level enums or extensions. The
      // trailing nulls in each entry mean that message has no nested types, enums or extensions.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Ixraren.Am.CategoryReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.StructReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.RangeConstraint), global::Ixraren.Am.RangeConstraint.Parser, new[]{ "MinInt", "MinDouble", "MinInt64", "MinUint64", "MaxInt", "MaxDouble", "MaxInt64", "MaxUint64", "DefaultInt", "DefaultDouble", "DefaultInt64", "DefaultUint64" }, new[]{ "Min", "Max", "Default" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.EnumerationConstraints), global::Ixraren.Am.EnumerationConstraints.Parser, new[]{ "Items", "DefaultString", "DefaultInt32", "DefaultDouble", "DefaultBool", "DefaultInt64", "DefaultUint64" }, new[]{ "Default" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.EnumerationConstraintsItem), global::Ixraren.Am.EnumerationConstraintsItem.Parser, new[]{ "Name", "ValueString", "ValueInt32", "ValueDouble", "ValueBool", "ValueInt64", "ValueUint64" }, new[]{ "Value", "Name" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.PropertyDescriptor), global::Ixraren.Am.PropertyDescriptor.Parser, new[]{ "PropertySchemeId", "Id", "Name", "Description", "PropertyCategory", "Type", "Readonly", "Internal", "NullValue", "ValueString", "ValueInt32", "ValueDouble", "ValueBool", "ValueInt64", "ValueUint64", "NullConstraint", "RangeConstraint", "EnumConstraint" }, new[]{ "Value", "Constraints" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.PropertyValueDescriptor), global::Ixraren.Am.PropertyValueDescriptor.Parser, new[]{ "PropertySchemeId", "EntryId", "Id", "Readonly", "Internal", "NullValue", "ValueString", "ValueInt32", "ValueDouble", "ValueBool", "ValueInt64", "ValueUint64" }, new[]{ "Value" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
