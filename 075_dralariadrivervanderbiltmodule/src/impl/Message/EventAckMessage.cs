/*
 * Event acknowledgement message: the base acknowledgement with message ID EVENT_ACK, all other
 * values passed through unchanged.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.vanderbilt.module.impl.Message
{
    internal class EventAckMessage : BaseAckMessage
    {
        internal EventAckMessage(ILogger logger, uint sessionId, uint sptSeq, uint rctSeq, uint sptAccountCode, uint rctId, byte[] rndData)
            : base(logger, MessageID.EVENT_ACK, sessionId, sptSeq, rctSeq, sptAccountCode, rctId, rndData)
        {
        }
    }
}
