/*
 * Declares a contract for pushing a PacketR and adding or removing Module subscribers.
 */
namespace RunModule;

using Transport;

internal interface IChannel
{
	void Push(PacketR                     packet);
	void AddSubscriber(Module             module);
	void RemoveSubscriber(Module          module);
}
