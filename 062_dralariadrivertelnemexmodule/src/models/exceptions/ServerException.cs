/*
 * Exception built from an XML error element: keeps its code and source, with a null source stored
 * as empty, and uses its message as the exception message.
 */
namespace dralaria.driver.telnemex.module.models.exceptions;

public class ServerException : Exception
{
    public int ErrorCode { get; }
    public string ErrorSource { get; }

    public ServerException(Error error) : base(error.Message)
    {
        ErrorCode = error.Code;
        ErrorSource = error.Source ?? string.Empty;
    }
}
