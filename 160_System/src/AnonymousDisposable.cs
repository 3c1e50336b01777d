/*
 * Runs the wrapped action on the first Dispose only; every later or concurrent Dispose blocks
 * until that run has ended, whether the action returned or threw.
 */
using System.Threading;

namespace System
{
  public sealed class AnonymousDisposable : IDisposable
  {
    private readonly ManualResetEventSlim _event = new ManualResetEventSlim();
    private Action _action;

    public AnonymousDisposable(Action action)
    {
      _action = action;
    }

    public void Dispose()
    {
      var action = Interlocked.Exchange(ref _action, null);
      if(action == null)
      {
        _event.Wait();
        return;
      }
      try
      {
        action();
      }
      finally
      {
        _event.Set();
      }
    }
  }
}
