/*
 * Defines the command response codes, the kinds of incoming line, and a data-less transport event
 * for disconnection.
 */
namespace dralaria.driver.cortex.module.transport.models;

public enum CommandResponse
{
	NoSet = -1,
	Accepted = 0,
	WrongObjectNumber = 1,
	NoOnlineID = 2,
	NoGSMIPModule = 3,
	SyntaxError = 4,
	Timeout = 5,
	NoConnection = 6,
	WrongOutputNumber = 7
}

public enum TransportMessageType
{
	None,
	Unknown,
	Message,
	Ping,
	CommandReponse
}

public record struct TransportDisconnected() : ITransportEvent;
