using dralaria.lib.driver.states;
using dralaria.lib.driver.utility;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;

namespace dralaria.lib.driver.abstraction;

/// <summary>
/// Root of a device tree: owns the current device API, a replaceable cancellation source and a
/// single-slot lock for exclusive control.
/// </summary>
public class RootNode<T> : IxrarenUnit where T : IDisposable
{
    public T? DeviceLogic { get; private set; }

    public IDataBus<IIxrarenModel> DataBus { get; init; }

    public CancellationToken Token => TokenSource.Token;

    public CancellationTokenSource TokenSource { get; private set; } = new();

    /// <summary>
    /// Initial count of one means at most one caller holds control at a time.
    /// </summary>
    private readonly SemaphoreSlim _semaphore = new(1);

    public RootNode(
        IDataBus<IIxrarenModel> dataBus,
        string uid,
        string name,
        string internalType,
        ISettings? @params,
        UnitType unitType) : base(uid, internalType, name, unitType, @params,
        new StatesContainer(uid))
    {
        DataBus = dataBus;
    }

    /// <summary>
    /// Устанавливает низкоуровневое API устройства, перезаписывая существующее и освобождая ресурсы при необходимости.
    /// </summary>
    /// <param name="deviceAPI">API устройства для установки.</param>
    /// <returns>Установленная instance of device API.</returns>
    public async Task<T> SetupApi(T deviceAPI)
    {
        // Async-disposable APIs are released through DisposeAsync; the rest fall back to Dispose,
        // and a null API is skipped.
        switch (DeviceLogic)
        {
            case IAsyncDisposable devicelogic:
                await devicelogic.DisposeAsync();
                break;
            default:
                DeviceLogic?.Dispose();
                break;
        }

        // The previous API is already released here, so callers must not keep using it after a
        // replacement.
        DeviceLogic = deviceAPI;

        return DeviceLogic;
    }

    /// <summary>
    /// Отменяет текущую задачу, если она запущена.
    /// </summary>
    public void CancelTask()
    {
        // The source is captured first so the same instance is cancelled and disposed before a
        // fresh one replaces it.
        var source = TokenSource;
        source.Cancel();
        source.Dispose();
        // Tokens taken earlier stay cancelled; callers must read Token again to observe later
        // cancellations.
        TokenSource = new CancellationTokenSource();
    }

    /// <summary>
    /// Предоставляет контроль доступа, используя семафор с задержкой для предотвращения одновременных операций.
    /// </summary>
    /// <param name="millisecondsDelay">Задержка в миллисекундах.</param>
    /// <param name="ex">Пользовательское исключение, которое будет выброшено, если доступ не получен за отведённое время.</param>
    /// <returns>IDisposable instance representing the control context.</returns>
    internal async Task<IDisposable> GetControl(int millisecondsDelay, Exception ex)
    {
        // Waits at most the given milliseconds; -1 waits indefinitely, zero only tests the lock.
        if (await _semaphore.WaitAsync(millisecondsDelay))
        {
            // Disposing the returned handle releases the lock, so it must be disposed exactly
            // once.
            return Defer.Make(() => _semaphore.Release());
        }

        // The caller's exception instance is thrown as is on timeout.
        throw ex;
    }
}
