/*
 * Detected object kinds with protobuf names. The named values 1, 2, 4 and 8 are distinct bits, so
 * Face | Human gives 3, which no member names.
 */
namespace Norvivio.Bl.Vmda
{
    public enum ObjectType {
        [global::Google.Protobuf.Reflection.OriginalName("OBJECT_TYPE_UNSPECIFIED")] Unspecified = 0,
        [global::Google.Protobuf.Reflection.OriginalName("FACE")] Face = 1,
        [global::Google.Protobuf.Reflection.OriginalName("HUMAN")] Human = 2,
        [global::Google.Protobuf.Reflection.OriginalName("GROUP")] Group = 4,
        [global::Google.Protobuf.Reflection.OriginalName("VEHICLE")] Vehicle = 8,
    }
}
