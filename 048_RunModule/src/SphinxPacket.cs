namespace RunModule
{
    using System.Collections.Generic;
    using System.Linq;
    using RunModule.BitUtils;

    /// <summary>
    /// One protocol frame: a header of four big-endian Int32 (data length, packet type, transaction
    /// id, command) followed by the data.
    /// </summary>
    class SphinxPacket
    {
        internal const int HEADER_SIZE = 4 * ProtocolUtils.SIZE_INT;

        internal int Command { get; }
        internal PacketType PackType { get; }
        internal int TransactionId { get; }
        internal List<byte> UserData { get; }

        internal SphinxPacket(int command, PacketType type, int transactionId, IEnumerable<byte> userData)
        {
            Command = command;
            PackType = type;
            TransactionId = transactionId;
            UserData = new List<byte>(userData ?? Enumerable.Empty<byte>());
        }

        /// <summary>
        /// A packet that waits for no reply: its transaction id is 0.
        /// </summary>
        internal SphinxPacket(ISerializable<IEnumerable<byte>> data)
            : this(data.Command, (data as IPacketType)?.Type ?? PacketType.Async, 0, data.Serialize())
        {
        }

        internal SphinxPacket(ISphinxRequestData data, int transactionId)
            : this(data.Command, data.Type, transactionId, data.Serialize())
        {
        }

        internal IEnumerable<byte> Serialize()
        {
            return UserData.Count.ToByteArray()
                .Concat(((int)PackType).ToByteArray())
                .Concat(TransactionId.ToByteArray())
                .Concat(Command.ToByteArray())
                .Concat(UserData);
        }

        /// <summary>
        /// The data from the given offset on, for replies whose first Int32 is the result code.
        /// </summary>
        internal List<byte> GetInternalData(int offset)
        {
            return UserData.Skip(offset).ToList();
        }

        /// <summary>
        /// Takes every whole frame from the front of the buffer and leaves a partial frame in it for
        /// the next read.
        /// </summary>
        internal static List<SphinxPacket> Parse(List<byte> buffer)
        {
            var result = new List<SphinxPacket>();
            while (buffer.Count >= HEADER_SIZE)
            {
                var length = buffer.ToInt(0);
                if (length < 0)
                    throw new Connection.ReceivedException("Bad packet length", buffer);
                if (buffer.Count < HEADER_SIZE + length)
                    break;
                result.Add(new SphinxPacket(buffer.ToInt(12), (PacketType)buffer.ToInt(4), buffer.ToInt(8),
                    buffer.GetRange(HEADER_SIZE, length)));
                buffer.RemoveRange(0, HEADER_SIZE + length);
            }
            return result;
        }

        public override string ToString()
        {
            return string.Format("trid: {0}, type: {1}, cmd: {2}, length: {3}", TransactionId, PackType, Command, UserData.Count);
        }
    }
}
