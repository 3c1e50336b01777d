/*
 * Contract for objects that build an SNID from a ushort element number.
 */
namespace RunModule
{
	interface ITCOLinkedObject
	{
		SNID CreateLinkedSNID(ushort element);
	}
}
