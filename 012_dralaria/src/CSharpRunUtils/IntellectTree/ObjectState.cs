using System.Collections.Generic;
using System.Linq;

namespace CSharpRunUtils.IntellectTree;

/// <summary>
/// Thread-safe set of object states
/// </summary>
public class ObjectState
{
    private HashSet<string> _states;

    /// <summary>
    /// Initializes new instance of <see cref="ObjectState"/> with the given states
    /// </summary>
    /// <param name="args">Initial states</param>
    public ObjectState(params string[] args)
    {
        // Duplicate initial states collapse into one, so Count can be lower than the number of
        // arguments passed.
        _states = new HashSet<string>(args);
    }

    /// <summary>
    /// true if there are no states
    /// </summary>
    public bool IsEmpty
    {
        get
        {
            // Every member locks on the set itself, so one thread's Add or Remove never runs while
            // another thread reads Count or contents.
            lock (_states)
            {
                return _states.Count == 0;
            }
        }
    }

    /// <summary>
    /// Number of states
    /// </summary>
    public int Count
    {
        get
        {
            lock (_states)
            {
                return _states.Count;
            }
        }
    }

    /// <summary>
    /// Adds states
    /// </summary>
    /// <param name="state">States to add</param>
    public void Add(params string[] state)
    {
        lock (_states)
        {
            // The whole batch is added under a single lock, so other threads see either none or
            // all of these states.
            foreach (string item in state)
            {
                // Adding a state that is already present is a no-op.
                _states.Add(item);
            }
        }
    }

    /// <summary>
    /// Removes states
    /// </summary>
    /// <param name="states">States to remove</param>
    public void Remove(params string[] states)
    {
        lock (_states)
        {
            foreach (string item in states)
            {
                // Removing a state that is absent is a no-op.
                _states.Remove(item);
            }
        }
    }

    /// <summary>
    /// Determines whether the state is present
    /// </summary>
    /// <param name="state">State</param>
    /// <returns></returns>
    public bool Contains(string state)
    {
        lock (_states)
        {
            return _states.Contains(state);
        }
    }

    public override bool Equals(object obj)
    {
        // Only this instance's lock is held while the other set is read.
        lock (_states)
        {
            ObjectState other = obj as ObjectState;
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Order does not matter: {"a","b"} equals {"b","a"}.
            return _states.SetEquals(other._states);
        }
    }

    /// <summary>
    /// Returns states as an array
    /// </summary>
    /// <returns></returns>
    public string[] ToArray()
    {
        lock (_states)
        {
            // The array is a snapshot taken under the lock, so callers can iterate it while the
            // set keeps changing.
            return _states.ToArray();
        }
    }

    public override string ToString()
    {
        // For states "a" and "b" this gives "a | b", in the set's enumeration order.
        return string.Join(" | ", ToArray());
    }

    /// <summary>
    /// Creates a copy of <see cref="ObjectState"/>
    /// </summary>
    /// <returns></returns>
    public ObjectState Clone()
    {
        lock (_states)
        {
            // The copy gets its own set, so later changes to either instance do not affect the
            // other.
            return new ObjectState(_states.ToArray());
        }
    }

    public override int GetHashCode()
    {
        if (_states == null)
            return 0;

        lock (_states)
        {
            // Order-independent, so equal sets give equal hash codes.
            int hash = 0;
            foreach (string item in _states)
                hash ^= item == null ? 0 : item.GetHashCode();
            return hash;
        }
    }
}
