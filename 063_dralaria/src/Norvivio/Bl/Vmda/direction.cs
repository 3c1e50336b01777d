/*
 * Eight compass-style movement directions with protobuf names, plus zero as the unspecified
 * default that names no direction.
 */
namespace Norvivio.Bl.Vmda
{
    public enum Direction {
        [global::Google.Protobuf.Reflection.OriginalName("DIRECTION_UNSPECIFIED")] Unspecified = 0,
        /// <summary>
        /// Straight directions take 1 to 4 and diagonals take 5 to 8, so a named value above 4
        /// denotes a diagonal.
        /// </summary>
        [global::Google.Protobuf.Reflection.OriginalName("Left")] Left = 1,
        [global::Google.Protobuf.Reflection.OriginalName("Right")] Right = 2,
        [global::Google.Protobuf.Reflection.OriginalName("Up")] Up = 3,
        [global::Google.Protobuf.Reflection.OriginalName("Down")] Down = 4,
        [global::Google.Protobuf.Reflection.OriginalName("LeftUp")] LeftUp = 5,
        [global::Google.Protobuf.Reflection.OriginalName("LeftDown")] LeftDown = 6,
        [global::Google.Protobuf.Reflection.OriginalName("RightUp")] RightUp = 7,
        [global::Google.Protobuf.Reflection.OriginalName("RightDown")] RightDown = 8,
    }
}
