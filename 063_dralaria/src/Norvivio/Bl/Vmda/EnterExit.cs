/*
 * Enter or exit choice, with zero reserved as the unspecified default that is neither.
 */
namespace Norvivio.Bl.Vmda
{
    public enum EnterExit {
        [global::Google.Protobuf.Reflection.OriginalName("ENTEREXIT_UNSPECIFIED")] Unspecified = 0,
        [global::Google.Protobuf.Reflection.OriginalName("Enter")] Enter = 1,
        [global::Google.Protobuf.Reflection.OriginalName("Exit")] Exit = 2,
    }
}
