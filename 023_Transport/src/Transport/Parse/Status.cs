/*
 * Message 1: repeated fault details capped at 255 each, and a unified state of at most 1024.
 */
using System.Collections.Generic;

namespace Transport.Parse
{
	[ProtoMessage(1)]
	internal sealed class Status
	{
        [ProtoFieldInt(2, 255, true)]
        internal readonly IReadOnlyList<int> FaultDetails;

        [ProtoFieldInt(11, 1024)]
        internal readonly int? UnifiedState;
    }
}
