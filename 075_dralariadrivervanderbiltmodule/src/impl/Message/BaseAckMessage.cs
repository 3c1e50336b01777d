using Microsoft.Extensions.Logging;

namespace dralaria.driver.vanderbilt.module.impl.Message
{
    /// <summary>
    /// An acknowledgement echoes the sequence numbers of the message it answers; its four data
    /// bytes (the request's random bytes, or a byte count) fill Data1_4 and Data5_8 stays zero.
    /// </summary>
    internal class BaseAckMessage : ToPanelMessage
    {
        internal BaseAckMessage(ILogger logger, byte messageId, uint sessionId, uint sptSeq, uint rctSeq, uint sptAccountCode, uint rctId, byte[] data)
            : base(logger, messageId, sessionId, sptSeq, rctSeq, sptAccountCode, rctId, new byte[8])
        {
            Array.Copy(data, Data, Math.Min(data.Length, 4));
        }
    }
}
