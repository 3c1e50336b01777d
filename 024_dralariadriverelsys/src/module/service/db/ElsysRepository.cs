using dralaria.driver.elsys.module.consts;
using dralaria.driver.elsys.module.service.db.repositories;
using dralaria.lib.driver.utility;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.elsys.module.service.db;

/// <summary>
/// Represents the Elsys repository.
/// </summary>
internal class ElsysRepository : IElsysRepository
{
    #region Properties
    private readonly ILoggerFactory _loggerFactory;
    private readonly ILogger<ElsysRepository> _logger;
    private readonly ElsysContext _context;

    /// <summary>
    /// Each sub-repository is created on first access and then reused. The lazy init is not
    /// synchronised, so two first accesses racing could each build an instance. Both would share
    /// the same semaphore and context.
    /// </summary>
    private ControllerRepository? _controllerRepository;
    /// <summary>
    /// Gets the controller repository.
    /// </summary>
    public IElsysControllerRepository ControllerRepository =>
        _controllerRepository ??= new ControllerRepository(
            _semaphore,
            _loggerFactory.CreateLogger<ControllerRepository>(),
            _context
        );

    private DeviceRepository? _deviceRepository;
    /// <summary>
    /// Gets the device repository.
    /// </summary>
    public IElsysDeviceRepository DeviceRepository =>
        _deviceRepository ??= new DeviceRepository(
            _semaphore,
            _loggerFactory.CreateLogger<DeviceRepository>(),
            _context
        );

    private AccessLevelLinkRepository? _accessLevelLinkRepository;
    /// <summary>
    /// Gets the access level link repository.
    /// </summary>
    public IElsysAccessLevelLinkRepository AccessLevelLinkRepository => _accessLevelLinkRepository ??=
        new AccessLevelLinkRepository(_semaphore, _loggerFactory.CreateLogger<AccessLevelLinkRepository>(), _context);

    private TimeblockLinkRepository? _timeblockLinkRepository;
    /// <summary>
    /// Gets the timeblock link repository.
    /// </summary>
    public IElsysTimeblockLinkRepository TimeblockLinkRepository => _timeblockLinkRepository ??=
        new TimeblockLinkRepository(_semaphore, _loggerFactory.CreateLogger<TimeblockLinkRepository>(), _context);


    private CardLinkRepository? _cardLinkRepository;
    /// <summary>
    /// Gets the card link repository.
    /// </summary>
    public IElsysCardLinkRepository CardLinkRepository => _cardLinkRepository ??=
        new CardLinkRepository(_semaphore, _loggerFactory.CreateLogger<CardLinkRepository>(), _context);

    private HolidayLinkRepository? _holidayLinkRepository;
    /// <summary>
    /// Gets the holiday link repository.
    /// </summary>
    public IElsysHolidayLinkRepository HolidayLinkRepository => _holidayLinkRepository ??=
        new HolidayLinkRepository(_semaphore, _loggerFactory.CreateLogger<HolidayLinkRepository>(), _context);


    /// <summary>
    /// This one gate is shared with every sub-repository, so Vacuum, Migrate and all repository
    /// calls on the shared context run one at a time. It is separate from the transaction
    /// semaphore, so a transaction can span several gated calls without deadlocking.
    /// </summary>
    private SemaphoreSlim _semaphore            = new(1, 1);
    private SemaphoreSlim _transactionSemaphore = new(1, 1);
    private IDbContextTransaction?     _transaction;
    #endregion

    #region Constructors
    public ElsysRepository(ILoggerFactory loggerFactory, ILogger<ElsysRepository> logger, ElsysContext context)
    {
        _logger        = logger;
        _loggerFactory = loggerFactory;
        _context       = context;
    }
    #endregion

    private bool _disposed;
    public void Dispose()
    {
        // Dispose is idempotent. It releases only the semaphores; the context is passed in and is
        // left to whoever supplied it.
        if (_disposed) return;
        _disposed = true;
        _semaphore.Dispose();
        _transactionSemaphore.Dispose();
    }

    /// <summary>
    /// Vacuum the database.
    /// </summary>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<bool> Vacuum(CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Vacuum", nameof(ElsysRepository));

