using System;

namespace dralaria.primitives.poco.interfaces;

public interface IMessage : IIxrarenModel
{
    /// <summary>
    /// A string Id, separate from the Guid ModelUID inherited from IIxrarenModel.
    /// </summary>
    public string Id { get; }
    public DateTime WasCreated { get; }

    public ISettings Settings { get; }
    public string FriendlyName { get; }
    public string Description { get; }
}
