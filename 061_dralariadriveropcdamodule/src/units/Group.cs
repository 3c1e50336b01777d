/*
 * A unit of type Group with the states ENABLED and DISABLED. It reads its group identifier and
 * update rate from settings and holds references to the OPC group and server objects, which are
 * set from outside.
 */
using AxxOpcRcw;

using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

using dralaria.driver.opc.da.module.interfaces.units;

namespace dralaria.driver.opc.da.module.units
{
	internal class Group : IxrarenUnit, IGroup
	{
		public Group(	string uid, 
						string unitType, 
						string name, 
						ISettings settings) 
			: base(uid, unitType, name, UnitType.Group, settings, new lib.driver.states.StatesContainer(uid, _binds))
		{
		}

		#region package properties
		public string GroupId => Settings.Get("group_id", string.Empty);
		/// <summary>
		/// update_rate is read in seconds and converted to milliseconds, so the default 5 gives
		/// 5000; very large values overflow the int.
		/// </summary>
		public int UpdateRate => Settings.Get("update_rate", 5) * 1000;

		public IGroupDa? GroupDa { get; set; }
		public IServerDa? ServerDa { get; set; }
		#endregion

		#region private constants
		private static string[][] _binds
		{
			get => new string[][]
			{
				["ENABLED", "DISABLED"]
			};
		}
		#endregion
	}
}
