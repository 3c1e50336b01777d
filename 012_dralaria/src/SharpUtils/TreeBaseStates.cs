/*
 * Holds states keyed by each state's name in a concurrent dictionary, exposed as a snapshot list
 * and a read-only dictionary. Equality compares names only, and Update reports whether a state's
 * activity changed.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace SharpUtils;

public class TreeBaseStates : IStates, System.IEquatable<TreeBaseStates>, System.IEquatable<IReadOnlyCollection<IState>>
{
    public System.Guid ModelUID { get; } = System.Guid.NewGuid();
    /// <summary>
    /// Each read copies the current values into a new list.
    /// </summary>
    public IReadOnlyCollection<IState> StatesCollection => _states.Values.ToList();
    public IReadOnlyDictionary<string, IState> StateContainer => _states;

    private ConcurrentDictionary<string, IState> _states;

    public TreeBaseStates(IReadOnlyCollection<IState> states)
    {
        // Each state is keyed by its State name; a duplicate name in the input makes the
        // dictionary constructor throw.
        _states = new ConcurrentDictionary<string, IState>(
            states.Select(x=>KeyValuePair.Create(x.State, x))
            );
    }

    public TreeBaseStates()
    {
        _states = new ConcurrentDictionary<string, IState>();
    }

    public bool Equals(IReadOnlyCollection<IState> other)
    {
        if (other == null) return false;
        // Once the counts match, each name in other must exist here; IsActive is never compared.
        if (other.Count != StatesCollection.Count)
            return false;

        foreach (var state in other)
        {
            if (!checkOnState(state.State))
                return false;
        }
        return true;
    }

    public bool Equals(TreeBaseStates other)
    {
        if (other == null) return false;
        if (other.StatesCollection.Count != StatesCollection.Count) 
            return false;

        foreach (var state in other.StatesCollection)
        {
            if (!checkOnState(state.State))
                return false;
        }
        return true;
    }

    private bool checkOnState(string state)
    {
        foreach (var myState in StatesCollection)
        {
            if (myState.State == state)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Обновляет состояние. Если статус соответствует текущему, возвращает false
    /// </summary>
    /// <param name="state">Обновляемое состояние</param>
    public virtual bool Update(IState state)
    {
        // Существующее состояние и новое отличаются
        if (_states.ContainsKey(state.State) && _states[state.State].IsActive != state.IsActive)
        {
            // A known name whose IsActive differs is replaced by the new object; with equal
            // IsActive the old object stays and false is returned.
            _states[state.State] = state;
            return true;
        }
        // Если вдруг этого состояния еще нет
        if (!_states.ContainsKey(state.State))
        {
            _states[state.State] = state;
            return true;
        }
        return false;
    }
}
