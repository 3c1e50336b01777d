/*
 * Exposes a protobuf file descriptor through a read-only static property, with several compiler
 * warnings turned off for this file.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.dataservicecore {

  /// <summary>Holder for reflection information generated from grpc/dataService/dataServiceCore.proto</summary>
  public static partial class IdataServiceCoreReflection {

    #region Descriptor
    /// <summary>File descriptor for grpc/dataService/dataServiceCore.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Hands back the one shared static field, so every caller reads the same descriptor object.
      get { return descriptor; }
    }
    /// <summary>
    /// Private, so only members of this partial class can assign it.
    /// </summary>
    private static pbr::FileDescriptor descriptor;
    #endregion
  }
}

#endregion Designer generated code