        // Vacuum and migration take the same gate as the sub-repositories, so neither runs against
        // the context while a repository call is in flight.
        await _semaphore.WaitAsync(token);
        // The release is deferred so the gate is freed on both the success and the caught-failure
        // path. If WaitAsync is cancelled it throws before this line, and nothing is released.
        using var _ = Defer.Make(() => _semaphore.Release());

        try
        {
            await _context.Database.ExecuteSqlRawAsync("VACUUM;", token);
            return true;
        }
        catch (Exception e)
        {
            _logger.LogError(DriverConstants.LOG_ID, e, "[{service}] Failed to vacuum database", nameof(ElsysRepository));
            return false;
        }
    }

    /// <summary>
    /// Migrate the database.
    /// </summary>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask<bool> Migrate(CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Migrate", nameof(ElsysRepository));

        await _semaphore.WaitAsync(token);
        using var _ = Defer.Make(() => _semaphore.Release());
        
        try
        {
            await _context.Database.MigrateAsync(token);
            return true;
        }
        catch (Exception e)
        {
            _logger.LogError(DriverConstants.LOG_ID, e, "[{service}] Failed to migrate database", nameof(ElsysRepository));
            return false;
        }
    }

    #region Transaction
    /// <summary>
    /// Begin a transaction.
    /// </summary>
    /// <param name="token"></param>
    public async ValueTask<RepositoryTransaction> BeginTransaction(CancellationToken token)
    {
        await _transactionSemaphore.WaitAsync(token);

        // The transaction semaphore stays held from here until Commit or Rollback releases it, so
        // only one transaction is open at a time and a second caller waits. If this call throws,
        // the semaphore is released before the exception is passed on.
        try
        {
            _transaction = await _context.Database.BeginTransactionAsync();
        }
        catch
        {
            _transactionSemaphore.Release();
            throw;
        }

        _logger.LogTrace(DriverConstants.LOG_ID, "[{service}] Begin transaction. TransactionId: {transaction}", nameof(ElsysRepository), _transaction.TransactionId);

        return new(_transaction.TransactionId);
    }

    /// <summary>
    /// Commit the current transaction.
    /// </summary>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask Commit(CancellationToken token)
    {
        // The release is deferred before the null check, so the semaphore is released even when
        // there is no transaction to commit. Calling Commit without a matching BeginTransaction
        // therefore raises the count past its maximum of one, which makes SemaphoreSlim throw.
        using var _ = Defer.Make(() => _transactionSemaphore.Release());

        if (_transaction == null)
        {
            _logger.LogWarning(DriverConstants.LOG_ID, "[{service}] Has no transaction to commit", nameof(ElsysRepository));
            return;
        }

        _logger.LogTrace(DriverConstants.LOG_ID, "[{service}] Commit transaction. TransactionId: {transaction}", nameof(ElsysRepository), _transaction.TransactionId);
        try
        {
            await _transaction.CommitAsync(token);
        }
        finally
        {
            await _transaction.DisposeAsync();
            _transaction = null;
        }
    }

    /// <summary>
    /// Rollback the current transaction.
    /// </summary>
    /// <param name="token"></param>
    /// <returns></returns>
    public async ValueTask Rollback(CancellationToken token)
    {
        // As in Commit, the semaphore is released on every path, including when no transaction is
        // open, so each Rollback must pair with exactly one BeginTransaction.
        using var _ = Defer.Make(() => _transactionSemaphore.Release());

        if (_transaction == null)
        {
            _logger.LogWarning(DriverConstants.LOG_ID, "[{service}] Has no transaction to rollback", nameof(ElsysRepository));
            return;
        }

        _logger.LogTrace(DriverConstants.LOG_ID, "[{service}] Rollback transaction. TransactionId: {transaction}", nameof(ElsysRepository), _transaction.TransactionId);
        // The transaction is disposed and cleared whether or not the rollback succeeds, before the
        // semaphore is released.
        try
        {
            await _transaction.RollbackAsync(token);
        }
        finally
        {
            await _transaction.DisposeAsync();
            _transaction = null;
        }
    }
    #endregion
}
