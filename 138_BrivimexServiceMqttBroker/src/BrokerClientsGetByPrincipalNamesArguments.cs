/*
 * The argument object for the command that looks up broker clients by principal names; it holds
 * the names as a set.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Service.MqttBroker
{
	[Name(MqttBrokerAPI.Commands.ClientsGetByPrincipalNames)]
	public class BrokerClientsGetByPrincipalNamesArguments : EntityNames
	{
		public BrokerClientsGetByPrincipalNamesArguments() { }
		public BrokerClientsGetByPrincipalNamesArguments(string name) { Names = new HashSet<string>(){ name }; }
		/// <summary>
		/// Copying into a HashSet removes duplicate names, so two copies of "a" become one entry; a
		/// null sequence makes the HashSet constructor throw.
		/// </summary>
		public BrokerClientsGetByPrincipalNamesArguments(IEnumerable<string> names) { Names = new HashSet<string>(names); }
	}
}
