/*
 * Stores terminals and their cards through EF Core. Each public call opens its own HeartContext
 * from the factory and disposes it when the call ends, so no tracked entity outlives a call.
 * Writes only insert when no row is found and leave an existing row unchanged. A card can only be
 * added under a terminal that already exists, so UpdateTerminal has to run for a terminal number
 * before UpdateCard uses it. The two private helpers do every lookup, keyed by terminal number, or
 * by terminal number plus card string.
 */
using dralaria.driver.heart.module.consts;
using dralaria.driver.heart.module.services.repository.interfaces;
using dralaria.driver.heart.module.services.repository.models;

using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.heart.module.services.repository
{
    public class HeartRepository : IHeartRepository
    {
        private readonly ILogger _logger;

        private readonly IDbContextFactory<HeartContext> _contextFactory;

        public HeartRepository(ILogger<HeartRepository> logger, IDbContextFactory<HeartContext> contextFactory)
        {
            _logger = logger;

            _contextFactory = contextFactory;
        }

        /// <summary>
        /// Each call returns a new context, and the caller owns its disposal through await using.
        /// </summary>
        private HeartContext getContext()
        {
            return _contextFactory.CreateDbContext();
        }

        /// <summary>
        /// An unknown terminal number is a no-op, with no save.
        /// </summary>
        public async ValueTask DeleteTerminal(int terminalNumber, CancellationToken token)
        {
            _logger.LogDebug(DriverConst.LOG_ID, "Heart repository remove terminal {number}", terminalNumber);

            await using var context = getContext();

            var terminal = await getTerminal(terminalNumber, context, token);

            if (terminal is not null)
            {
                context.HeartTerminals.Remove(terminal);

                await context.SaveChangesAsync(token);
            }
        }

        /// <summary>
        /// Despite the name, an existing terminal is left as it is. Only a missing one is inserted,
        /// as a record copy, so the caller's instance is not tracked.
        /// </summary>
        public async ValueTask UpdateTerminal(HeartTerminal terminal, CancellationToken token)
        {
            _logger.LogDebug(DriverConst.LOG_ID, "Heart repository update terminal {number}", terminal.TerminalNumber);

            await using var context = getContext();

            var exist = await getTerminal(terminal.TerminalNumber, context, token);

            if (exist is null)
            {
                await context.AddAsync(terminal with { }, token);

                await context.SaveChangesAsync(token);
            }
        }

        /// <summary>
        /// Returns the Id of the card with this terminal number and card string. If a card with Id
        /// 7 already matches, 7 is returned and nothing is written. Throws when the terminal does
        /// not exist.
        /// </summary>
        public async ValueTask<int> UpdateCard(int terminalNumber, HeartCard card, CancellationToken token)
        {
            _logger.LogDebug(DriverConst.LOG_ID, "Heart repository update card {cardNo}", card.Card);

            await using var context = getContext();

            var terminal = await getTerminal(terminalNumber, context, token);

            if (terminal is null)
            {
                _logger.LogError(DriverConst.LOG_ID, "Heart repository update card {cardNo} is failed, terminal isn't created", card.Card);

                throw new Exception($"There is no terminal {terminalNumber}");
            }

            var exist = await getCard(terminalNumber, card.Card, context, token);

            if (exist is not null)
            {
                return exist.Id;
            }

            // Id is reset to 0 so the key configured as generated on add is assigned by the
            // database.
            await context.AddAsync(card with { Id = 0 }, token);

            await context.SaveChangesAsync(token);

            // Queries again after the save to read the generated Id, and throws if the row still
            // cannot be found.
            return (await getCard(terminalNumber, card.Card, context, token) ?? throw new Exception("Update card has been failed")).Id;
        }
        /// <summary>
        /// A missing card is a no-op.
        /// </summary>
        public async ValueTask DeleteCard(int terminalNumber, string cardNo, CancellationToken token)
        {
            _logger.LogDebug(DriverConst.LOG_ID, "Heart repository delete card. Terminal = {terminalNum} card = {cardNo}", terminalNumber, cardNo);

            await using var context = getContext();

            var card = await getCard(terminalNumber, cardNo, context, token);

            if (card is not null)
            {
                context.HeartCards.Remove(card);

                await context.SaveChangesAsync(token);
            }
        }

        /// <summary>
        /// Streams the rows lazily, and the context stays open until enumeration finishes or the
        /// enumerator is disposed. A token given through WithCancellation reaches this parameter
        /// because of EnumeratorCancellation. A terminal with no cards yields nothing.
        /// </summary>
        public async IAsyncEnumerable<HeartCard> GetCardsByTerminal(int terminalNumber, [EnumeratorCancellation] CancellationToken token)
        {
            await using var context = getContext();
            await foreach (var card in context.HeartCards.Where(c => c.TerminalNumber == terminalNumber).AsAsyncEnumerable().WithCancellation(token))
            {
                yield return card;
            }
        }

        private async ValueTask<HeartTerminal> getTerminal(int terminalNumber, HeartContext context, CancellationToken token)
        {
            // Looks up by the TerminalNumber primary key and gives null when no row matches.
            return await context.HeartTerminals.FindAsync([terminalNumber], token);
        }

        private async ValueTask<HeartCard> getCard(int terminalNumber, string cardNo, HeartContext context, CancellationToken token)
        {
            // Gives the first match, or null when none exists.
            return await context.HeartCards.FirstOrDefaultAsync(x => x.TerminalNumber == terminalNumber && x.Card == cardNo, token);
        }
    }
}
