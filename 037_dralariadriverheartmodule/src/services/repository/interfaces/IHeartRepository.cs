/*
 * Stores terminals and their cards, keyed by int terminal numbers while the client API takes
 * bytes. GetCardsByTerminal streams one terminal's cards asynchronously.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.heart.module.services.repository.models;

namespace dralaria.driver.heart.module.services.repository.interfaces;

public interface IHeartRepository
{
    ValueTask UpdateTerminal(HeartTerminal terminal, CancellationToken token);
    ValueTask DeleteTerminal(int terminalNumber, CancellationToken token);
    ValueTask<int> UpdateCard(int terminalNumber, HeartCard card, CancellationToken token);
    ValueTask DeleteCard(int terminalNumber, string cardNo, CancellationToken token);
    IAsyncEnumerable<HeartCard> GetCardsByTerminal(int terminalNumber, CancellationToken token);
}
