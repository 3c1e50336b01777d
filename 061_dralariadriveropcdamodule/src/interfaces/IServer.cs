/*
 * Server contract identified by Clsid and ServerName, holding an IServerDa handle with an internal
 * setter and exposing child units and predicate lookup.
 */
using AxxOpcRcw;

using System;
using System.Collections.Generic;

using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.opc.da.module.interfaces
{
	public interface IServer
	{
		Guid Clsid { get; }

		string ServerName { get; }

		IServerDa ServerDa { get; internal set; }

		IEnumerable<IUnit> GetChildren();

		IUnit GetNode(System.Predicate<IUnit> predicate);
	}
}
