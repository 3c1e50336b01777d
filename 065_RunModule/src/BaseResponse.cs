/*
 * Parses incoming frames: tryParse scans a byte list for a frame with the given start bytes and
 * device type, undoes byte stuffing and checks the CRC. It returns the serial, the payload and an
 * optional transaction number in a BasicResponceData. Subclasses call it with flags chosen for
 * their link, then split the payload into typed fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RunModule
{
	abstract class BaseResponse
	{
		internal List<byte> Data { get; private set; }

		protected static readonly byte SLAVE_FIRST_START_BYTE = 0xB9; // 1011 1001
		protected static readonly byte SLAVE_SECOND_START_BYTE = 0x46; // 0100 0110
		protected static readonly byte MASTER_FIRST_START_BYTE = 0xB6; // 1011 0110
		protected static readonly byte MASTER_SECOND_START_BYTE = 0x49; // 0100 1001
		protected static readonly byte PACKET_START_STOP_EX = 0xFF; // 1111 1111
		protected static readonly byte PACKET_START_STOP_EX_2 = 0x55; // 0101 0101
        protected static readonly byte PACKET_START_STOP_EX_3 = 0x00; // 0000 0000

		internal readonly Protocol.NetDevTypes NetDevType;
        internal readonly ushort Serial;
        internal readonly Protocol.Commands BaseCommand;
        
		protected BaseResponse(Protocol.NetDevTypes netDevType, ushort serial, Protocol.Commands baseCommand, IEnumerable<byte> data)
		{
			NetDevType = netDevType;
			Serial = serial;
			Data = new List<byte>(data);
            BaseCommand = baseCommand;
		}

		/// <summary>
		/// Raw result of tryParse. NetDevType is the expected type that was passed in; the frame's
		/// byte had to equal it.
		/// </summary>
		protected sealed class BasicResponceData
		{
			internal readonly Protocol.NetDevTypes NetDevType;
			internal readonly ushort Serial;
			internal readonly List<byte> Data;
			internal readonly ushort? TransactionNumber;

			internal BasicResponceData(Protocol.NetDevTypes netDevType, ushort serial, IEnumerable<byte> data, ushort? transactionNumber)
			{
				NetDevType = netDevType;
				Serial = serial;
				Data = new List<byte>(data);
				TransactionNumber = transactionNumber;
			}
		}

		/// <summary>
		/// Each state names the last field consumed. In state Length the parser is reading payload
		/// bytes, and in state CrcFirst the next byte is the CRC high byte.
		/// </summary>
		protected enum ParseState
		{
			Initial,
			FirstStart,
			SecondStart,
			DevType,
			SerialFirst,
			SerialSecond,
			Length,
			Data,
			CrcFirst,
			CrcSecond,
			TrNumberFirst,
			TrNumberSecond,
			EndFF
		}

		/// <summary>
		/// Leading 0x00, 0xFF and 0x55 bytes are dropped only when extraSSBytesExpected is set. On
		/// a CRC mismatch the scan restarts at Initial on the remaining bytes, so a later good
		/// frame can still match. False means the list ran out first.
		/// </summary>
		protected static bool tryParse(List<byte> source, Protocol.NetDevTypes expectedNetDevType, byte fsb, byte ssb, bool extraSSBytesExpected, bool transactionNumberExpected, bool isResponseOfSlave, out BasicResponceData result)
		{
			result = null;
			var data = new List<byte>(source);

			if (extraSSBytesExpected)
			{
				while (data.Count > 0 && (data[0] == 0 || data[0] == PACKET_START_STOP_EX || data[0] == PACKET_START_STOP_EX_2))
					data.RemoveAt(0);
			}
            
			var infileValue = (byte?)null;
			var line = ParseState.Initial;

			var crc = (ushort)0;
			var len = (byte)0;
			var dev = (ushort)0;
			var tra = (ushort?)null;

			var infile = new List<byte>();
			var newData = new List<byte>();

			while (data.Count > 0)
			{
				if (line == ParseState.Initial)
				{
					infileValue = null;

					len = 0;
					crc = 0;
					dev = 0;

					newData.Clear();
					infile.Clear();
				}

				var value = data.First();

				// infileValue holds a start-valued byte that is waiting for its stuffing 0x00. A 0
				// restores the held value. Anything else resyncs to Initial without consuming the
				// byte, so it is re-examined as a possible first start byte.
				if (infileValue.HasValue)
				{
					if (value != 0)
					{
						line = ParseState.Initial;
						infileValue = null;
						continue;
					}
					else
					{
						value = infileValue.Value;
						infileValue = null;
					}
				}
				else
				{
					// Unstuffing applies once both start bytes have matched, except to the CRC
					// high byte when no transaction number follows. 0xB9 counts as stuffed only in
					// slave responses; 0xB6 always does.
					if (line >= ParseState.SecondStart && (transactionNumberExpected || line != ParseState.CrcFirst))
					{
						if (value == SLAVE_FIRST_START_BYTE || value == MASTER_FIRST_START_BYTE)
						{
							if (isResponseOfSlave || value != SLAVE_FIRST_START_BYTE)
							{
								infileValue = value;
								data.RemoveAt(0);
								continue;
							}
						}
					}
				}

				// Trace for B9 46 T 34 12 02 C D L H FF with extra bytes expected: FirstStart,
				// SecondStart, DevType, SerialFirst, SerialSecond, Length (C, D), CrcFirst,
				// CrcSecond, then EndFF on FF.
				switch (line)
				{
					case ParseState.Initial:
						line = value == fsb ? ParseState.FirstStart : ParseState.Initial;
						break;
					case ParseState.FirstStart:
						line = value == ssb ? ParseState.SecondStart : ParseState.Initial;
						break;
					case ParseState.SecondStart:
						line = value == (byte)expectedNetDevType ? ParseState.DevType : ParseState.Initial;
						break;
					case ParseState.DevType:
						// dev accumulates the serial, low byte first: 34 then 12 gives 0x1234.
						dev = value;
						line = ParseState.SerialFirst;
						break;
					case ParseState.SerialFirst:
						dev = (ushort)(dev | (value << 8));
						line = ParseState.SerialSecond;
						break;
					case ParseState.SerialSecond:
						len = value;
						line = ParseState.Length;
						break;
					case ParseState.Length:
						if (newData.Count != len)
						{
							newData.Add(value);
						}
						else
						{
							crc = value;
							line = ParseState.CrcFirst;
						}
						break;
					case ParseState.CrcFirst:
						crc = (ushort)(crc | (value << 8));
						line = extraSSBytesExpected ? ParseState.CrcSecond : ParseState.EndFF;
						break;
					case ParseState.CrcSecond:
						if (transactionNumberExpected)
						{
							tra = value;
							line = ParseState.TrNumberFirst;
						}
						else
							line = (value == PACKET_START_STOP_EX || value == PACKET_START_STOP_EX_2) ? ParseState.EndFF : ParseState.Initial;
						break;
					case ParseState.TrNumberFirst:
						tra = (ushort?)(tra | (ushort)(value << 8));
						// data.Count still includes the current byte, so TrNumberSecond is entered
						// only if a terminator byte follows.
						line = extraSSBytesExpected && data.Count > 1 ? ParseState.TrNumberSecond : ParseState.EndFF;
						break;
					case ParseState.TrNumberSecond:
						line = (value == PACKET_START_STOP_EX || value == PACKET_START_STOP_EX_2 || value == PACKET_START_STOP_EX_3) ? ParseState.EndFF : ParseState.Initial;
						break;
					default:
						throw new InvalidOperationException("axrbc: poll. Unexpected ParseState " + line);
				}

				// infile collects the start bytes, device type, serial, length and payload, the
				// same span BaseRequest feeds to the CRC; the CRC bytes are left out.
				if (line > ParseState.Initial && line < ParseState.CrcFirst)
				{
					infile.Add(value);
				}

				data.RemoveAt(0);

				if (line == ParseState.EndFF)
				{
					if (Utils.CalcCrc(infile) == crc)
					{
						result = new BasicResponceData(expectedNetDevType, dev, newData, tra);
						return true;
					}
					line = ParseState.Initial;
					continue;
				}
			}

			return false;
		}
	}
}
