/*
 * Passage storage. Push takes any number of passages via params, Pop returns a batch for a
 * requested count, and RunInTransaction runs supplied logic transactionally.
 */
using dralaria.boilerplate.data.models;

namespace dralaria.ixraren.driver.module.repository;

public interface IPassageRepository
{
    public ValueTask RunInTransaction(CancellationToken token, Func<ValueTask> transactionLogic);
    public ValueTask Push(CancellationToken token, params Passage[] models);
    public ValueTask<IReadOnlyCollection<Passage>> Pop(CancellationToken token, int count);
}
