/*
 * Streaming contract. GetEvent yields device events as an async sequence, and GetIndication yields
 * indication IDs for the given indication masks.
 */
using dralaria.driver.perco.module.api.model;
using dralaria.driver.perco.module.api.model.v2.journal;
using dralaria.driver.perco.module.interfaces.resource;

namespace dralaria.driver.perco.module.api.interfaces;

public interface IEventApi : IPartialApi {
    IAsyncEnumerable<PercoEvent> GetEvent(CancellationToken token);
    IAsyncEnumerable<IndicationID> GetIndication(IEnumerable<IIndicationMask> readers, CancellationToken token);
}
