/*
 * Holds a device's network settings (IP, mask, router, MAC) and its type, used both as an outgoing
 * payload and as a parsed reply. Parse reads fixed offsets from a raw frame and, for command
 * 0x0101, the card counters too. Serialize writes the four addresses, optionally adds the type and
 * a session-encoded password from InitSession.GetClearKey, and pads with 0xFF to 38 bytes. GetInit
 * gives the all-0xFF request form.
 */
using dralaria.driver.perco.module.consts;
using dralaria.driver.perco.module.interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;

namespace dralaria.driver.perco.module.api.model.v2.config
{
    internal class DataDevice : IPercoData<IEnumerable<byte>>
    {
        internal const ushort REQ_CMND = 0x0101;
        internal const ushort CHANGE_CNFG_CMND = 0x0201;

        public ushort Command { get; private set; }
        public UniAddress IP { get; private set; }
        public UniAddress IPRouter { get; private set; }
        public UniAddress NetMask { get; private set; }
        public UniAddress Mac { get; private set; }
        public PercoDevices DeviceType { get; private set; } = PercoDevices.Unknown;
        internal int MaxCardCount { get; private set; }
        internal int CardCount { get; private set; }

        public ushort RealSize { get; private set; }
        private string _pass;
        private ushort _sessionId;

        internal DataDevice(byte cmndFac, byte cmndType)
        {
            // Byte 2 of a frame becomes the high half and byte 3 the low half, e.g. 0x01 and 0x01
            // give 0x0101.
            Command = (ushort)((cmndFac << 8) | cmndType);
        }

        /// <summary>
        /// Sets command 0x0201 and keeps the password and session ID that Serialize needs to encode
        /// the password.
        /// </summary>
        internal DataDevice(UInt16 sessionId, UniAddress newIp, UniAddress newMask, UniAddress newHost, UniAddress mac, byte newType, string newPass)
        {
            Command = 0x0201;
            IP = newIp;
            NetMask = newMask;
            IPRouter = newHost;
            Mac = mac;
            DeviceType = (PercoDevices)newType;
            _pass = newPass;
            _sessionId = sessionId;
        }

        public IEnumerable<byte> Serialize()
        {
            List<byte> result = new List<byte>(IP.Address);
            result.AddRange(NetMask.Address);
            result.AddRange(IPRouter.Address);
            result.AddRange(Mac.Address);
            // The type and password block is written only for a known type, which also requires
            // the password from the second constructor. With Unknown, the payload is the 18
            // address bytes plus padding.
            if (this.DeviceType != PercoDevices.Unknown)
            {
                result.Add((byte)DeviceType);
                result.Add(0x01); // формат ключа  001
                result.Add((byte)_pass.Length);
                result.Add(0x00);

                result.AddRange(InitSession.GetClearKey(_pass, _sessionId));
            }
            // The payload is a fixed 38 bytes. The 18 address bytes and 4 header bytes leave 16,
            // and GetClearKey returns one byte more than the password length, so passwords up to
            // 15 characters fit. A longer one makes the count negative, and Enumerable.Repeat
            // throws.
            result.AddRange(Enumerable.Repeat((byte)0xFF, 38 - result.Count));
            return result;
        }

        internal static DataDevice GetInit()
        {
            // With every address 0xFF and type Unknown, Serialize yields 38 bytes of 0xFF.
            var cleanAddress = new UniAddress(Enumerable.Repeat((byte)0xFF, 4), 0, 4);
            return new DataDevice(0x01, 0x01)
            {
                IP = cleanAddress,
                IPRouter = cleanAddress,
                NetMask = cleanAddress,
                Mac = new UniAddress(Enumerable.Repeat((byte)0xFF, 6), 0, 6),
                DeviceType = PercoDevices.Unknown
            };
        }
        internal static DataDevice Parse(IEnumerable<byte> rawData)
        {
	    // Needs at least 0x17 bytes, or 0x26 when the command is 0x0101; First throws
	    // InvalidOperationException on a shorter sequence, which is re-enumerated for each field.
	    DataDevice result = new DataDevice(rawData.Skip(2).First(), rawData.Skip(3).First());

	    result.IP = new UniAddress(rawData, 0x04, 0x0004);
	    result.NetMask = new UniAddress(rawData, 0x08, 0x0004);
	    result.IPRouter = new UniAddress(rawData, 0x0C, 0x0004);
	    result.Mac = new UniAddress(rawData, 0x10, 0x0006);
	    result.DeviceType = (PercoDevices)rawData.Skip(0x16).First();

	    if (result.Command == 0x0101)
	    {
		result.MaxCardCount = BitExt.ToIntX<int>(rawData, 0x1E, 0x04, false);
		result.CardCount = BitExt.ToIntX<int>(rawData, 0x22, 0x04, false);
	    }
	    return result;
        }

        internal static IEnumerable<DataDevice> ParseEx(IEnumerable<byte> rawData)
        {
            var result = new DataDevice(rawData.Skip(2).First(), rawData.Skip(3).First());

            result.IP = new UniAddress(rawData, 0x04, 0x0004);
            result.NetMask = new UniAddress(rawData, 0x08, 0x0004);
            result.IPRouter = new UniAddress(rawData, 0x0C, 0x0004);
            result.Mac = new UniAddress(rawData, 0x10, 0x0006);
            result.DeviceType = (PercoDevices)rawData.Skip(0x16).First();
            if (result.Command == 0x0101)
            {
                result.MaxCardCount = BitExt.ToIntX<int>(rawData, 0x1E, 0x04, false);
                result.CardCount = BitExt.ToIntX<int>(rawData, 0x22, 0x04, false);
            }
            throw new Exception();
        }
    }
}
