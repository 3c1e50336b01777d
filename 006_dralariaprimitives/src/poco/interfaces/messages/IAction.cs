/*
 * Action model with string Uid and Id, a creation time and settings.
 */
using System;

namespace dralaria.primitives.poco.interfaces.messages;

public interface IAction : IIxrarenModel
{
    public string Uid { get; }
    public string Id { get; }
    public DateTime WasCreated { get; }
    public ISettings Settings { get; }
}
