/*
 * Exception types for the driver. One carries an error code and message from the device system,
 * and one for failed HTTP calls keeps the status and full response body. Two carry only a message,
 * for broker connection and ping failures, and one records the sysAddr of a unit that was not
 * found.
 */
using System;

namespace dralaria.driver.apacs.module.models
{
    public class ApacsException : Exception
    {
        public int ApacsErrorCode { get; set; }
        public string ApacsErrorMessage { get; set; }
        
        public ApacsException(int errorCode, string errorMessage) : base(errorMessage)
        {
            ApacsErrorCode = errorCode;
            ApacsErrorMessage = errorMessage;
        }
    }
    
    public class ApiException : Exception
    {
        public int StatusCode { get; private set; }

        public string Response { get; private set; }
        
        /// <summary>
        /// The message includes at most the first 512 characters of the response, or "(null)" when
        /// there is none. A 2000-character body contributes 512 characters, while the Response
        /// property keeps all of it.
        /// </summary>
        public ApiException(string message, int statusCode, string response, Exception innerException)
            : base(message + "\n\nStatus: " + statusCode + "\nResponse: \n" + ((response == null) ? "(null)" : response.Substring(0, (response.Length >= 512 ? 512 : response.Length))), innerException)
        {
            StatusCode = statusCode;
            Response = response;
        }

        public override string ToString()
        {
            // The full, untruncated response is placed before the base text, which already
            // contains the truncated copy.
            return string.Format("HTTP Response: \n\n{0}\n\n{1}", Response, base.ToString());
        }
    }
    
    public class RabbitMqConnectionException : Exception
    {
        public RabbitMqConnectionException(string message) : base(message)
        {
        }
    }

    public class PingFailedException : Exception
    {
        public PingFailedException(string message) : base(message)
        {
        }
    }
    
    public class NotActualConfigurationException : Exception
    {
        public string SysAddr { get; private set; }
        
        public NotActualConfigurationException(string sysAddr) : base("Not found unit with sysAddr = " + sysAddr)
        {
            SysAddr = sysAddr;
        }
    }
}
