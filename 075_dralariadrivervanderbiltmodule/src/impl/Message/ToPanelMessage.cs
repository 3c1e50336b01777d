/*
 * Holds the header values of an outgoing panel message and serializes them in ToByteArray. The
 * frame is 64 bytes plus the DATA payload rounded up to 16-byte blocks. A SHA-1 digest is written
 * into the frame, and everything after byte 16 is AES-encrypted. Subclasses set Data, the fixed
 * 8-byte field, and callers may set DATA before serializing.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Security.Cryptography;

namespace dralaria.driver.vanderbilt.module.impl.Message
{
    internal class ToPanelMessage : BaseMessage
    {
        protected readonly ILogger _logger;
        protected byte _messageId;
        protected uint _sessionId;
        protected uint _sptSeq;
        protected uint _rctSeq;
        protected uint _sptAccountCode;
        protected uint _rctId;

        internal ToPanelMessage(ILogger logger, byte messageId, uint sessionId, uint sptSeq, uint rctSeq,
            uint sptAccountCode, uint rctId, byte[] data)
        {
            _logger = logger;
            _messageId = messageId;
            _sessionId = sessionId;
            _sptSeq = sptSeq;
            _rctSeq = rctSeq;
            _sptAccountCode = sptAccountCode;
            _rctId = rctId;
            Data = data;
            DATA = null;
        }

        internal uint MessageId { get { return _messageId; } }
        protected byte[] Data { get; set; }
        internal uint RctSeqNo { get { return _rctSeq; } }
        internal uint SptSeqNo { get { return _sptSeq; } }
        internal uint SessionId { get { return _sessionId; } }
        internal uint SptAccountCode { get { return _sptAccountCode; } }
        internal uint RctIdentifier { get { return _rctId; } }
        internal byte[] DATA { get; set; }

        internal virtual byte[] ToByteArray(byte[] encKey)
        {
            var aesBlockCount = 0;
            if (DATA != null && DATA.Length > 0)
            {
                // Rounds up to whole 16-byte blocks: 16 bytes gives 1 block, 17 gives 2 and 33
                // gives 3. Null or empty DATA gives 0 blocks and a bare 64-byte frame.
                aesBlockCount = ((DATA.Length - 1) / 16) + 1;
            }

            // An oversized payload is logged, and null is returned instead of a frame.
            if (aesBlockCount > EncryptedMessage.MAX_AES_BLOCKS)
            {
                _logger.LogInformation("DATA too big. AesBlockCount: {0}", aesBlockCount);
                return null;
            }

            // Payload padding stays zero. For example, 33 bytes of DATA give a 112-byte frame
            // ending in 15 zero bytes.
            var res = new byte[64 + aesBlockCount * 16];

            // Two fixed leading bytes are followed by the block count in bytes 2 and 3. Bytes 8 to
            // 15 are never written and stay zero.
            res[0] = 0x46;
            res[1] = 0x01;
            var bytes = ByteUtils.GetHighLowBytes(aesBlockCount);
            res[2] = bytes[0];
            res[3] = bytes[1];
            Array.Copy(ByteUtils.ConvertUInt32ToByteArray(_sessionId), 0, res, 4, 4);
            Array.Copy(ByteUtils.ConvertUInt32ToByteArray(_sptSeq), 0, res, 16, 4);
            Array.Copy(ByteUtils.ConvertUInt32ToByteArray(_rctSeq), 0, res, 20, 4);
            Array.Copy(ByteUtils.ConvertUInt32ToByteArray(_sptAccountCode), 0, res, 24, 4);
            Array.Copy(ByteUtils.ConvertUInt32ToByteArray(_rctId), 0, res, 28, 4);
            res[34] = _messageId;
            if (Data != null)
            {
                // Exactly 8 bytes are copied, so a non-null Data shorter than 8 bytes makes
                // Array.Copy throw.
                Array.Copy(Data, 0, res, 36, 8);
            }

            if (DATA != null)
            {
                Array.Copy(DATA, 0, res, 64, DATA.Length);
            }

            // The digest is taken while bytes 44 to 63 are still zero and is then stored there,
            // which is the step RawMessage.verifySHA1Hash reproduces on receipt.
            byte[] sha1Hash;
            using (var sha1 = new SHA1Managed())
            {
                sha1Hash = sha1.ComputeHash(res);
            }

            Array.Copy(sha1Hash, 0, res, 44, 20);

            // Only bytes from 16 onward are encrypted. The first 16 stay readable, including the
            // session id at offset 4. An encryption failure returns null.
            if (!FlexcEncryptionDllWrapper.Encrypt(_logger, encKey, res, 16, res.Length - 16, out byte[] encSec))
            {
                return null;
            }

            Array.Copy(encSec, 0, res, 16, encSec.Length);

            return res;
        }
        public override string ToString()
        {
            return $"ToPanelMessage: MessageId: {MessageID.ToString(_messageId)} SessionId: {_sessionId} SptSeq: {_sptSeq} RctSeq: {_rctSeq} SptAccountCode: {_sptAccountCode} RctId: {_rctId}";
        }
    }
}
