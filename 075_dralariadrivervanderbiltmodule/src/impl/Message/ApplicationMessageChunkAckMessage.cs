/*
 * Acknowledges an application data chunk by passing every header value and the data unchanged to
 * BaseAckMessage with the DATA_ACK message id.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.vanderbilt.module.impl.Message
{
    internal class ApplicationMessageChunkAckMessage : BaseAckMessage
    {
        internal ApplicationMessageChunkAckMessage(ILogger logger, uint sessionId, uint sptSeq, uint rctSeq, uint sptAccountCode, uint rctId, byte[] data)
            : base(logger, MessageID.DATA_ACK, sessionId, sptSeq, rctSeq, sptAccountCode, rctId, data)
        {
        }
    }
}
