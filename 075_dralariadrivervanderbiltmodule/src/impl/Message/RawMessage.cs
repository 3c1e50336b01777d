/*
 * Turns a received EncryptedMessage into readable header fields. TryParse first AES-decrypts the
 * encrypted part, then checks the embedded SHA-1 digest over the plain header plus the decrypted
 * bytes, and only then builds a RawMessage. Field offsets mirror the layout that
 * ToPanelMessage.ToByteArray writes, where decrypted byte 0 matches message byte 16. A failed
 * decryption or hash check is logged and reported by returning false.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Linq;
using System.Security.Cryptography;

namespace dralaria.driver.vanderbilt.module.impl.Message
{
    internal class RawMessage
    {
        private readonly ILogger _logger;

        /// <summary>
        /// Offsets are into the decrypted section. The sequence numbers are at 0 and 4, and the
        /// account code and identifier are at 8 and 12, masked to their low 27 bits. The message id
        /// is at 18, two 4-byte data words are at 20 and 24, and the variable payload runs from 48
        /// to the end. A decrypted section shorter than 48 bytes makes the DATA allocation throw.
        /// </summary>
        private RawMessage(byte[] nonencryptedHeader, byte[] decrypted, ILogger logger)
        {
            _logger = logger;
            NonencryptedHeader = nonencryptedHeader;
            Decrypted = decrypted;
            // The connection id is the only value read from the unencrypted header, at offset 4.
            ConnectionID = ByteUtils.ConvertArrayToUInt32(nonencryptedHeader, 4);
            SptSeqNo = ByteUtils.ConvertArrayToUInt32(decrypted, 0);
            RctSeqNo = ByteUtils.ConvertArrayToUInt32(decrypted, 4);
            SptAccountCode = ByteUtils.ConvertArrayToUInt32(decrypted, 8) & 0x07FFFFFF;
            RctIdentifier = ByteUtils.ConvertArrayToUInt32(decrypted, 12) & 0x07FFFFFF;

            MessageId = decrypted[18];
            Data1_4 = new byte[4];
            Array.Copy(decrypted, 20, Data1_4, 0, Data1_4.Length);
            Data5_8 = new byte[4];
            Array.Copy(decrypted, 24, Data5_8, 0, Data5_8.Length);
            DATA = new byte[decrypted.Length - 48];
            Array.Copy(decrypted, 48, DATA, 0, DATA.Length);
        }

        internal byte[] DATA { get; private set; }
        internal byte[] Decrypted { get; private set; }
        internal byte[] NonencryptedHeader { get; private set; }

        internal uint ConnectionID { get; private set; }
        internal uint SptSeqNo { get; private set; }
        internal uint RctSeqNo { get; private set; }
        internal uint SptAccountCode { get; private set; }
        internal uint RctIdentifier { get; private set; }

        internal byte MessageId { get; private set; }
        internal byte[] Data1_4 { get; private set; }
        internal byte[] Data5_8 { get; private set; }

        /// <summary>
        /// Order matters: the hash check runs on the decrypted bytes, so decryption must succeed
        /// first. result stays null whenever false is returned.
        /// </summary>
        internal static bool TryParse(ILogger logger, EncryptedMessage message, byte[] encKey, out RawMessage result)
        {
            result = null;
            if (!verifyEncryptedSection(logger, message.Encrypted, encKey, out var decrypted))
            {
                logger.LogInformation("Failed to varifyEncryptedSection");
                return false;
            }


            if (!verifySHA1Hash(message.NonencryptedHeader, decrypted))
            {
                logger.LogInformation("Failed to verifySHA1Hash");
                return false;
            }


            result = new RawMessage(message.NonencryptedHeader, decrypted, logger);
            return true;
        }

        /// <summary>
        /// A null encKey falls back to the default key, and the IV is always the default. The
        /// output buffer is sized to match the input. The call counts as a success only if it does
        /// not throw, returns a positive value and reports exactly that buffer length as decrypted.
        /// </summary>
        private static bool verifyEncryptedSection(ILogger logger, byte[] encrypted, byte[] encKey, out byte[] decrypted)
        {
            decrypted = new byte[encrypted.Length];
            int res, decLen;
            try
            {
                res = FlexcEncryptionDllWrapper.aes256_cbc_decrypt_message(encKey ?? FlexcEncryptionDllWrapper.DefaultEncKeyBin,
                    FlexcEncryptionDllWrapper.DefaultEncIV, encrypted, 0, encrypted.Length, decrypted, 0, out decLen);
            }
            catch (Exception ex)
            {
                logger.LogInformation("aes256_cbc_decrypt_message throws an exception. {0}", ex.ToString());
                return false;
            }

            if (res <= 0)
            {
                logger.LogInformation("aes256_cbc_decrypt_message returns: {0}", res);
                return false;
            }

            if (decLen != decrypted.Length)
            {
                logger.LogInformation("wrong length of decryptedHeaderSection. {0} != expected {1}", decLen, decrypted.Length);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rebuilds the whole message, saves the 20 digest bytes at offset 44, zeroes them, and
        /// then hashes. This matches the sender, which hashes while those bytes are still zero and
        /// writes the digest there afterwards.
        /// </summary>
        private static bool verifySHA1Hash(byte[] nonEncryptedHeaderSection, byte[] decrypted)
        {
            var wholeMessage = new byte[nonEncryptedHeaderSection.Length + decrypted.Length];
            Array.Copy(nonEncryptedHeaderSection, wholeMessage, nonEncryptedHeaderSection.Length);
            Array.Copy(decrypted, 0, wholeMessage, nonEncryptedHeaderSection.Length, decrypted.Length);
            var origSHA1 = new byte[20];
            byte[] digest;

            for (var i = 0; i < 20; i++)
            {
                origSHA1[i] = wholeMessage[i + 44];
                wholeMessage[i + 44] = 0;
            }

            using (var sha1 = new SHA1Managed())
            {
                digest = sha1.ComputeHash(wholeMessage);
            }

            return digest.SequenceEqual(origSHA1);
        }

        public override string ToString()
        {
            return $"RawMessage: MessageId: {MessageID.ToString(MessageId)} ConnID: {ConnectionID} SptSeq: {SptSeqNo} RctSeq: {RctSeqNo} SptAccountCode: {SptAccountCode} RctId: {RctIdentifier}";
        }
    }
}
