/*
 * Message whose payload is a JSON string; IIxrarenModel already comes through IMessage.
 */
namespace dralaria.primitives.poco.interfaces.messages;

public interface IJsonMessage : IMessage, IIxrarenModel
{
    public string JsonMessage { get; }
}
