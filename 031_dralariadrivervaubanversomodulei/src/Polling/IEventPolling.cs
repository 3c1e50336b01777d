/*
 * Contract for polling events from a server as an async stream of tuples. The sender and the event
 * entry may be null, and cancellation is passed as a token.
 */
using dralaria.driver.vauban_verso.module.impl.Communication.Responses;
using dralaria.driver.vauban_verso.module.impl.Entities;

namespace dralaria.driver.vauban_verso.module.impl.Polling;

internal interface IEventPolling
{
    IAsyncEnumerable<(DeviceBase? EventSender, EventEntry?, string standaardEventTypeName)> StartPollingAsync(Server server, CancellationToken token);
}
