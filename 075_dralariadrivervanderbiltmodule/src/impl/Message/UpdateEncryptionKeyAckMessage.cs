/*
 * Acknowledges an encryption key update with the UPDATE_ENC_KEY_ACK id, passing all header values
 * and rndData unchanged to BaseAckMessage.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.vanderbilt.module.impl.Message
{
    internal class UpdateEncryptionKeyAckMessage : BaseAckMessage
    {
        internal UpdateEncryptionKeyAckMessage(ILogger logger, uint sessionId, uint sptSeq, uint rctSeq, uint sptAccountCode, uint rctId, byte[] rndData)
            : base(logger, MessageID.UPDATE_ENC_KEY_ACK, sessionId, sptSeq, rctSeq, sptAccountCode, rctId, rndData)
        {
        }
    }
}
