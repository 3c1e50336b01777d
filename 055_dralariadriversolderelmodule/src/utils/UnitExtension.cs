/*
 * Reads connection settings from a root unit and derives the states of a controller's readers from
 * its connection state.
 */
using System.Linq;
using System.Threading.Tasks;

using dralaria.driver.solderel.module.api.models;
using dralaria.driver.solderel.module.interfaces;
using dralaria.driver.solderel.module.units;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;

using Microsoft.Extensions.Localization;

namespace dralaria.driver.solderel.module.utils;

internal static class UnitExtension
{
    internal static ConnectionSettings GetConnectionSettigs(this IUnit root) => new() {
        IpAddress = root.Settings.Get<string>("ip_address", "127.0.0.1"),
        Port = root.Settings.Get<int>("port", 80),
        Login = root.Settings.Get<string>("login", string.Empty),
        Password = root.Settings.Get<string>("password", string.Empty)
    };
    
    /// <summary>
    /// Finds readers in the branch whose ControllerId equals the controller's ApiId. While the
    /// controller has DISCONNECTED active, each reader is set to its default state. Otherwise
    /// ReaderUnit instances become CONNECTED, and other unit types are left unchanged.
    /// </summary>
    internal static async Task EmulateUnitStates(this IController controller, IBranch branch, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, System.Threading.CancellationToken token) 
    {
        var neighbourUnits = branch.GetNodes(x =>
            x is IReader r &&
            r.ControllerId == controller.ApiId
        ).Where(x => x is IBaseUnit).Cast<IBaseUnit>();

        foreach (var unit in neighbourUnits)
        {
            if (controller.IsActiveStates("DISCONNECTED"))
            {
                await unit.SetState(bus, localizer, unit.GetDefaultState(), token);
                continue;
            }

            var state = unit switch {
                ReaderUnit _ => "CONNECTED",
                _ => string.Empty,
            };

            if (string.IsNullOrEmpty(state) == false)
            {
                await unit.SetState(bus, localizer, state, token);
            }
        }
    }
}
