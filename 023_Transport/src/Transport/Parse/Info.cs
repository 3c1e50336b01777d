/*
 * Info message carrying only an optional firmware version, which stays null unless set through
 * reflection.
 */
namespace Transport.Parse
{
    [ProtoMessage(5)]

    internal sealed class Info
    {
        [ProtoFieldInt(4, int.MaxValue, false)]
        internal readonly int? FirmwareVersion = null;
    }
}
