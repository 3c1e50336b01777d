using System.Net;

namespace dralaria.driver.integral.module.utils;

/// <summary>
/// A controller's connection came up or went down.
/// </summary>
public record ConnectionInformation(IPAddress Address, bool IsConnected);

/// <summary>
/// A message about a controller, raised as an event named by its type.
/// </summary>
public record InternalMessage(IPAddress Address, InternalMessageType MessageType, string Message);

public enum InternalMessageType
{
    Error
}
