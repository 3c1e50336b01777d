/*
 * Logger record holding an index, an index request, a timestamp in seconds and the raw record
 * bytes. The index constructor builds a request for one record and leaves the other fields null.
 */
namespace Transport.Parse
{
    using System;
    using System.Collections.Generic;

    [ProtoMessage(7)]
    internal sealed class LoggerRecord
    {
        private static readonly DateTime START = new DateTime(2000,1,1);
        [ProtoFieldInt(1, 0xFFFFFF, false)]
        internal readonly int? Index;
        [ProtoFieldInt(2, 0xFFFFFF, false)]
        internal readonly int? IndexRequest;
        [ProtoFieldInt(3, int.MaxValue, false)]
        internal readonly int? Time;
        [ProtoFieldBytes(4)]
        internal readonly IReadOnlyList<byte> RecordData;

        /// <summary>
        /// Adds Time seconds to START, so Time 3600 gives START plus one hour; with no Time it
        /// falls back to the current local clock.
        /// </summary>
        internal DateTime EventTime => Time != null ? START.AddSeconds((int)Time) : DateTime.Now;
        public LoggerRecord()
        {
        }

        public LoggerRecord(int index)
        {
            Index = index;
            IndexRequest = null;
            Time = null;
            RecordData = null;
        }
    }
}
