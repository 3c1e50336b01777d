/*
 * Group unit with an id and update rate, plus nullable, settable library group and server handles
 * that may be unset.
 */
using dralaria.driver.opc.da.module.api.models;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.opc.da.module.interfaces.units;

#region Usings


#endregion

public interface IGroup : IUnit
{
	string GroupId { get; }

	int UpdateRate { get; }

	AxxOpcRcw.IGroupDa? GroupDa { get; set; }

	AxxOpcRcw.IServerDa? ServerDa { get; set; }
}
