/*
 * Group contract with an ID and an update rate, holding IGroupDa and IServerDa handles whose
 * setters are internal, and giving access to child units.
 */
using AxxOpcRcw;

using System.Collections.Generic;

using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.opc.da.module.interfaces
{
	public interface IGroup
	{
		string GroupId { get; }

		int UpdateRate { get; }

		IGroupDa GroupDa { get; internal set; }

		IServerDa ServerDa { get; internal set; }

		IEnumerable<IUnit> GetChildren();

		IUnit GetNode(System.Predicate<IUnit> predicate);
	}
}
