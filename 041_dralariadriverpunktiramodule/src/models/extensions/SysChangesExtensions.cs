using dralaria.driver.punktir_a.module.consts;
using dralaria.driver.punktir_a.module.models.tree;

namespace dralaria.driver.punktir_a.module.models.extensions;

internal static class SysChangesExtensions
{
	/// <summary>
	/// True for an empty list too, because All over no items returns true.
	/// </summary>
	internal static bool IsEmptyChanges(this List<SystemChanged> changes)
	{
		var emptyChange = default(SystemChanged);
		return changes.All(x => x == emptyChange);
	}

	/// <summary>
	/// A batch counts as a disconnect only if every change reports an unknown or disconnected state
	/// and is no tech state change, and there are more of them than nodesCount or more than 50. An
	/// empty batch passes.
	/// </summary>
	internal static bool IsDisconectChanges(this List<SystemChanged> changes, int nodesCount)
	{
		// признак, что умер любой из микросервисов (облако, лицензии, light,net)
		return changes.All(x => x.Changes != null && x.Changes.All(s => (s.Data == UnitBase.UNKNOWN_STATE || s.Data == UnitBase.DISCONNECTED_STATE) && s.Changed != Constants.CHANGE_TECH_STATE)
			&& (x.Changes.Count > nodesCount || x.Changes.Count > 50));
	}
}
