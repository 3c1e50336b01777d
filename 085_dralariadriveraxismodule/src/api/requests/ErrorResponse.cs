namespace dralaria.driver.axis.module.api.requests
{
    /// <summary>
    /// Carries an ErrorResponse alongside the message.
    /// </summary>
    public class ExecuteActionException : Exception
    {
        /// <summary>
        /// Starts as an empty ErrorResponse so the parameterless constructor never leaves it null.
        /// </summary>
        public ErrorResponse ResponeExceptionMessage { get; private set; } = new ErrorResponse();
        public ExecuteActionException()
        {
        }

        public ExecuteActionException(string message, ErrorResponse responseException)
            : base(message)
        {
            ResponeExceptionMessage = responseException;
        }

        public ExecuteActionException(string message, ErrorResponse responseException, Exception innerException)
            : base(message, innerException)
        {
            ResponeExceptionMessage = responseException;
        }
    }
    /// <summary>
    /// Fields start as empty strings, so parts missing from a deserialized reply read as "" rather
    /// than null; as a record, two faults compare equal by value.
    /// </summary>
    public record ErrorResponse
    {
        string? fault = string.Empty;
        string? faultCode = string.Empty;
        string? faultSubCode = string.Empty;
        string? faultReason = string.Empty;
        string? faultMsg = string.Empty;
        /// <summary>
        /// An element with the fixed value soap:Sender
        /// </summary>
        public string? Fault { get => fault; set => fault = value; }
        /// <summary>
        /// An element specifying the type of fault. In this case, env:Sender is the specified value.
        /// </summary>
        public string? FaultCode { get => faultCode; set => faultCode = value; }
        /// <summary>
        /// An element with the fixed value ter:InvalidArgs.
        /// </summary>
        public string? FaultSubCode { get => faultSubCode; set => faultSubCode = value; }
        /// <summary>
        /// This element has the fixed value Invalid. 
        /// </summary>
        public string? FaultReason { get => faultReason; set => faultReason = value; }
        public string? FaultMsg { get => faultMsg; set => faultMsg = value; }
    }

}
