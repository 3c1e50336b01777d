/*
 * State-data exchange: the caller sets a request id, while the status bytes, response id and
 * finished flag are readonly fields never assigned here. The parameterless constructor leaves
 * every field null.
 */
using System.Collections.Generic;

namespace Transport.Parse
{
    using System.Diagnostics;

    [ProtoMessage(27)]

    internal sealed class GetStateData
    {
        [ProtoFieldInt(1, int.MaxValue, false)]
        internal readonly int? SuidRequest;
        [ProtoFieldBytes(2)]
        internal readonly IReadOnlyList<byte> Statuses = null;
        [ProtoFieldInt(3, int.MaxValue, false)]
        internal readonly int? SuidResponse = null;
        [ProtoFieldBool(4, false)]
        internal readonly bool? Finished;

        public GetStateData()
        {
        }

        internal GetStateData(int? suidRequest = null)
        {
            SuidRequest = suidRequest;
            // Writes a trace line each time a request is constructed, even when the id is null.
            Trace.WriteLine($"rbcr. Suid requested {SuidRequest} prepeared");
        }
    }
}
