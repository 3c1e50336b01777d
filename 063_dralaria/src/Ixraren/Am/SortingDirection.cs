/*
 * Protobuf-generated sort order enum, where OriginalName keeps the wire names ASC and DESC.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ixraren.Am {

  #region Enums
  public enum SortingDirection {
    /// <summary>
    /// Being zero, Asc is what default(SortingDirection) yields.
    /// </summary>
    [pbr::OriginalName("ASC")] Asc = 0,
    [pbr::OriginalName("DESC")] Desc = 1,
  }

  #endregion

}

#endregion Designer generated code
