/*
 * Wraps an action so disposing the result, as a using block does, runs it.
 */
using System;

namespace dralaria.ixraren.driver.module.utility;

public sealed class Defer : IDisposable
{
    private readonly Action _action;

    private Defer(Action action) => _action = action;

    /// <summary>
    /// Each call runs the action again; repeats aren't guarded.
    /// </summary>
    public void Dispose() => _action();

    public static IDisposable Make(Action action) => new Defer(action);
}
