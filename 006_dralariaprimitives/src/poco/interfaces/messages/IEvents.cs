using System.Collections.Generic;

namespace dralaria.primitives.poco.interfaces.messages;

public interface IEvents : IIxrarenModel
{
    /// <summary>
    /// Groups events into one IIxrarenModel, so a batch fits where one model is expected.
    /// </summary>
    public IReadOnlyCollection<IEvent> EventCollection { get; }
}
