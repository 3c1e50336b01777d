/*
 * Collection of states changed one at a time through Update, which reports a bool.
 */
using System.Collections.Generic;

namespace dralaria.primitives.poco.interfaces.messages;

public interface IStates : IIxrarenModel
{
    public IReadOnlyCollection<IState> StatesCollection { get; }

    public bool Update(IState state);
}
