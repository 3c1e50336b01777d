/*
 * Builds and exposes the protobuf file descriptor for the TimeZoneEvent message. The static
 * constructor decodes an embedded serialized descriptor, links it to the Timestamp descriptor it
 * depends on, and registers the message class, its parser, its four properties and its nested
 * boundary enum for reflection.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Norvivio.Bl.Tz {

  /// <summary>Holder for reflection information generated from norvivio/bl/tz/TimeZoneEvent.proto</summary>
  public static class TimeZoneEventReflection {

    #region Descriptor
    /// <summary>
    /// Assigned only in the static constructor, which runs before any member access, so it is set
    /// before Descriptor can return it.
    /// </summary>
    private static pbr::FileDescriptor? descriptor;
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    static TimeZoneEventReflection() {
      // FromBase64String throws FormatException if the embedded text is malformed, which would
      // fail type initialization.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiNheHhvbnNvZnQvYmwvdHovVGltZVpvbmVFdmVudC5wcm90bxIPYXh4b25z",
            "b2Z0LmJsLnR6Gh9nb29nbGUvcHJvdG9idWYvdGltZXN0YW1wLnByb3RvIrwB",
            "Cg1UaW1lWm9uZUV2ZW50EgoKAmlkGAEgASgJEjoKCGJvdW5kYXJ5GAIgASgO",
            "MiguYXh4b25zb2Z0LmJsLnR6LlRpbWVab25lRXZlbnQuRUJvdW5kYXJ5EigK",
            "BHRpbWUYAyABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEhEKCW5v",
            "ZGVfbmFtZRgEIAEoCSImCglFQm91bmRhcnkSDQoJQkVHSU5OSU5HEAASCgoG",
            "RU5ESU5HEAFCH1odYml0YnVja2V0Lm9yZy9BeHhvbnNvZnQvYmwvdHpiBnBy",
            "b3RvMw=="));
      // Timestamp is listed as a dependency because the Time property uses that type; the four
      // property names are matched to the descriptor's fields in order.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Tz.TimeZoneEvent), global::Norvivio.Bl.Tz.TimeZoneEvent.Parser, new[]{ "Id", "Boundary", "Time", "NodeName" }, null, new[]{ typeof(global::Norvivio.Bl.Tz.TimeZoneEvent.Types.EBoundary) }, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
