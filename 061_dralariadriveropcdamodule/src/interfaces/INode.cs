/*
 * Tree node contract: a type string, a settings dictionary and child nodes, all init-only and
 * marked NotNull.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace dralaria.driver.opc.da.module.interfaces
{
	public interface INode
	{
		[NotNull]
		string Type { get; init; }

		[NotNull]
		IDictionary<string, object> Settings { get; init; }

		[NotNull]
		IEnumerable<INode> Children { get; init; }
	}
}
