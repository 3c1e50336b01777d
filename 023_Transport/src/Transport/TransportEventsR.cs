/*
 * Event arguments for the transport: one carries a batch of parsed packets, the other reports a
 * channel opening or closing, with its name, optional info text and an optional exception.
 */
namespace Transport
{
    internal class PacketsReceivedArgs : EventArgs
    {
        /// <summary>
        /// The list passed in is stored as given.
        /// </summary>
        internal readonly List<PacketR> Packets;

        internal PacketsReceivedArgs(List<PacketR> packets)
        {
            this.Packets = packets;
        }
    }


    internal class ChannelLinkArgs : EventArgs
    {
        internal readonly bool IsOpened;
        internal readonly string? ChannelName;
        internal readonly string? Info;
        internal readonly Exception? Ex;

        internal ChannelLinkArgs(bool isOpened, string? channelName, string? info = null, Exception? ex = null)
        {
            this.IsOpened = isOpened;
            this.ChannelName = channelName;
            this.Info = info;
            this.Ex = ex;
        }
    }
}
