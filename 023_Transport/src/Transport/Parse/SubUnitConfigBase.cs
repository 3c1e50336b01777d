/*
 * Message 2: an optional ignore flag, an area number capped at 255, and a unit ID read as hex.
 */
namespace Transport.Parse
{
	[ProtoMessage(2)]
	internal sealed class SubUnitConfigBase
	{
        [ProtoFieldBool(1)]
        internal readonly bool? Ignore; 

        [ProtoFieldInt(5, 255)]
        internal readonly int? AreaNumber;

        [ProtoFieldString(6)]
        internal readonly string LinkedUnitID;
	}
}
