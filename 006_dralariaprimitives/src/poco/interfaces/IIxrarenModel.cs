using System;

namespace dralaria.primitives.poco.interfaces;

/// <summary>
/// Common base for models passed to IIxrarenRouter.PushMessage and IMessageProcessor.Process.
/// </summary>
public interface IIxrarenModel
{
    public Guid ModelUID { get; }
}
