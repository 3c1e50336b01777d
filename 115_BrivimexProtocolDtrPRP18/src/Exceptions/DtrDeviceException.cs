/*
 * Exception that carries the ResultType a device reported, both in Code and in the message text.
 */
namespace Brivimex.Protocol.Dtr.PRP18.Exceptions
{
    public class DtrDeviceException : DtrException
    {
        public DtrDeviceException(ResultType code)
            : base(string.Format("device exception {0}", code))
        {
            this.Code = code;
        }

        public ResultType Code { get; }
    }
}
