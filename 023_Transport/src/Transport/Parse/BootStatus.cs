/*
 * Boot status message shape: a fault flag, a list of fault details, and numeric identity fields
 * such as serial type, boot and board versions, box and module addresses, application type and a
 * counter. These readonly fields are never assigned beyond their defaults, so their values can
 * only arrive through reflection.
 */
namespace Transport.Parse
{
    using System;
    using System.Collections.Generic;

    [ProtoMessage(1)]
    internal sealed class BootStatus
    {
        [ProtoFieldInt(2, 10, true)]
        internal readonly IReadOnlyList<int> FaultDetails = null;
        [ProtoFieldInt(6, int.MaxValue, false)]
        internal readonly int SNType;
        [ProtoFieldInt(7, UInt16.MaxValue, false)]
        internal readonly int BootVersion;
        [ProtoFieldInt(8, Byte.MaxValue, false)]
        internal readonly int BoxAddress;
        [ProtoFieldInt(9, Byte.MaxValue, false)]
        internal readonly int ModuleAddress;
        [ProtoFieldInt(10, Byte.MaxValue, false)]
        internal readonly int BoardVersion;
        [ProtoFieldInt(11, UInt16.MaxValue, false)]
        internal readonly int AppType;
        [ProtoFieldInt(12, int.MaxValue, false)]
        internal readonly int Counter;
        [ProtoFieldBool(1, false)]
        internal readonly bool IsFault;
    }
}
