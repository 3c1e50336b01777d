/*
 * Runs a given action on Dispose, letting a using block schedule cleanup at its end.
 */
namespace dralaria.driver.adapter.utility;

public sealed class Defer : IDisposable
{
  private readonly Action _action;

  private Defer(Action action)
  {
    _action = action;
  }

  public void Dispose()
  {
    _action.Invoke();
  }

  public static IDisposable Make(Action action) => new Defer(action);
}
