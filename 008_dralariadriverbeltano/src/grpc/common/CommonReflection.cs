/*
 * Keeps the protobuf file descriptor for common.proto in a shared static field and exposes it
 * read-only through a property.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.common {

  /// <summary>Holder for reflection information generated from common.proto</summary>
  public static partial class CommonReflection {

    #region Descriptor
    /// <summary>
    /// Static, so every caller sees the same descriptor; it stays null until assigned.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>File descriptor for common.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the stored field without building or caching anything.
      get { return descriptor; }
    }
    #endregion
  }
}

#endregion Designer generated code
