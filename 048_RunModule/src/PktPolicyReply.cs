/*
 * Asynchronous answer to an access request. It echoes the ticket, marks itself as a response, and
 * carries ACCEPT or one of the DENIED codes, three rule flag bytes and an escort rule id.
 */
namespace RunModule
{
	using System.Collections.Generic;
	using RunModule.BitUtils;
	using RunModule.DeviceProtocol;

	internal sealed class PktPolicyReply : ISerializable<IEnumerable<byte>>
	{
		internal const int ACCEPT = 0xff;
		internal const int DENIED_PIN = 0;
		internal const int DENIED_KEY_EXPIRED = 1;
		internal const int DENIED_NOT_KNOW = 2;
		internal const int DENIED_BAD_KEY = 3;
		internal const int DENIED_MODE = 4;
		internal const int DENIED_MODE_AP = 5;
		internal const int DENIED_MODE_TIME = 6;
		internal const int DENIED_DOUBLE_ENTRY = 7;

		internal const byte CMND = 0x9a;

		private const int TYPE_RESPONSE = 1;

		private int _ticket;
		private int _accessResult;
		private byte _ruleFlag2, _ruleFlag3, _ruleFlag4;
		private int _escortRuleID;

		public PacketType Type { get { return PacketType.Async; } }
		public byte Command { get { return CMND; } }
		public int Lenght
		{
			// 4 + 4 + 4 + 3 + 4 = 19 bytes, in the same order Serialize writes them.
			get { return
						4 /*int ticket*/ + 
						4 /*int type resp*/ + 
						4 /*int result*/ +
						3 /*bytes flagsN*/ +
						4 /*int rule*/;
			}
		}

		/// <summary>
		/// Only ticket and result are required; the flags and escort rule default to 0, so a plain
		/// denial is new PktPolicyReply(ticket, DENIED_BAD_KEY).
		/// </summary>
		internal PktPolicyReply(int ticket, int accessResult, byte ruleFlag2 = 0, byte ruleFlag3 = 0, byte ruleFlag4 = 0, int escortRuleID = 0)
		{
			this._ticket = ticket;
			this._accessResult = accessResult;
			this._ruleFlag2 = ruleFlag2;
			this._ruleFlag3 = ruleFlag3;
			this._ruleFlag4 = ruleFlag4;
			this._escortRuleID = escortRuleID;
		}

		public IEnumerable<byte> Serialize()
		{
			var list = new List<byte>(ProtocolUtils.ToByteArray(_ticket));
			list.AddRange(ProtocolUtils.ToByteArray(TYPE_RESPONSE));
			list.AddRange(ProtocolUtils.ToByteArray(_accessResult));
			list.AddRange(new[] { _ruleFlag2, _ruleFlag3, _ruleFlag4 });
			// Unlike the other ints, this field is encoded with the ToByteArray overload that
			// takes false.
			list.AddRange(ProtocolUtils.ToByteArray(_escortRuleID, false));	// escorted
			return list;
		}
	}
}
