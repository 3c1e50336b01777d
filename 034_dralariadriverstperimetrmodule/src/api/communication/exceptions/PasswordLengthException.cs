/*
 * Exception for a rejected password length; as an UnauthorizedAccessException it can be caught
 * with other access failures.
 */
namespace dralaria.driver.st_perimetr.module.api.communication.exceptions;

public class PasswordLengthException : UnauthorizedAccessException
{
    public PasswordLengthException() { }
    public PasswordLengthException(string message) : base(message) { }
    public PasswordLengthException(string message, Exception inner) : base(message, inner) { }
}
