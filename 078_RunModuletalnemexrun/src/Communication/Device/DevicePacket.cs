/*
 * Converts a device-level message (command, service type, addressing, authentication flag and
 * payload) to and from the byte payload of a Packet sent with the SEND_PACKET_SPI command.
 * ToPacket packs the fields into a bit-level layout with DataBuilder, and FromPacket reads the
 * same positions back with DataExecuter, so the two methods must change together. Each address
 * kind fills a different-sized address block before the payload.
 */
using RunModule.talnemex_run.Communication.Device.DeviceAddress;
using RunModule.talnemex_run.Communication.Strelec;
using RunModule.talnemex_run.Communication.Utils;
using RunModule.talnemex_run.Utils;
using System.Collections.Generic;
using System.Text;

namespace RunModule.talnemex_run.Communication.Device
{
    internal class DevicePacket
    {
        /// <summary>
        /// Written into a 2-bit field, so only values 0 to 3 survive encoding.
        /// </summary>
        internal enum ServiceTypes : byte
        {
            ACKN = 0,
            UNACKD_R = 1,
            UNACKD = 2,
            REQUEST = 3,
        }

        internal byte Command { get; set; }
        internal bool UseTableDomiain { get; set; }
        internal ServiceTypes ServiceType { get; set; }
        internal DeviceAbstractAddress Address { get; set; }
        internal bool UseAutentifiaction { get; set; }
        internal List<byte> Data { get; private set; }

        /// <summary>
        /// Defaults describe a REQUEST to node address 0/0 with an empty payload, so a packet built
        /// without setting anything still encodes fully.
        /// </summary>
        public DevicePacket()
        {
            this.Command = 0;
            this.UseTableDomiain = false;
            this.ServiceType = ServiceTypes.REQUEST;
            this.Address = new DeviceNodeAddress(0, 0);
            this.UseAutentifiaction = false;
            this.Data = new List<byte>();
        }

        /// <summary>
        /// Result layout: byte 0 subcommand, byte 1 command, byte 2 flags, then the address block
        /// and the payload; for a Node address with subnode 1, node 5 and Data [0xAA] that is six
        /// bytes ending 0x01, 0x05, 0xAA.
        /// </summary>
        public Packet ToPacket()
        {
            var packet = new Packet();
            packet.Command = Protocol.Command.SEND_PACKET_SPI;

            var ds = new DataBuilder();
            ds.AddByte(Protocol.SubCommand.SEND_PACKET, 8);
            ds.AddByte(this.Command, 8);
            // These eight bits form one flags byte: table domain (1), service type (2), address
            // type (2), a zero bit, authentication (1) and a final zero bit that FromPacket
            // requires to be clear.
            ds.AddBool(this.UseTableDomiain);
            ds.AddByte((byte)this.ServiceType, 2);
            ds.AddByte((byte)this.Address.Type, 2);
            ds.AddBool(false);
            ds.AddBool(this.UseAutentifiaction);
            ds.AddBool(false);
            // Node, Tag and Group each take two bytes so the payload starts at byte 5; NeuronId
            // takes one subnet byte plus 48 bits, moving the payload to byte 10.
            switch (this.Address.Type)
            {
                case DeviceAbstractAddress.Types.Node:
                    ds.AddByte(this.Address.AsNodeAddress.Subnode, 8);
                    ds.AddByte(this.Address.AsNodeAddress.Node, 8);
                    break;

                case DeviceAbstractAddress.Types.Tag:
                    ds.AddByte(0, 8);
                    ds.AddByte(this.Address.AsTagAddress.Tag, 8);
                    break;

                case DeviceAbstractAddress.Types.Group:
                    ds.AddByte(this.Address.AsGroupAddress.Address, 8);
                    ds.AddBool(this.Address.AsGroupAddress.IsGroup);
                    // Pads the single IsGroup bit out to a full byte.
                    ds.AddByte(0, 7);
                    break;

                case DeviceAbstractAddress.Types.NeuronId:
                    ds.AddByte(this.Address.AsNeuronIdAddress.Subnet, 8);
                    ds.AddLong(this.Address.AsNeuronIdAddress.NeuronID, 48);
                    break;
            }

            ds.AddBytes(this.Data);

            packet.Data.AddRange(ds.ToList());
            return packet;
        }

        public static DevicePacket FromPacket(Packet packet)
        {
            // Five bytes cover subcommand, command, flags and a two-byte address; anything shorter
            // yields null.
            if (packet.Data.Count < 5)
            {
                return null;
            }

            var devPack = new DevicePacket();
            var ds = new DataExecuter(packet.Data);

            // Byte 0, the subcommand, is skipped without being checked.
            devPack.Command = ds.GetByte(1, 7, 8);
            devPack.UseTableDomiain = ds.GetBool(2, 7);
            devPack.ServiceType = (ServiceTypes)ds.GetByte(2, 6, 2);
            switch ((DeviceAbstractAddress.Types)ds.GetByte(2, 4, 2))
            {
                case DeviceAbstractAddress.Types.Node:
                    devPack.Address = new DeviceNodeAddress(ds.GetByte(3, 7, 8), ds.GetByte(4, 7, 8));
                    devPack.Data.AddRange(ds.GetBytes(5, ds.Count - 5));
                    break;

                case DeviceAbstractAddress.Types.Tag:
                    devPack.Address = new DeviceTagAddress(ds.GetByte(4, 7, 8));
                    devPack.Data.AddRange(ds.GetBytes(5, ds.Count - 5));
                    break;

                case DeviceAbstractAddress.Types.Group:
                    devPack.Address = new DeviceGroupAddress(ds.GetByte(3, 7, 8), ds.GetBool(4, 7));
                    devPack.Data.AddRange(ds.GetBytes(5, ds.Count - 5));
                    break;

                case DeviceAbstractAddress.Types.NeuronId:
                    // Needs at least 11 bytes: the 10-byte header plus at least one payload byte.
                    if (ds.Count < 11)
                    {
                        return null;
                    }

                    devPack.Address = new DeviceNeuronIdAddress(ds.GetByte(3, 7, 8), ds.GetLong(4, 7, 48));
                    devPack.Data.AddRange(ds.GetBytes(10, ds.Count - 10));
                    break;
            }
            // Read after the switch, so it is set only on paths that did not already return null.
            devPack.UseAutentifiaction = ds.GetBool(2, 1);

            // The last flags bit, always written as zero by ToPacket, must be clear or the whole
            // packet is rejected.
            if (ds.GetBool(2, 0))
            {
                return null;
            }

            return devPack;
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append("[");
            builder.AppendFormat("Command:{0} ", Command);
            builder.AppendFormat("UseTableDomiain:{0} ", UseTableDomiain);
            builder.AppendFormat("ServiceType:{0} ", ServiceType);
            builder.AppendFormat("Address:{0} ", Address);
            builder.AppendFormat("UseAutentifiaction:{0} ", UseAutentifiaction);
            // Payload bytes are shown as two-digit hex values.
            builder.AppendFormat("Data:{0}", Data.EnumerableToString("0x{0:X2}"));
            builder.Append("]");
            return builder.ToString();
        }
    }
}
