using dralaria.driver.risco.module.protocol;
using dralaria.lib.driver.abstraction;

namespace dralaria.driver.risco.module.logic
{
  /// <summary>
  /// Panel operations. Device actions take only an action name, while zone, partition and output
  /// actions also take the item number.
  /// </summary>
  public interface IRISCOAPI : IDisposable
  {
    void Initialize(RootNode<IRISCOAPI> root);
    ValueTask RunAsync(CancellationToken token);
    ValueTask<ObjectGraph> DownloadObjectGraph(CancellationToken token);
    ValueTask PerformDeviceAction(string action, CancellationToken token);
    ValueTask PerformZoneAction(string action, int number, CancellationToken token);
    ValueTask PerformPartAction(string action, int number, CancellationToken token);
    ValueTask PerformOutputAction(string action, int number, CancellationToken token);
  }
}
