/*
 * Item contract: item and group IDs, plus IItemDa and IGroupDa handles whose setters are internal.
 */
using AxxOpcRcw;

namespace dralaria.driver.opc.da.module.interfaces
{
	public interface IItem
	{
		string ItemId { get; }

		string GroupId { get; }

		IItemDa ItemDa { get; internal set; }

		IGroupDa GroupDa { get; internal set; }
	}
}
