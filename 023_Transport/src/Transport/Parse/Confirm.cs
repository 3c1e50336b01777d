/*
 * Empty Confirm message; TransportR sends it back for packets carrying the confirm cookie.
 */
namespace Transport.Parse
{
    [ProtoMessage(4)]

    internal sealed class Confirm
    {
    }
}
