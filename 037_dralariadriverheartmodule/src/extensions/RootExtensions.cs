/*
 * Maps connection reports onto the states of the root unit and its controller children, and writes
 * each change through the root's data bus.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.heart.module.api.interfaces;
using dralaria.driver.heart.module.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.heart.module.extensions;

internal static class RootExtensions
{
    #region Internal methods

    internal static async Task HandleRootConnection(this RootNode<IHeartApi> root, IStringLocalizer localizer, bool connected, CancellationToken token)
    {
        var state = connected ? "CONNECTED" : "DISCONNECTED";

        await root.SetState(localizer, root.DataBus, state, token);
    }

    internal static async Task HandleTerminalConnection(this RootNode<IHeartApi> root, IStringLocalizer localizer, InternalState st, CancellationToken token)
    {
        // A connected terminal shows the link is up, so the root is marked connected first; a
        // disconnected terminal leaves the root unchanged.
        if (st.IsConnected) await root.HandleRootConnection(localizer, true, token);

        var child = root.GetChildren().FirstOrDefault(child => child.GetTerminalNumber() == st.TerminalNumber);

        // A report for a terminal number with no matching child stops here, after any root update.
        if (child == null) return;

        var state = st.IsConnected ? "CONNECTED" : "DISCONNECTED";

        await child.SetState(localizer, root.DataBus, state, token);
    }

    #endregion
}
