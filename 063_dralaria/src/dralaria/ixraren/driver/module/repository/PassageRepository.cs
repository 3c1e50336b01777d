/*
 * Keeps passages in a SQLite-backed table and uses it as a first-in, first-out queue. Push adds
 * rows and Pop removes the oldest ones. Both go through use, which takes either the context of the
 * surrounding RunInTransaction or a short-lived context of its own. PassageRepositoryServices
 * registers the context factory and a single shared repository.
 */
using dralaria.boilerplate.common.services;
using dralaria.boilerplate.data.models;
using Microsoft.EntityFrameworkCore;

namespace dralaria.ixraren.driver.module.repository;

/// <summary>
/// Stored passages, in their own SQLite file under NGP_IXRAREN_DATA_PATH.
/// </summary>
internal class PassageContext(DbContextOptions<PassageContext> options) : DbContext(options)
{
    public DbSet<Passage> Passages => Set<Passage>();
}

/// <summary>
/// Passages queue in the order they are pushed; Pop and Push called inside RunInTransaction share
/// its context, so what Pop takes comes back when the transaction's work fails.
/// </summary>
internal class PassageRepository : IPassageRepository
{
    private readonly IDbContextFactory<PassageContext> _factory;
    /// <summary>
    /// AsyncLocal carries the transaction's context into the code that transactionLogic awaits. It
    /// does not reach concurrent callers outside that flow, even though the repository is a
    /// singleton shared by all callers.
    /// </summary>
    private readonly AsyncLocal<PassageContext?> _transactionContext = new();

    public PassageRepository(IDbContextFactory<PassageContext> factory)
    {
        _factory = factory;
        using var context = factory.CreateDbContext();
        // EnsureCreated runs synchronously when the repository is built. It creates the database
        // and its tables if they are absent and leaves an existing database unchanged.
        context.Database.EnsureCreated();
    }

    /// <summary>
    /// If transactionLogic throws, CommitAsync is never reached, and disposing the transaction
    /// rolls back every change made through the shared context.
    /// </summary>
    public async ValueTask RunInTransaction(CancellationToken token, Func<ValueTask> transactionLogic)
    {
        await using var context = await _factory.CreateDbContextAsync(token);
        await using var transaction = await context.Database.BeginTransactionAsync(token);
        _transactionContext.Value = context;
        try
        {
            await transactionLogic();
            await transaction.CommitAsync(token);
        }
        finally
        {
            _transactionContext.Value = null;
        }
    }

    /// <summary>
    /// An empty models array adds nothing, but SaveChangesAsync is still called.
    /// </summary>
    public ValueTask Push(CancellationToken token, params Passage[] models) => use(token, async context =>
    {
        context.Passages.AddRange(models);
        await context.SaveChangesAsync(token);
    });

    public async ValueTask<IReadOnlyCollection<Passage>> Pop(CancellationToken token, int count)
    {
        List<Passage> passages = [];
        await use(token, async context =>
        {
            // Rows come out in ascending Id order and at most count of them are taken. A count of
            // 0 yields nothing, and a count larger than the table yields every row.
            passages = await context.Passages.OrderBy(x => x.Id).Take(count).ToListAsync(token);
            context.Passages.RemoveRange(passages);
            // Outside a transaction, this save deletes the rows before Pop returns them.
            await context.SaveChangesAsync(token);
        });
        return passages;
    }

    private async ValueTask use(CancellationToken token, Func<PassageContext, Task> work)
    {
        if (_transactionContext.Value is { } context)
        {
            await work(context);
            return;
        }
        // The context is created here only when no transaction is active, and it is disposed as
        // soon as work completes.
        await using var own = await _factory.CreateDbContextAsync(token);
        await work(own);
    }
}

internal static class PassageRepositoryServices
{
    /// <summary>
    /// The context factory is registered under the name "passages", and the repository as a
    /// singleton, so its constructor runs once.
    /// </summary>
    internal static IServiceCollection AddPassageRepository(this IServiceCollection services, IConfiguration configuration)
        => CommonServices.AddSplitDbContextFactory<PassageContext>("passages", services, configuration)
            .AddSingleton<IPassageRepository, PassageRepository>();
}
