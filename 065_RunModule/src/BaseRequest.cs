/*
 * Builds outgoing frames: two start bytes, the device type, the serial, a length byte, the
 * command, the payload and a CRC computed by Utils.CalcCrc over all preceding bytes. The first
 * GetBytes stuffs the frame and wraps it in 0xFF bytes. The second GetBytes appends a transaction
 * number after the CRC and stuffs the frame without wrapping it. Subclasses only fix the device
 * type and pass the fields in.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RunModule
{
	abstract class BaseRequest
	{
		static readonly byte SLAVE_FIRST_START_BYTE = 0xB9; // 1011 1001
		static readonly byte SLAVE_SECOND_START_BYTE = 0x46; // 0100 0110

		static readonly byte MASTER_FIRST_START_BYTE = 0xB6; // 1011 0110
		static readonly byte MASTER_SECOND_START_BYTE = 0x49; // 0100 1001
		
		static readonly byte PACKET_START_STOP_EX = 0xFF; // 1111 1111
		
		internal readonly Protocol.NetDevTypes NetDevType;
        internal readonly ushort Serial;
        internal readonly Protocol.Commands Command;
        internal readonly List<byte> Data;

		protected BaseRequest(Protocol.NetDevTypes netDevType, ushort serial, Protocol.Commands command)
		{
			NetDevType = netDevType;
			Serial = serial;
			Command = command;
			Data = new List<byte>();
		}

		protected BaseRequest(Protocol.NetDevTypes netDevType, ushort serial, Protocol.Commands command, params byte[] data)
		{
			NetDevType = netDevType;
			Serial = serial;
			Command = command;
			Data = new List<byte>(data);
		}

		protected BaseRequest(Protocol.NetDevTypes netDevType, ushort serial, Protocol.Commands command, IEnumerable<byte> data)
		{
			NetDevType = netDevType;
			Serial = serial;
			Command = command;
			Data = new List<byte>(data);
		}

		/// <summary>
		/// Serial and CRC go out in BitConverter's platform byte order. The length byte counts the
		/// command plus payload, so two payload bytes give 3. A payload of 255 or more bytes wraps
		/// the length modulo 256.
		/// </summary>
		void appendCommonData(List<byte> destination)
		{
			destination.AddRange(BitConverter.GetBytes(Serial));
			destination.Add((byte)(Data.Count + 1));
			destination.Add((byte)Command);
			destination.AddRange(Data);

			destination.AddRange(BitConverter.GetBytes(Utils.CalcCrc(destination)));
		}

		/// <summary>
		/// Byte stuffing works from index 3 on: each byte equal to either given value is followed
		/// by an inserted 0x00, so a slave frame holding B6 in its payload sends B6 00.
		/// </summary>
		static List<byte> staffData(List<byte> nonStaffedData, byte byteToBeStaffed, byte? secondByteToBeStaffed)
		{
			var result = new List<byte>();
			for (int i = 0; i < nonStaffedData.Count; i++)
			{
				result.Add(nonStaffedData[i]);
				if (i > 2) // skip start bytes
					if (nonStaffedData[i] == byteToBeStaffed ||
						(secondByteToBeStaffed != null && nonStaffedData[i] == secondByteToBeStaffed.Value))
						result.Add(0);
			}
			return result;
		}

        internal List<byte> GetBytes(bool isMasterRequest)
		{
			var nonStaffedData = new List<byte>
			{
				isMasterRequest ? MASTER_FIRST_START_BYTE : SLAVE_FIRST_START_BYTE,
				isMasterRequest ? MASTER_SECOND_START_BYTE : SLAVE_SECOND_START_BYTE,
				(byte)NetDevType
			};

			appendCommonData(nonStaffedData);

			// Master frames stuff only 0xB6; slave frames stuff both 0xB9 and 0xB6.
			var result = staffData(nonStaffedData, isMasterRequest ? MASTER_FIRST_START_BYTE : SLAVE_FIRST_START_BYTE, isMasterRequest ? (byte?)null : MASTER_FIRST_START_BYTE);
			result.Insert(0, PACKET_START_STOP_EX);
			result.Add(PACKET_START_STOP_EX);
			return result;
		}

		internal List<byte> GetBytes(ushort transactionNumber)
		{
			var nonStaffedData = new List<byte>
			{
				MASTER_FIRST_START_BYTE,
				MASTER_SECOND_START_BYTE,
				(byte)NetDevType
			};

			appendCommonData(nonStaffedData);
			// The transaction number follows the CRC, so the CRC does not cover it.
			nonStaffedData.AddRange(BitConverter.GetBytes(transactionNumber));

			return staffData(nonStaffedData, MASTER_FIRST_START_BYTE, null);
		}

		public override string ToString()
		{
			return String.Format("{0}:{1}. {2}", Command, Serial, String.Join(" ", Data.Select(b => b.ToString("X2"))));
		}
	}
}
