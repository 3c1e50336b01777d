using Microsoft.Extensions.Logging;

namespace dralaria.driver.vanderbilt.module.impl.Message
{
    internal class UpdateEncryptionKeyAckMessage : BaseAckMessage
    {
        internal UpdateEncryptionKeyAckMessage(ILogger logger, uint sessionId, uint sptSeq, uint rctSeq, uint sptAccountCode, uint rctId, byte[] rndData)
            : base(logger, 65, sessionId, sptSeq, rctSeq, sptAccountCode, rctId, rndData)
        {
        }
    }
}
