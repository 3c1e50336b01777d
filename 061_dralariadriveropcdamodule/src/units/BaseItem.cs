/*
 * Common base for OPC DA item units of kind Variable. Derived types implement
 * GetStateOnValueChanged to turn a received ItemData into a state name. The base reads the item
 * and group identifiers from the unit settings and gives every item the states UNKNOWN, NORM and
 * ALARM.
 */
using AxxOpcRcw;

using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.driver.opc.da.module.api.models;
using dralaria.driver.opc.da.module.interfaces.units;

namespace dralaria.driver.opc.da.module.units
{
	internal abstract class BaseItem : IxrarenUnit, IItem
	{
		#region package properties

		/// <summary>
		/// Missing item_id or group_id settings yield empty strings, not null.
		/// </summary>
		public string ItemId => Settings.Get("item_id", string.Empty);
		public string GroupId => Settings.Get("group_id", string.Empty);

		public IGroupDa? GroupDa { get; set; }
		/// <summary>
		/// Both references stay null until they are assigned from outside.
		/// </summary>
		public IItemDa? ItemDa { get; set; }
		#endregion

		#region package methods
		public abstract string GetStateOnValueChanged(ItemData data);
		#endregion

		protected BaseItem(string uid, string unitType, string name, ISettings settings)
			: base(uid, unitType, name, UnitType.Variable, settings, new lib.driver.states.StatesContainer(uid, _binds))
		{ }


		#region private constants
		/// <summary>
		/// A static property, so it can be used in the base constructor call; each read builds a
		/// new array holding the three states as one inner array.
		/// </summary>
		private static string[][] _binds
		{
			get => new string[][]
			{
				["UNKNOWN", "NORM", "ALARM"]
			};
		}
		#endregion
	}
}
