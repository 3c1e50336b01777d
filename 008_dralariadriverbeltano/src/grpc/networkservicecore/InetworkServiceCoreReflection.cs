/*
 * Holds reflection metadata for a protobuf file, exposing one shared file descriptor through a
 * static read-only property backed by a private static field.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace dralaria.driver.beltano.grpc.networkservicecore {

  /// <summary>Holder for reflection information generated from Beltano/IUtils/grpc/networkservicecore/INetworkServiceCore.proto</summary>
  public static partial class InetworkServiceCoreReflection {

    #region Descriptor
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// There is no setter, so callers can read the shared descriptor but cannot replace it.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    #endregion
  }
}

#endregion Designer generated code
