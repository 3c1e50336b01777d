/*
 * Event phases with protobuf names: a momentary event, the start and end of a lasting one, and
 * technical and periodical events.
 */
namespace Drivers.Ixraren.V2
{
    public enum EEventPhase {
        [global::Google.Protobuf.Reflection.OriginalName("MOMENTARY")] Momentary = 0,
        [global::Google.Protobuf.Reflection.OriginalName("BEGAN")] Began = 1,
        [global::Google.Protobuf.Reflection.OriginalName("ENDED")] Ended = 2,
        [global::Google.Protobuf.Reflection.OriginalName("TECHNICAL")] Technical = 3,
        [global::Google.Protobuf.Reflection.OriginalName("PERIODICAL")] Periodical = 4,
    }
}
