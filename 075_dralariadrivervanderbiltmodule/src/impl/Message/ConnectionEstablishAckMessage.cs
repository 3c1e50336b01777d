using Microsoft.Extensions.Logging;

namespace dralaria.driver.vanderbilt.module.impl.Message
{
    /// <summary>
    /// Accepts a new session: sessionId is the ConnectionID the panel uses from now on and rctSeq
    /// the driver's first sequence number.
    /// </summary>
    internal class ConnectionEstablishAckMessage : BaseAckMessage
    {
        internal ConnectionEstablishAckMessage(ILogger logger, uint sessionId, uint sptSeq, uint rctSeq, uint sptAccountCode, uint rctId, byte[] rndData)
            : base(logger, MessageID.CONNECTION_ESTABLISH_ACK, sessionId, sptSeq, rctSeq, sptAccountCode, rctId, rndData)
        {
        }
    }
}
