/*
 * Keeps the panel's link, trouble, service, alarm and alarm-memory flags and reports them.
 * Changing Link, Trouble or Service writes an event to the root's data bus at once, while Alarm
 * and AlarmMem are plain flags. UpdateFromString raises flags from a "|"-joined state string.
 * SendNewState builds such a string from the flags and, only when it differs from the last one
 * published, resolves every PANEL state through StatesUtils and writes them to the bus.
 */
using dralaria.driver.satel2.module.interfaces;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.satel2.module.api.transport;

internal class SatelState
{
    private readonly RootNode<ISatel2Api>  _root;
    private readonly IFactory              _factory;
    private readonly IStringLocalizer      _localizer;
    /// <summary>
    /// Starts empty, so the first SendNewState always publishes, since its string always holds LOST
    /// or NORMAL.
    /// </summary>
    private          string                _prevState = string.Empty;
    private          bool?                 _link;
    private          bool                  _trouble;
    private          bool                  _service;
    private          bool                  _alarm;
    private          bool                  _alarmMem;

    internal SatelState(RootNode<ISatel2Api> root, IFactory factory, IStringLocalizer localizer)
    {
        _root      = root;
        _factory   = factory;
        _localizer = localizer;
        // These values equal the field defaults, so the setters see no change and the constructor
        // sends no event.
        Link       = null;
        Trouble    = false;
        Service    = false;
        Alarm      = false;
        AlarmMem   = false;
    }

    internal bool? Link
    {
        get => _link;
        set
        {
            // A change to a non-null value sends NORMAL or LOST, while a change to null is stored
            // silently. The returned ValueTask is not awaited, so the setter does not wait for the
            // bus write.
            if (_link != value)
            {
                if (value != null)
                {
                    SendMsgToIntellect(_root, value.Value ? State.NORMAL.ToString() : State.LOST.ToString(), String.Empty, CancellationToken.None);
                }
                _link = value;
            }
        }
    }

    internal bool Trouble
    {
        get => _trouble;
        set
        {
            if (_trouble != value)
            {
                // Only the rise to true sends TROUBLE; clearing it is silent.
                if (value)
                {
                    SendMsgToIntellect(_root, State.TROUBLE.ToString(), String.Empty, CancellationToken.None);
                }
                _trouble = value;
            }
        }
    }

    internal bool Service
    {
        get => _service;
        set
        {
            if (_service != value)
            {
                // As with Trouble, only the rise to true sends SERVICE.
                if (value)
                {
                    SendMsgToIntellect(_root, State.SERVICE.ToString(), String.Empty, CancellationToken.None);
                }
                _service = value;
            }
        }
    }

    internal bool Alarm
    {
        get => _alarm;
        set => _alarm = value;
    }

    internal bool AlarmMem
    {
        get => _alarmMem;
        set => _alarmMem = value;
    }

    internal void UpdateFromString(string actualState)
    {
        // Flags are only raised, never cleared. If both LOST and NORMAL are present, NORMAL is
        // applied last and wins. E.g. "NORMAL|TROUBLE" on a fresh state sends NORMAL, then
        // TROUBLE.
        var states = actualState.Split('|');
        if (states.Contains(State.LOST.ToString()))
        {
            Link = false;
        }

        if (states.Contains(State.NORMAL.ToString()))
        {
            Link = true;
        }

        if (states.Contains(State.TROUBLE.ToString()))
        {
            Trouble = true;
        }

        if (states.Contains(State.SERVICE.ToString()))
        {
            Service = true;
        }

        if (states.Contains(State.ALARM.ToString()))
        {
            Alarm = true;
        }

        if (states.Contains(State.ALARM_MEM.ToString()))
        {
            AlarmMem = true;
        }
    }

    internal async Task SendNewState(CancellationToken token)
    {
        var states = new List<string>();
        // With no link, only LOST is reported and the other flags are left out.
        if (Link == null || Link == false)
        {
            states.Add(State.LOST.ToString());
        }
        else
        {
            states.Add(State.NORMAL.ToString());
            if (Trouble)
            {
                states.Add(State.TROUBLE.ToString());
            }
            if (Service)
            {
                states.Add(State.SERVICE.ToString());
            }
            if (Alarm)
            {
                states.Add(State.ALARM.ToString());
            }
            if (AlarmMem)
            {
                states.Add(State.ALARM_MEM.ToString());
            }
        }

        // E.g. link up with Alarm set gives "NORMAL|ALARM".
        string newState = string.Join("|", states);

        if (newState != _prevState)
        {
            // Every PANEL state is resolved, active or not, with root passed as the unit.
            var iMessageReadOnlyCollection = StatesUtils.ResolveStates(_localizer, _factory, _root, states, String.Empty, States.PANEL);
            await StatesUtils.SendStates(_root, _root, _factory, iMessageReadOnlyCollection, token);

            _prevState = newState;
        }
    }

    internal async ValueTask<IEvent> SendMsgToIntellect(IUnit unit, string action, string description, CancellationToken token)
    {
        // The text key is EVENT_<InternalType>_<action>, falling back to an empty string.
        string str = _localizer?["EVENT_" + unit.InternalType + "_" + action]?.Value ?? String.Empty;
        var iEvent = _factory.CreateEvent(action, str, unit.Uid, description, unit.Name);
        await _root.DataBus.Write(iEvent, token);
        return iEvent;
    }

    /// <summary>
    /// Member names match the States constants, so their ToString values line up with PANEL entries
    /// in ResolveStates.
    /// </summary>
    private enum State : int
    {
        LOST,
        NORMAL,
        TROUBLE,
        SERVICE,
        ALARM,
        ALARM_MEM
    }
}

internal static class StatesUtils
{
    /// <summary>
    /// Lazily yields one state per allStates entry. A state is active when it is listed in
    /// activeStates, and only active states get the description. The label key is lowercased, e.g.
    /// state_&lt;type&gt;_normal.
    /// </summary>
    internal static IEnumerable<IState> ResolveStates(IStringLocalizer localizer, IFactory factory, IUnit unit, List<string> activeStates, string activeStateDescription, string[] allStates)
    {
        foreach (string state in allStates)
        {
            bool anyActived      = activeStates.Contains(state);
            string resourceValue = localizer?[$"STATE_{unit.InternalType}_{state}".ToLower()].Value ?? String.Empty;
            string description   = anyActived ? activeStateDescription : string.Empty;
            yield return factory.CreateState(state, anyActived, resourceValue, unit.Uid, description);
        }
    }

    /// <summary>
    /// Updates the unit's current-state list first, then writes all states to the bus as one
    /// message.
    /// </summary>
    internal static async ValueTask SendStates(RootNode<ISatel2Api> root, IUnit unit, IFactory factory, IEnumerable<IState> states, CancellationToken token)
    {
        foreach (var state in states)
        {
            unit.ListCurrentStates.Update(state);
        }
        await root.DataBus.Write(factory.CreateStates(states.ToList()), token);
    }
}
