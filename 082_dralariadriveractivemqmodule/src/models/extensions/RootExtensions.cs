/*
 * Reads the root's broker settings, each defaulting to an empty string. It moves a unit between
 * connection states by updating its current-state list. Each setter changes several states through
 * setState, which builds each state with a localized comment and an alarm level.
 */
using dralaria.driver.activemq.module.api.interfaces;
using dralaria.driver.activemq.module.consts;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.activemq.module.models.extensions;

/// <summary>
/// The root's settings, and its states: UNKNOWN, CONNECTED and DISCONNECTED exclude each other;
/// ALARM lasts until the connection is set again (an acknowledgement or a new connection).
/// </summary>
public static class RootExtensions
{
    public static string GetBrokerUri(this RootNode<IActiveMqApi> root) => root.Settings.Get("broker_uri", "");

    public static string GetUsername(this RootNode<IActiveMqApi> root) => root.Settings.Get("username", "");

    public static string GetPassword(this RootNode<IActiveMqApi> root) => root.Settings.Get("password", "");

    public static string GetTopic(this RootNode<IActiveMqApi> root) => root.Settings.Get("topic", "");

    /// <summary>
    /// The non-short-circuit | makes every setState call run, so each state is updated, and the
    /// result is true if any Update returned true. SetUnknown leaves ALARM as it is.
    /// </summary>
    public static bool SetUnknown(this IUnit unit, IStringLocalizer localizer) =>
        unit.setState(localizer, Constants.STATE_CONNECTED, false)
        | unit.setState(localizer, Constants.STATE_DISCONNECTED, false)
        | unit.setState(localizer, Constants.STATE_UNKNOWN, true);

    public static bool SetConnected(this IUnit unit, IStringLocalizer localizer) =>
        unit.setState(localizer, Constants.STATE_UNKNOWN, false)
        | unit.setState(localizer, Constants.STATE_DISCONNECTED, false)
        | unit.setState(localizer, Constants.STATE_ALARM, false)
        | unit.setState(localizer, Constants.STATE_CONNECTED, true);

    public static bool SetDisconnected(this IUnit unit, IStringLocalizer localizer) =>
        unit.setState(localizer, Constants.STATE_UNKNOWN, false)
        | unit.setState(localizer, Constants.STATE_CONNECTED, false)
        | unit.setState(localizer, Constants.STATE_DISCONNECTED, true);

    public static bool SetAlarm(this IUnit unit, IStringLocalizer localizer) =>
        unit.setState(localizer, Constants.STATE_ALARM, true);

    /// <summary>
    /// The localizer key is the lower-cased state, for example "state_disconnected". The level is
    /// Alarm only when ALARM or DISCONNECTED is being set active; an inactive state always gets
    /// Normal.
    /// </summary>
    private static bool setState(this IUnit unit, IStringLocalizer localizer, string state, bool isActive) =>
        unit.ListCurrentStates.Update(unit.CreateState(state, localizer[state.ToLower()], isActive,
                                                       isActive && state is Constants.STATE_ALARM or Constants.STATE_DISCONNECTED
                                                           ? AlarmLevel.Alarm
                                                           : AlarmLevel.Normal));
}
