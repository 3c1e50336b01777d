/*
 * Builds database-insert request payloads. Each constructor picks a request type and fills _data
 * with one of these: a clean command, a user record, a rule, a binding between two ids, or a
 * per-day rule change. The payload always starts with the request type. Id records which user or
 * rule the packet concerns, for use in ToString.
 */
namespace RunModule
{
	using System;
	using System.Collections.Generic;
	using System.Text;

	using dralaria.brivirio.module.services;
	using RunModule.BitUtils;
	using RunModule.DeviceProtocol;

	internal sealed class PktDbInsert : PktDb, ISphinxRequestData
	{
		internal const int CLEAN = 18;
		internal const int PERSON = 4;
		internal const int RULE = 7;
		internal const int BIND_U_D = 15;
		internal const int BIND_D_R = 11;
		internal const int BIND_U_R = 13;

		private const string FULL_ACCESS = "DRAREREXFullAccess";

		internal string Id { get; private set; }

		public PacketType Type
		{
			get { return PacketType.Request; }
		}

		internal PktDbInsert() : base(CLEAN)
		{
			// A clean request carries only its request type and names no object; the bind and
			// rule-modify constructors leave Id null.
			Id = string.Empty;
			this._data = ProtocolUtils.ToByteArray(CLEAN);
		}
		internal PktDbInsert(User user, byte wiegandTypeByte, bool includeDay, int parentId = 0) 
			: base(PERSON)
		{
			Id = user.Id;
			this._data = getUserData(user, wiegandTypeByte, includeDay, parentId);
		}
		internal PktDbInsert(int reqtype, string id, string nameRule = "", int doubleReadAction = 0)
			: base(reqtype)
		{
			Id = id;
			this._data = getRuleData(nameRule, doubleReadAction);
		}
		internal PktDbInsert(int reqType, int firstId, int secondId)
			: base(reqType)
		{
			this._data = getBindData(firstId, secondId);
		}
		internal PktDbInsert(int sphinxId, byte day, List<Interval> intervals = null, bool bidirection = false)
			: base(RULE_MODIFY)
		{
			this._data = getRuleModifyData(sphinxId, day, intervals, bidirection);
		}

		private IEnumerable<byte> getRuleData(string nameRule, int doubleReadAction)
		{
			var list = new List<byte>(ProtocolUtils.ToByteArray(ReqType));
			// With no rule name, the default full-access rule is written and bound through
			// BIND_U_D and 1. A named rule is bound through 14 and RULE, and gets a trailing
			// doubleReadAction int. The name bytes are followed directly by the flags byte.
			list.AddRange(Encoding.ASCII.GetBytes(string.IsNullOrEmpty(nameRule) ? FULL_ACCESS : nameRule));
			list.Add(0);	// flags
			list.AddRange(ProtocolUtils.ToByteArray(string.IsNullOrEmpty(nameRule) ? BIND_U_D : 14));	// bind to first bodyfield
			list.AddRange(ProtocolUtils.ToByteArray(string.IsNullOrEmpty(nameRule) ? 1 : RULE));	// bind to second
			list.AddRange(new byte[] { 7, 218, 1, 4 });	// third
			list.AddRange(new byte[] { 7, 248, 1, 1 }); // forth
			if (!string.IsNullOrEmpty(nameRule))
				list.AddRange(ProtocolUtils.ToByteArray(doubleReadAction));
			return list;
		}

		public override string ToString()
		{
			return string.Format("reqtype: {0}, intId {1}", this.ReqType, this.Id);
		}
	}
}
