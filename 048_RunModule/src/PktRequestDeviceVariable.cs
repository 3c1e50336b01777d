/*
 * Request to read one variable from an access point, serialized as three ints: access point,
 * variable, then -1, 12 bytes in all.
 */
namespace RunModule
{
	using System.Collections.Generic;

	using RunModule.BitUtils;

	class PktRequestDeviceVariable : ISphinxRequestData
	{
		internal const byte CMND = 0x59;

		private int _ap;
		private int _var;

		public byte Command
		{
			get { return CMND; }
		}
		public int Lenght
		{
			get { return 12; }
		}
		public PacketType Type
		{
			get { return PacketType.Request; }
		}

		/// <summary>
		/// Arguments arrive as (variable, ap), but the payload writes ap first.
		/// </summary>
		internal PktRequestDeviceVariable(int variable, int ap)
		{
			_ap = ap;
			_var = variable;
		}

		public IEnumerable<byte> Serialize()
		{
			var list = new List<byte>(ProtocolUtils.ToByteArray(_ap));
			list.AddRange(ProtocolUtils.ToByteArray(_var));
			list.AddRange(ProtocolUtils.ToByteArray(-1));
			return list;
		}
	}
}
