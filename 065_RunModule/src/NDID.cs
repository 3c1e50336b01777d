/*
 * Holds a driver ID and a network ID, set only at construction.
 */
namespace RunModule
{
	class NDID
	{
		internal ushort DrvID { get; private set; }
		internal ushort NetID { get; private set; }

		internal NDID(ushort drvID, ushort netID)
		{
			DrvID = drvID;
			NetID = netID;
		}
	}
}
