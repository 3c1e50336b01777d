/*
 * Item unit with an item id and group id and nullable library item and group handles; it turns an
 * item's data into a state string.
 */
using dralaria.driver.opc.da.module.api.models;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.opc.da.module.interfaces.units;

#region Usings


#endregion

public interface IItem : IUnit
{
	string ItemId { get; }

	string GroupId { get; }

	AxxOpcRcw.IItemDa? ItemDa { get; set; }

	AxxOpcRcw.IGroupDa? GroupDa { get; set; }

	string GetStateOnValueChanged(ItemData data);
}
