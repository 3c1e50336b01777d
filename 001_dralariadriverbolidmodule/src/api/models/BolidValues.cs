/*
 * Small value records for connection details, tagged unit events, state updates and a
 * configuration tree whose entries nest through Children.
 */
using System.Net;

using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.bolid.module.api.models
{
    public record struct UnitEvent<T> (int Id, string BolidType, T Event);

    public record struct ConnectionSettings(
        IPAddress IpAddress, int Port, string Login, string Password
        );

    public readonly record struct StateUpdate(
        bool Changed, IStates? States = null, IEvent? Event = null
    );

    /// <summary>
    /// Children is nullable, so a leaf config may hold null rather than an empty sequence.
    /// </summary>
    public record struct BolidConfig(
        string Name, string InternalType, IDictionary<string, object>? Settings, IEnumerable<BolidConfig>? Children
        );

    public record struct ConfigNode(string OwnerUid, IUnit? Child);
}
