/*
 * Keeps the latest IState for each State key in a thread-safe dictionary. Update reports whether a
 * change was made, and StatesCollection returns a snapshot of the current values.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace dralaria.lib.driver.states;

internal class Collection : IStates
{
    private ConcurrentDictionary<string, IState> _states;
    public IReadOnlyCollection<IState> StatesCollection =>_states.Values.ToImmutableArray();
    /// <summary>
    /// A new Guid is made per instance, so each Collection carries its own identifier.
    /// </summary>
    public Guid ModelUID { get; } = Guid.NewGuid();

    public Collection(IReadOnlyCollection<IState> statesCollection)
    {
        // Keys come from each state's State string; duplicate keys in the input make the
        // dictionary constructor throw.
        _states = new ConcurrentDictionary<string, IState>(statesCollection.Select(x=>KeyValuePair.Create(x.State,x)));
    }

    public bool Update(IState state)
    {
        // A state is stored only when its key is new or its IsActive flag flipped. For example, an
        // active "Door" replaced by an inactive "Door" returns true, while a second active "Door"
        // with another description returns false and is not stored.
        if (!_states.ContainsKey(state.State) || _states[state.State].IsActive != state.IsActive)
        {
            _states[state.State] = state;
            return true;
        }

        return false;
    }
}
