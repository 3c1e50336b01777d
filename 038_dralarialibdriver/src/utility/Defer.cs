namespace dralaria.lib.driver.utility;

/// <summary>
/// Runs the wrapped action on every Dispose call, so a using block releases on each exit path,
/// including exceptions.
/// </summary>
public record struct Defer : IDisposable
{
    readonly Action _action;
    Defer(Action action) => _action = action;

    /// <inheritdoc />
    public void Dispose() => _action();

    /// <summary> Create instance of deferred action </summary>
    public static IDisposable Make(Action action) => new Defer(action);
}
