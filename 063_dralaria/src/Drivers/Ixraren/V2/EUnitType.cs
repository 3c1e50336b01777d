/*
 * Unit kinds, covering controllers, loops, readers, sensors, relays, locks, areas, group areas and
 * fences, each tied through OriginalName to its protobuf name.
 */
namespace Drivers.Ixraren.V2
{
    /// <summary>
    /// Protobuf name lookups go through the OriginalName strings, not the C# member names.
    /// </summary>
    public enum EUnitType {
        /// <summary>
        /// Zero is the undefined kind, so a unit whose type is never set reads as this member.
        /// </summary>
        [global::Google.Protobuf.Reflection.OriginalName("IXRARENUndefined")] Acfaundefined = 0,
        [global::Google.Protobuf.Reflection.OriginalName("IXRAREN")] Ixraren = 1,
        [global::Google.Protobuf.Reflection.OriginalName("IXRARENController")] Acfacontroller = 2,
        [global::Google.Protobuf.Reflection.OriginalName("IXRARENLoop")] Acfaloop = 3,
        [global::Google.Protobuf.Reflection.OriginalName("IXRARENReader")] Acfareader = 4,
        [global::Google.Protobuf.Reflection.OriginalName("IXRARENSensor")] Acfasensor = 5,
        [global::Google.Protobuf.Reflection.OriginalName("IXRARENRelay")] Acfarelay = 6,
        [global::Google.Protobuf.Reflection.OriginalName("IXRARENLock")] Acfalock = 7,
        [global::Google.Protobuf.Reflection.OriginalName("IXRARENArea")] Acfaarea = 8,
        [global::Google.Protobuf.Reflection.OriginalName("IXRARENGroupArea")] AcfagroupArea = 9,
        [global::Google.Protobuf.Reflection.OriginalName("IXRARENFence")] Acfafence = 10,
    }
}
