/*
 * Public exception for a wrong password; as an UnauthorizedAccessException it can be caught
 * together with the two other password exceptions.
 */
namespace dralaria.driver.st_perimetr.module.api.communication.exceptions;

public class PasswordWrongException : UnauthorizedAccessException
{
    public PasswordWrongException() { }
    public PasswordWrongException(string message) : base(message) { }
    public PasswordWrongException(string message, Exception inner) : base(message, inner) { }
}
