/*
 * Internal exception for a password refused over its letters, catchable as
 * UnauthorizedAccessException like the other password exceptions.
 */
namespace dralaria.driver.st_perimetr.module.api.communication.exceptions;

internal class PasswordLettersException : UnauthorizedAccessException
{
    public PasswordLettersException() { }
    public PasswordLettersException(string message) : base(message) { }
    public PasswordLettersException(string message, Exception inner) : base(message, inner) { }
}
