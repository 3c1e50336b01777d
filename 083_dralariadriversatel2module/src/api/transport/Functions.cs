/*
 * Shared helpers for the driver: editing a pipe-separated list of state names, decoding bytes to
 * text, looking up localized strings, and writing events to the root node's data bus.
 */
namespace dralaria.driver.satel2.module.api.transport;

using System.Linq;
using System.Text;
using Microsoft.Extensions.Localization;
using dralaria.primitives.service.interfaces;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.lib.driver.abstraction;
using dralaria.driver.satel2.module.interfaces;
using System.Threading.Tasks;
using System.Threading;

internal static class Functions
{
    /// <summary>
    /// Treats source as a set. An empty side returns the other, and a state already listed leaves
    /// source unchanged; for example, "armed" plus "alarm" gives "armed|alarm".
    /// </summary>
    public static string AddState(string source, string state)
    {
        if (source == null || source == "") return state;
        if (state == null || state == "") return source;

        var states = source.Split('|').ToList();
        if (states.Contains(state) == false)
        {
            states.Add(state);
            source = string.Join("|", states);
        }
        return source;
    }

    /// <summary>
    /// Removes only the first matching entry, and removing the last one yields an empty string.
    /// </summary>
    public static string RemoveState(string source, string state)
    {
        if (source == null || state == null) return source;

        var states = source.Split('|').ToList();
        states.Remove(state);
        if (states.Count > 0)
        {
            source = string.Join("|", states);
        }
        else
        {
            source = "";
        }


        return source;
    }

    public static string getUnicodeValue(byte[] source)
    {
        return Encoding.Default.GetString(source);
    }
    
    public static string Localize(IStringLocalizer localizer, string str)
    {
        return localizer?[str]?.Value ?? string.Empty;
    }

    public static async ValueTask<IEvent> SendEvent(RootNode<ISatel2Api> root, IStringLocalizer localizer, IFactory factory, IUnit unit, string action, string description, CancellationToken token)
    {
        // The resource key is "event_" + internal type + "_" + action, all lower-cased. A missing
        // localizer or key leaves the event text empty.
        var str = localizer?[("EVENT_" + unit.InternalType + "_" + action).ToLower()]?.Value ?? string.Empty;
        var ev = factory.CreateEvent(action, str, unit.Uid, description, unit.Name);
        await root.DataBus.Write(ev, token);
        return ev;
    }
}
