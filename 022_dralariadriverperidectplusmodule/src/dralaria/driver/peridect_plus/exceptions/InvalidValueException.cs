/*
 * Thrown by RestApi.ChangeConnection with a localized message for rejected settings.
 */
using System;

namespace dralaria.driver.peridect_plus.exceptions;

class InvalidValueException : Exception
{
    public InvalidValueException(string message) : base(message)
    {
    }
}
