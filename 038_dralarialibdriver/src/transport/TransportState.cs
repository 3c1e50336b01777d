/*
 * Lists the states a transport can report; Connected shares its value with Alive.
 */
using dralaria.lib.driver.module.transports;

namespace dralaria.lib.driver.transport;

public enum TransportState
{
    Alive,
    Dead,
    ShutDown,
    Disposed,
    Connected = Alive,
}
