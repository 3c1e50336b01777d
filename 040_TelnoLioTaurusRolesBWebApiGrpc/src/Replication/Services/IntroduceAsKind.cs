#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services {

  /// <summary>
  /// Представляет филиал как:
  /// </summary>
  public enum IntroduceAsKind {
    /// <summary>
    /// Не задано
    /// </summary>
    [pbr::OriginalName("INTRODUCE_AS_KIND_UNSPECIFIED")] Unspecified = 0,
    /// <summary>
    /// Филиал является центром (Uuid)
    /// </summary>
    [pbr::OriginalName("INTRODUCE_AS_KIND_CENTER")] Center = 1,
    /// <summary>
    /// Филиал является новым филиалом (Uuid)
    /// </summary>
    [pbr::OriginalName("INTRODUCE_AS_KIND_NEW_BRANCH")] NewBranch = 2,
    /// <summary>
    /// Филиал является существующим филиалом (Uuid)
    /// </summary>
    [pbr::OriginalName("INTRODUCE_AS_KIND_EXISTED_BRANCH")] ExistedBranch = 3,
  }

}

#endregion Designer generated code
