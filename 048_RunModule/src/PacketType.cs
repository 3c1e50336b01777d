/*
 * Packet kinds: unsolicited async message, request, or reply to a request.
 */
namespace RunModule
{
    enum PacketType
    {
        Async = 0,
        Request = 1,
        Reply = 2
    }
}
