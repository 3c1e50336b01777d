using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;

using Microsoft.Extensions.Localization;

namespace dralaria.driver.streletz.module.domain;

/// <summary>
/// Представляет единицу управления Streletz, обеспечивая взаимодействие с устройствами и системами сегмента.
/// </summary>
/// <remarks>Этот интерфейс является специализированным для взаимодействия с системой Streletz,
/// позволяя выполнение действий, уровень опасности, оценку состояния и обработку сообщений.</remarks>
public interface IStreletzUnit
{
    bool CanPerformAction(IAction action);
    Task SetupInitialStatesAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token);
    /// <summary>
    /// stateFlags arrives typed as object, so each implementation must check and cast it itself.
    /// stateCode and stateDescription come with it from the same API update.
    /// </summary>
    Task<bool> UpdateStateFromApiAsync(IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, int stateCode, object stateFlags, string stateDescription, CancellationToken token);
    AlarmLevel GetAlarmLevel(string state);
}
