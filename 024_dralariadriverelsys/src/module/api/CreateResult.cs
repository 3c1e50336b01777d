/*
 * Bundles change items with a flag reporting level conflicts.
 */
namespace dralaria.driver.elsys.module.api
{
	using System.Collections.Generic;
	using dralaria.driver.elsys.module.api.models;

	/// <summary>
	/// Equality compares the list by reference, not by its items.
	/// </summary>
	internal readonly record struct CreateResult(
		List<ChangeItem> ChangeItems, bool WereLevelConflicts);
}
