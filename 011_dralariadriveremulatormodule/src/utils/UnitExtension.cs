using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.emulator.module.utils
{
    /// <summary>
    /// Расширения для юнита
    /// </summary>
    internal static class UnitExtension
    {
        /// <summary>
        /// Отправка события в шину провайдера
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="bus"></param>
        /// <param name="event"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async Task SendEvent(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string @event, CancellationToken token)
        {
            // The localizer key is the lower-cased event name, so resources must use lower-case
            // keys, e.g. "ALARM" is looked up as "alarm".
            var evt = unit.CreateEvent(@event, localizer[@event.ToLower()]);
            await bus.Write(evt, token);
        }//method

        /// <summary>
        /// Изменение состояния юнита
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="bus"></param>
        /// <param name="state"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        internal static async Task<bool> SetState(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, CancellationToken token)
        {
            // Public overloads always pass isActive = true; an inactive state cannot be set
            // through this class.
            return await unit.setState(bus, localizer, state, true, token);
        }//method

        /// <summary>
        /// Изменение состояния юнита
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="bus"></param>
        /// <param name="state"></param>
        /// <param name="event"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        internal static async Task<bool> SetState(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, string @event, CancellationToken token)
        {
            return await unit.setState(bus, localizer, state, true, @event, token);
        }//method

        /// <summary>
        /// Изменение состояния юнита
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="bus"></param>
        /// <param name="state"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        private static async Task<bool> setState(this IUnit unit, IDataBus<IIxrarenModel> bus, IState state, CancellationToken token)
        {
            // Nothing is written when Update reports no change, so repeating the same state
            // publishes nothing and returns false.
            if (unit.ListCurrentStates.Update(state))
            {

                // The whole current-state list is published, not just the changed state.
                await bus.Write(unit.ListCurrentStates, token);
                return true;
            }//if

            return false;
        }//method

        /// <summary>
        /// Изменение состояния юнита
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="bus"></param>
        /// <param name="state"></param>
        /// <param name="event"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        private static async Task<bool> setState(this IUnit unit, IDataBus<IIxrarenModel> bus, IState state, IEvent @event, CancellationToken token)
        {
            // The event is written only after the state list was actually changed and published,
            // so a repeated state produces neither a state message nor an event.
            if (await unit.setState(bus, state, token))
            {
                await bus.Write(@event, token);
                return true;
            }//if

            return false;
        }//method

        /// <summary>
        /// Изменение состояния юнита
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="bus"></param>
        /// <param name="state"></param>
        /// <param name="isActive"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        private static async Task<bool> setState(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, bool isActive, CancellationToken token)
        {
            // State code, lower-cased localizer key and alarm level all derive from the same
            // string, so its spelling must match both resources and the switch in getAlarmLevel.
            return await unit.setState(bus, unit.CreateState(state, localizer[state.ToLower()], isActive, getAlarmLevel(state)), token);
        }//method

        /// <summary>
        /// Изменение состояния юнита
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="bus"></param>
        /// <param name="state"></param>
        /// <param name="isActive"></param>
        /// <param name="event"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        private static async Task<bool> setState(this IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, string state, bool isActive, string @event, CancellationToken token)
        {
            return await unit.setState(bus, unit.CreateState(state, localizer[state.ToLower()], isActive, getAlarmLevel(state)), unit.CreateEvent(@event, localizer[@event.ToLower()]), token);
        }//method

        /// <summary>
        /// Получение группы тревог нового состояния
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        private static AlarmLevel getAlarmLevel(string state)
        {
            // Matching is case-sensitive; "alarm" in lower case falls to normal.
            return state switch
            {
                // ALARM - на нас напали и все наши умерли
                // DISCONNECTED - мы наконец заметили что нас отключили от провайдера и теперь все умерли
                // CRACKED - сработал датчик вскрытия
                // ACTIVE - сработала нажимная кнопка
                "ALARM" or "DISCONNECTED" or "CRACKED" or "ACTIVE" => AlarmLevel.Alarm,

                // в любом другом состоянии всё хорошо
                _ => AlarmLevel.Normal,
            };//switch
        }//method
    }//class
}//nmsp
