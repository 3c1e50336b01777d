/*
 * A service unit for an OPC DA server with the states CONNECTED and DISCONNECTED. It reads the
 * server's class id and name from settings and carries a reference to the server object, which is
 * assigned from outside.
 */
using System;

using AxxOpcRcw;

using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

using dralaria.driver.opc.da.module.interfaces.units;

namespace dralaria.driver.opc.da.module.units
{
	internal class Server : IxrarenUnit, IServer
	{
		public Server(	string uid, 
						string unitType, 
						string name, 
						ISettings settings) 
			: base(uid, unitType, name, UnitType.Service, settings, new lib.driver.states.StatesContainer(uid, _binds))
		{
		}

		#region package properties
		/// <summary>
		/// Parsed on every read, so a malformed server_clsid makes Guid.Parse throw a
		/// FormatException at each access.
		/// </summary>
		public Guid Clsid => Guid.Parse(Settings.Get<string>("server_clsid"));
		public string ServerName => Settings.Get<string>("server_name");

		/// <summary>
		/// Null until assigned.
		/// </summary>
		public IServerDa? ServerDa { get; set; }
		#endregion

		#region private constants
		private static string[][] _binds
		{
			get => new string[][]
			{
				["CONNECTED", "DISCONNECTED"]
			};
		}
		#endregion
	}
}
