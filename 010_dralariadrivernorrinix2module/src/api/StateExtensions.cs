using dralaria.lib.driver.abstraction;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.norrinix2.module.api;

/// <summary>
/// Keeps the server's and the readers' state lists in step with what the server reports.
/// </summary>
public static class StateExtensions
{
    /// <summary>
    /// The server's states are written first, then each reader's; a list goes to the data bus only
    /// when it changed.
    /// </summary>
    public static async ValueTask SetStatesToAll(this RootNode<INorrinixApi> root, IStringLocalizer localizer,
        string activeState, CancellationToken token)
    {
        if (UpdateStates(root, localizer, [activeState]))
            await root.DataBus.Write(root.ListCurrentStates, token);

        foreach (var node in root.GetChildren())
            if (UpdateStates(node, localizer, [activeState]))
                await root.DataBus.Write(node.ListCurrentStates, token);
    }

    /// <summary>
    /// Sets the unit's states active when named, inactive otherwise, and tells whether any changed.
    /// </summary>
    public static bool UpdateStates(IUnit unit, IStringLocalizer localizer, string[] activeStates)
    {
        var states = unit is RootNode<INorrinixApi> ? Consts.AllStatesRootNode : Consts.AllStatesDefault;
        var result = false;
        foreach (var state in states)
            result |= unit.ListCurrentStates.Update(unit.CreateState(state, localizer["st_" + state.ToLower()],
                activeStates.Contains(state)));
        return result;
    }
}
