/*
 * Contract for any message that reports whether it is async, request or reply.
 */
namespace RunModule
{
    interface IPacketType
    {
        PacketType Type { get; }
    }
}
