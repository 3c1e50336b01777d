/*
 * Builds a NACK to the panel. Its 8-byte Data holds four leading bytes, then the bytes at index 2
 * and 3 of the converted error code, then two zero bytes.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.vanderbilt.module.impl.Message
{
    internal class NackMessage : ToPanelMessage
    {
        internal NackMessage(uint connectionId, uint errorCode, ILogger logger)
            : base(logger, MessageID.NACK, connectionId, 0, 0, 0, 0, null)
        {
            var errBytes = ByteUtils.ConvertUInt32ToByteArray(errorCode);
            Data = [0, 0, 0, 0, errBytes[2], errBytes[3], 0, 0];
        }

        /// <summary>
        /// The first constructor leaves the sequence, account and identifier fields at 0 and zeroes
        /// the leading four bytes. This one instead echoes the first four bytes of rndData, which
        /// must hold at least four bytes.
        /// </summary>
        internal NackMessage(uint connectionId, uint sptSeq, uint rctSeq, uint sptAccountCode, uint rctId, byte[] rndData, uint errorCode, ILogger logger)
            : base(logger, MessageID.NACK, connectionId, sptSeq, rctSeq, sptAccountCode, rctId, null)
        {
            var errBytes = ByteUtils.ConvertUInt32ToByteArray(errorCode);
            Data = [rndData[0], rndData[1], rndData[2], rndData[3], errBytes[2], errBytes[3], 0, 0];
        }
    }
}
