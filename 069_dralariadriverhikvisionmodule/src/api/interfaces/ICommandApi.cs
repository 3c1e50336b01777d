/*
 * Commands sent to a unit: stay or away arming, disarming, clearing alarms, bypass and its
 * recovery, and opening or closing an output. Each returns a task and takes a cancellation token.
 */
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.hikvision.module.api.interfaces;

public interface ICommandApi
{
    Task StayArming(IUnit unit, CancellationToken token);
    Task AwayArming(IUnit unit, CancellationToken token);
    Task Disarm(IUnit unit, CancellationToken token);
    Task ClearAlarms(IUnit unit, CancellationToken token);
    Task Bypass(IUnit unit, CancellationToken token);
    Task BypassRecover(IUnit unit, CancellationToken token);
    Task OpenOutput(IUnit unit, CancellationToken token);
    Task CloseOutput(IUnit unit, CancellationToken token);
}
