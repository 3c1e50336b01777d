/*
 * Line-crossing direction choices. Zero is Both, so an unset field reads as both directions rather
 * than one.
 */
namespace Norvivio.Bl.Vmda
{
    public enum CrossDirection {
        [global::Google.Protobuf.Reflection.OriginalName("Both")] Both = 0,
        [global::Google.Protobuf.Reflection.OriginalName("Positive")] Positive = 1,
        [global::Google.Protobuf.Reflection.OriginalName("Negative")] Negative = 2,
    }
}
