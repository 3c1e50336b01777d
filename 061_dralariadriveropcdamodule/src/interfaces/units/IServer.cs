/*
 * Server unit identified by class id and name, with a nullable, settable library server handle.
 */
using dralaria.driver.opc.da.module.api.models;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.opc.da.module.interfaces.units;

#region Usings

using System;

#endregion

public interface IServer : IUnit
{
	Guid Clsid { get; }

	string ServerName { get; }

	AxxOpcRcw.IServerDa? ServerDa { get; set; }
}
