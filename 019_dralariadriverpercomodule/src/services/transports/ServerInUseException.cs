/*
 * An exception type that carries only a message, handed unchanged to Exception.
 */
using System;

namespace dralaria.driver.perco.module.services.transports;

internal class ServerInUseException : Exception
{
    internal ServerInUseException(string message)
        : base(message)
    {
    }
}
