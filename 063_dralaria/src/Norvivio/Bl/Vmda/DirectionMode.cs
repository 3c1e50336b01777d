/*
 * Direction detection modes, fast or precise, with zero reserved for an unspecified mode that
 * names neither.
 */
namespace Norvivio.Bl.Vmda
{
    public enum DirectionMode {
        [global::Google.Protobuf.Reflection.OriginalName("DIRECTION_MODE_UNSPECIFIED")] Unspecified = 0,
        [global::Google.Protobuf.Reflection.OriginalName("Fast")] Fast = 1,
        [global::Google.Protobuf.Reflection.OriginalName("Precise")] Precise = 2,
    }
}
