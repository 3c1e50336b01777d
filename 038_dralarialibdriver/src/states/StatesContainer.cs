using System.Collections.Concurrent;
using dralaria.lib.driver.tools;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.lib.driver.states;

/// <summary>
/// State Container
/// </summary>
public record StatesContainer : IStates
{
    /// <param name="binds">binder state bits for one group</param>
    /// <param name="alarmStates">alarms cleared by ClearAlarms</param>
    public StatesContainer(string uid, string[][]? binds = null, string[]? alarmStates = null)
    {
        _src = uid;
        // Null groups or alarms become empty, so there are no partners and ClearAlarms changes
        // nothing.
        _bindings = binds ?? [];
        _alarms = alarmStates ?? [];
        _multipleStates = new ConcurrentDictionary<string, StateRecord>(Array.Empty<KeyValuePair<string, StateRecord>>());
    }

    /// <summary>
    /// USed to guarantee uniqueness
    /// </summary>
    private readonly Guid _modelUid = Guid.NewGuid();

    /// <summary>
    /// for multiple binder states such as start-stop
    /// </summary>
    private readonly ConcurrentDictionary<string, StateRecord> _multipleStates;

    /// <summary>
    /// src -identifies container and used during logging
    /// </summary>
    private readonly string _src;

    /// <summary>
    /// binder state bits for one group. if an array in an array is set, then if one enters the other it switched off. 0 is leading
    /// </summary>
    private readonly string[][] _bindings;

    private readonly string[] _alarms;

    /// <summary>
    /// Identification of the states container
    /// </summary>
    public Guid ModelUID => this._modelUid;

    /// <summary>
    /// States as Collection
    /// </summary>
    public IReadOnlyCollection<IState> StatesCollection
    {
        get
        {
            // Snapshot of the values present now; states added later don't appear in it.
            var l = new List<IState>();
            l.AddRange(_multipleStates.Values.Select(x => x).Cast<IState>());
            return new ImmutableReadonlyBridge<IState>(l);
        }
    }

    /// <summary>
    /// Gets the binders belonging to the state or array empty if no found
    /// </summary>
    private IEnumerable<string> getBind(string state) =>
        this._bindings.Where(x => x.Any(b => b.Equals(state)))
            .SelectMany(x => x)
            .Distinct() ?? Array.Empty<string>();

    /// <summary>
    /// Sets the state
    /// </summary>
    /// <param name="state"></param>
    public bool EnableState(string state)
    {
        var changed = false;
        // Union of every group that names the state, the state included; with binds
        // [["start","stop"]], enabling "start" yields start and stop.
        var bind = getBind(state); 
        // Unknown states are never added here; only Update creates entries.
        if (_multipleStates.ContainsKey(state) is false) return false;

        var v = _multipleStates[state];
        if (v.IsActive is false)
        {
            v.IsActive = true;
            v.WasOccurred = DateTime.Now;
            _multipleStates[state] = v;
            changed = true;
        }

        // The return value reports only whether this state changed, not whether partners were
        // switched off.
        if (bind.Any() is false)
            return changed;

        // Binders
        foreach (var svc in _multipleStates.Values.Where(x => bind.Contains(x.State) && x.State != state))
        {
            var sv = svc;
            sv.IsActive = false;
            sv.WasOccurred = DateTime.Now;
            _multipleStates[svc.State] = sv;
        }

        return changed;
    }


    /// <summary>
    /// Only state can be disabled directly
    /// </summary>
    /// <param name="state"></param>
    public bool DisableState(string state)
    {
        // Disabling leaves the group's partners untouched; an unknown or already inactive state
        // returns false.
        var v = StatesCollection.FirstOrDefault(x => x.State == state);
        if (v is StateRecord sr)
        {
            if (sr.IsActive)
            {
                sr.IsActive = false;
                sr.WasOccurred = DateTime.Now;
                _multipleStates[state] = sr;
                return true;
            }

        }

        return false;
    }

    /// <summary>
    /// ClearAlarms of the alarm states
    /// </summary>
    public bool ClearAlarms()
    {
        var changed = false;
        // Alarm names with no stored state are ignored; true if at least one alarm was active.
        foreach (var svc in _multipleStates.Values.Where(x => _alarms.Contains(x.State)))
        {
            if (svc.IsActive)
            {
                var sv = svc;
                sv.IsActive = false;
                sv.WasOccurred = DateTime.Now;
                _multipleStates[svc.State] = sv;
                changed = true;
            }
        }

        return changed;
    }


    /// <summary>
    /// Gets the states as collection
    /// </summary>
    public IStates GetStates() => new Collection(_multipleStates.Values.Select(x => (IState)x).ToList());

    /// <summary>
    /// Update Containeed State
    /// </summary>
    /// <param name="state"></param>
    public bool Update(IState state)
    {
        var changed = false;
        var bind = getBind(state.State); // then we off the others
        // A new entry gets its own ModelUID and the current time, not the incoming values.
        if (_multipleStates.ContainsKey(state.State) is false)
        {
            _multipleStates[state.State] = new StateRecord
            {
                Uid = state.Uid,
                InternalType = state.InternalType,
                FriendlyName = state.FriendlyName,
                IsActive = state.IsActive,
                Description = state.Description,
                WasOccurred = DateTime.Now,
                ModelUID = Guid.NewGuid(),
                State = state.State,
                UnitName = state.UnitName,
                Level = state.Level
            };
            changed = true;

        }

        // Never true right after insertion; Level is only taken over when the active flag changes.
        if (_multipleStates[state.State].IsActive != state.IsActive)
        {
            var cur = _multipleStates[state.State];
            cur.IsActive = state.IsActive;
            cur.WasOccurred = DateTime.Now;
            cur.Level = state.Level;
            _multipleStates[state.State] = cur;
            changed = true;
        }

        // Because getBind includes the state itself, this holds whenever an active state belongs to
        // any group.
        if (state.IsActive && bind.Any(x => x == state.State))
        {
            // Binders
            foreach (var svc in _multipleStates.Values.Where(x => bind.Contains(x.State) && x.State != state.State && x.IsActive))
            {
                changed = true;
                var sv = svc;
                sv.IsActive = false;
                sv.WasOccurred = DateTime.Now;
                _multipleStates[svc.State] = sv;
            }
        }

        return changed;
    }

}
