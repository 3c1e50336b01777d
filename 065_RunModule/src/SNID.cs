/*
 * Identifies a device by network device type, serial and NetID, and builds the matching subtype
 * from the system type decoded from the NetID. Identifiers on the addressed-device system become
 * TrainSNID, which splits the NetID into train, address and element fields. Those on the wireless
 * system become LadogaSNID, and the rest stay base SNID. A NetID that cannot be decoded yields
 * null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using static RunModule.Protocol;

namespace RunModule
{
    class SNID
    {
        /// <summary>
        /// This is the length of the full byte form from GetBytes: one spare byte, two serial
        /// bytes, one type byte and two NetID bytes.
        /// </summary>
        internal static readonly int RAW_LENGTH = 6;

        internal SystemSNIDTypes SystemType { get; private set; }
        internal NetDevTypes NetType { get; private set; }

        internal ushort InnerIndex { get; private set; }
        internal ushort Serial { get; private set; }
        internal ushort NetID { get; private set; }

        /// <summary>
        /// This value is built through the same decoding path, so its subtype, or null, depends on
        /// what NetID 0 decodes to.
        /// </summary>
        internal static SNID Empty = SNID.Create(0, 0);

        protected SNID(SystemSNIDTypes systemType, ushort innerIndex, NetDevTypes netType, ushort serial, ushort netID)
        {
            SystemType = systemType;
            InnerIndex = innerIndex;
            NetType = netType;
            Serial = serial;
            NetID = netID;
        }

        internal static SNID Create(NetDevTypes netType, ushort serial, ushort netID)
        {
            ushort innerIndex;
            SystemSNIDTypes systemType;

            if (!Utils.TryGetNetIDParams(netID, out systemType, out innerIndex))
            {
                Trace.WriteLine($"Unable to unpack SNID (unknown NetID): {netID:X2} !!!!!");
                return null;
            }

            switch (systemType)
            {
                case SystemSNIDTypes.ADDR_DEVICES_P2:
                    return new TrainSNID(netType, serial, netID);
                case SystemSNIDTypes.RIELTA_WIRELESS:
                    return new LadogaSNID(serial, netID);
                default:
                    return new SNID(systemType, innerIndex, netType, serial, netID);
            }
        }
        /// <summary>
        /// The top byte gives the type, and the next two bytes give the serial with the higher one
        /// first; the lowest byte is ignored. For example, 0x05123456 gives type 5 and serial
        /// 0x1234.
        /// </summary>
        internal static SNID Create(uint snDigit, ushort netID)
        {
            return Create(
                (NetDevTypes)((snDigit >> 24) & 0xFF),
                (ushort)((((snDigit >> 16) & 0xFF) << 8) | ((snDigit >> 8) & 0xFF)),
                netID);
        }

        internal bool IsEqual(ushort serial, NetDevTypes netDevType, ushort netID)
        {
            return this.NetType == netDevType 
                && this.Serial == serial 
                && this.NetID == netID;
        }

        /// <summary>
        /// The serial and NetID are written in the platform's byte order from BitConverter. The
        /// short form is four bytes and the full form six.
        /// </summary>
        internal List<byte> GetBytes(bool full)
        {
            var toReturn = new List<byte>()
            {
                0 // не используется
            };
            toReturn.AddRange(BitConverter.GetBytes(this.Serial));
            toReturn.Add((byte)NetType);
            if (full)
                toReturn.AddRange(BitConverter.GetBytes(this.NetID));
            return toReturn;
        }

        public override string ToString()
        {
            return $"Base SNID. [{this.SystemType} | {this.NetType}], sn {this.Serial}, netId {this.NetID:X4}";
        }
    }

    class TrainSNID : SNID
    {
        internal enum Trains : byte
        {
            Invalid = 0,
            A = 10,
            B = 11
        }

        /// <summary>
        /// The NetID keeps the train in bits 12 to 15, the address in bits 4 to 11 and the element
        /// in bits 0 to 3.
        /// </summary>
        internal byte AUAddress
        {
            get { return (byte)((this.NetID >>  4) & 0xFF); }
        }
        internal Trains AUTrain
        {
            get { return (Trains)((this.NetID >> 12) & 0x0F); }
        }
        internal byte AUElement
        {
            get { return (byte)(this.NetID & 0x0F); }
        }

        internal TrainSNID(NetDevTypes netDevType, ushort serial, ushort netID)
            : base(SystemSNIDTypes.ADDR_DEVICES_P2, 0, netDevType, serial, netID) { }
        /// <summary>
        /// For example, train B (11) with address 5 and element 3 packs to 0xB053. The element is
        /// masked to four bits, and the byte-sized address fits in its eight.
        /// </summary>
        internal TrainSNID(NetDevTypes netType, ushort serial, Trains train, byte address, byte element)
            : base(SystemSNIDTypes.ADDR_DEVICES_P2, 0, netType, serial, (ushort)((((byte)train) << 12) | (address << 4) | (element & 0x0F))) { }

        public override string ToString()
        {
            return $"AU Train: {this.AUTrain} (address: {this.AUAddress:D3}, elem: {this.AUElement:D2})";
        }
    }
}
