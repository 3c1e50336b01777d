/*
 * Object behaviour kinds, moving or abandoned, with zero left as the unspecified default meaning
 * neither behaviour.
 */
namespace Norvivio.Bl.Vmda
{
    public enum ObjectBehaviour {
        [global::Google.Protobuf.Reflection.OriginalName("OBJECT_BEHAVIOUR_UNSPECIFIED")] Unspecified = 0,
        [global::Google.Protobuf.Reflection.OriginalName("MOVING")] Moving = 1,
        [global::Google.Protobuf.Reflection.OriginalName("ABANDONED")] Abandoned = 2,
    }
}
