/*
 * Logger status with a fault flag, an on flag, fault details and the last record index. It carries
 * ProtoMessage(1) like BootStatus and differs only in its field set.
 */
namespace Transport.Parse
{
    using System.Collections.Generic;

    [ProtoMessage(1)]
    internal sealed class LoggerStatus
    {
        [ProtoFieldInt(2, 10, true)]
        internal readonly IReadOnlyList<int> FaultDetails = null;

        [ProtoFieldInt(10, 0xFFFFFF, false)]
        internal readonly int LastIndex;

        [ProtoFieldBool(1, false)]
        internal readonly bool IsFault;
        [ProtoFieldBool(5, false)]
        internal readonly bool IsOn;
    }
}
