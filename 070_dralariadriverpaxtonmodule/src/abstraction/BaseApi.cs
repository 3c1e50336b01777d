/*
 * Shared base for a driver API over a RootNode<T>. It checks and keeps its logger, localizer,
 * factory and root, and leaves starting, configuration download, settings updates and command
 * execution to subclasses. A subclass calls CheckAndInitCts when it starts, so one linked token
 * source governs its run, and keeps its background work in RunTask. Dispose cancels that source,
 * and DisposeAsync also waits for RunTask to end.
 */
using dralaria.driver.paxton.module.consts;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.paxton.module.abstraction;

public abstract class BaseApi<T> : IAsyncDisposable, IDisposable where T : IDisposable
{
    protected readonly ILogger Logger;
    protected readonly IStringLocalizer Localizer;
    protected readonly IFactory Factory;
    protected readonly RootNode<T> Root;
    /// <summary>
    /// One slot, so at most one caller holds it at a time; this class never takes it itself.
    /// </summary>
    protected readonly SemaphoreSlim Semaphore = new(1, 1);

    /// <summary>
    /// Stays null until CheckAndInitCts first runs; a non-null value is what marks the run as
    /// started.
    /// </summary>
    protected CancellationTokenSource? RunCts;
    protected Task? RunTask;

    protected bool IsDisposed;

    protected BaseApi(
        ILogger logger,
        RootNode<T> root,
        IStringLocalizer localizer,
        IFactory factory)
    {
        Logger = logger ?? throw new ArgumentNullException(nameof(logger));
        Root = root ?? throw new ArgumentNullException(nameof(root));
        Localizer = localizer ?? throw new ArgumentNullException(nameof(localizer));
        Factory = factory ?? throw new ArgumentNullException(nameof(factory));
    }

    public abstract ValueTask StartAsync(RootNode<T> root, CancellationToken token);

    public abstract IAsyncEnumerable<(string Uid, IUnit Node)> DownloadConfiguration(RootNode<T> root, IMediator mediator);

    public abstract Task UpdateSettings(IUnit node, ISettings settings, CancellationToken token);

    public abstract Task<IMessage> ExecuteCommand(IUnit unit, IAction action, CancellationToken token);

    /// <summary>
    /// Returns true only on the first call, which creates the linked source; later calls return
    /// false because nothing here resets RunCts. Any call after disposal throws.
    /// </summary>
    protected bool CheckAndInitCts(CancellationToken token)
    {
        if (IsDisposed) throw new ObjectDisposedException(GetType().Name);
        if (RunCts != null) return false;

        // Create a linked token source that will signal cancellation when the original token is signaled
        RunCts = CancellationTokenSource.CreateLinkedTokenSource(token);

        return true;
    }

    public virtual async ValueTask DisposeAsync()
    {
        if (IsDisposed) return;

        Dispose();
        // ReSharper disable once MethodSupportsCancellation
        await Task.WhenAny(RunTask ?? Task.CompletedTask);

        Logger.LogDebug(@"Stopped", []);
    }

    public virtual void Dispose()
    {
        if (IsDisposed) return;

        IsDisposed = true;

        GC.SuppressFinalize(this);

        RunCts?.Cancel();
    }
}
