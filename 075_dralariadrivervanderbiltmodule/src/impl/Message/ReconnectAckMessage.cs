/*
 * Acknowledges a reconnect with the CONNECTION_RECONNECT_ACK id, passing all header values and
 * rndData unchanged to BaseAckMessage.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.vanderbilt.module.impl.Message
{
    internal class ReconnectAckMessage : BaseAckMessage
    {
        internal ReconnectAckMessage(ILogger logger, uint sessionId, uint sptSeq, uint rctSeq, uint sptAccountCode, uint rctId, byte[] rndData)
            : base(logger, MessageID.CONNECTION_RECONNECT_ACK, sessionId, sptSeq, rctSeq, sptAccountCode, rctId, rndData)
        {
        }
    }
}
