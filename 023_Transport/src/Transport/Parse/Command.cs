/*
 * Command message with one nullable code: the parameterless constructor sets it to -1, and the
 * other stores the given code unchanged.
 */
namespace Transport.Parse
{
    using System;

    [ProtoMessage(3)]
    internal sealed class Command
    {
        [ProtoFieldInt(1, UInt16.MaxValue, false)]
        internal readonly int? Code;
        public Command()
        {
            Code = -1;
        }
        public Command(int code)
        {
            Code = code;
        }
    }
}
