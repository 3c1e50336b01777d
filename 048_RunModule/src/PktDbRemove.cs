/*
 * Builds database-delete request payloads: for a user, a mode, a binding between two ids, or one
 * day of a mode's schedule. Each constructor sets ReqType and _data through PktDb helpers.
 */
namespace RunModule
{
	using RunModule.BitUtils;
	using RunModule.DeviceProtocol;

	internal class PktDbRemove : PktDb
	{
		internal const int REQTYPE_USER_DEL = 5;
		internal const int REQ_TYPE_MODE_DEL = 8;
		internal const int REQTYPE_B_DEV_RULE_DEL = 12;
		internal const int REQTYPE_B_EMP_RULE_DEL = 14;
		internal const int REQTYPE_B_DEV_EMP_DEL = 16;
		internal const int REQTYPE_B_EMP_ALL_DEV = 17;

		internal PktDbRemove(ChangesType changeType, Mode mode, int oldId = -1)
			: base(0)
		{
			var list = new System.Collections.Generic.List<byte>();
			switch (changeType) 
			{
				case ChangesType.APRemoved:
					ReqType = REQTYPE_B_DEV_RULE_DEL;
					this._data = getBindData(oldId, mode.DataBaseID);
					break;
				case ChangesType.TZRemoved:
					ReqType = REQ_TYPE_MODE_DEL;
					this._data = removeObj(mode.DataBaseID);
					break;
				default: 
					this._data = list; 
					break;
			}
		}
		internal PktDbRemove(int id)
			: base(REQTYPE_USER_DEL)
		{
			this._data = removeObj(id);
		}
		internal PktDbRemove(int reqType, int firstId, int secondId)
			: base(reqType)
		{
			this._data = getBindData(firstId, secondId);
		}

		internal PktDbRemove(Mode mode, byte day)
			: base(10)
		{
			// fully custom method because we have only 7 (0..6) days indexes but data require 8 bytes field for represent data
			var list = new System.Collections.Generic.List<byte>(ProtocolUtils.ToByteArray(ReqType));
			list.AddRange(ProtocolUtils.ToByteArray(mode.DataBaseID));

			list.Add(day);

			// Eight zero bytes fill the field after the day index, then a zero int ends the
			// payload.
			list.AddRange(new byte[8]);
			list.AddRange(ProtocolUtils.ToByteArray(0));

			this._data = list;
		}
	}
}
