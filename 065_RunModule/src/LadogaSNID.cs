/*
 * SNID for RIELTA_WIRELESS devices on an RK net device, which packs address, element and type into
 * bit fields of NetID.
 */
namespace RunModule
{
	class LadogaSNID : SNID 
	{
		/// <summary>
		/// Bits 7 to 11 plus one give Address, bits 5 and 6 give Element, and bits 0 to 4 give the
		/// type. For example, 0xF1A3 yields 4, 1 and 3.
		/// </summary>
		internal byte Address { get { return (byte)(((NetID >> 7) & 0x001F) + 1); } }
		internal byte Element { get { return (byte)((NetID >> 5) & 0x0003); } }
		internal Protocol.LadogaDevTypes LadogaType { get { return (Protocol.LadogaDevTypes)(NetID & 0x001F); } }

		internal LadogaSNID(ushort serial, ushort netID)
			: base(Protocol.SystemSNIDTypes.RIELTA_WIRELESS, 0, Protocol.NetDevTypes.RK, serial, netID)
		{ }

		internal LadogaSNID(ushort serial, byte address, byte element, Protocol.LadogaDevTypes ladogaType)
			: base(Protocol.SystemSNIDTypes.RIELTA_WIRELESS, 0, Protocol.NetDevTypes.RK, serial,
				(ushort)(0xF000 | ((address & 0x001F) << 7) | ((element & 0x0003) << 5) | (byte)ladogaType))
		{ }

		public override string ToString()
		{
			return string.Format("Ladoga SNID. Address: {0:D3}, Elem: {1:D2}), {2}", Address, Element, LadogaType);
		}
	}
}
