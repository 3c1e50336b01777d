/*
 * Logger event with an optional code, reference index and parameter; no constructor assigns them,
 * so each starts null.
 */
namespace Transport.Parse
{
    [ProtoMessage(6)]
    internal sealed class LoggerEvent
    {
        [ProtoFieldInt(1, 0xFFFFFF, false)]
        internal readonly int? Code;
        [ProtoFieldInt(2, 0xFFFFFF, false)]
        internal readonly int? RefIndex;
        [ProtoFieldInt(6, int.MaxValue, false)]
        internal readonly int? Param = null;
    }
}
