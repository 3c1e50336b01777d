/*
 * Acknowledges a panel poll with the POLL_ACK message id.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.vanderbilt.module.impl.Message
{
    internal class PollAckMessage : BaseAckMessage
    {
        internal PollAckMessage(uint sessionId, uint sptSeq, uint rctSeq, uint sptAccountCode, uint rctId, byte[] rndData, ILogger logger)
            : base(logger, MessageID.POLL_ACK, sessionId, sptSeq, rctSeq, sptAccountCode, rctId, rndData)
        {
        }

        /// <summary>
        /// Copies the received poll's connection id, both sequence numbers, account code,
        /// identifier and first four data bytes, so the reply matches the poll it answers.
        /// </summary>
        internal PollAckMessage(RawMessage pollMessage, ILogger logger) : base(logger, MessageID.POLL_ACK, pollMessage.ConnectionID, pollMessage.SptSeqNo, pollMessage.RctSeqNo, pollMessage.SptAccountCode, pollMessage.RctIdentifier, pollMessage.Data1_4)
        {
        }
    }
}
