using Microsoft.Extensions.Logging;

namespace dralaria.driver.vanderbilt.module.impl.Message
{
    /// <summary>
    /// A message as read from the stream: the 16-byte plain header ('F', version 1, the count of
    /// 16-byte data blocks, the ConnectionID) and the encrypted rest, a 48-byte header and the data
    /// blocks.
    /// </summary>
    internal class EncryptedMessage
    {
        internal const int MAX_AES_BLOCKS = 640;

        internal EncryptedMessage(byte[] nonencryptedHeader, byte[] encrypted, ILogger logger)
        {
            NonencryptedHeader = nonencryptedHeader;
            Encrypted = encrypted;
            ConnectionID = ByteUtils.ConvertArrayToUInt32(nonencryptedHeader, 4);
        }

        internal byte[] NonencryptedHeader { get; }
        internal byte[] Encrypted { get; }
        internal uint ConnectionID { get; }

        internal static bool VerifyNonEncryptedHeaderSection(ILogger logger, byte[] header, out int dataSegmentLength)
        {
            dataSegmentLength = 0;
            if (header.Length != 16 || header[0] != 0x46 || header[1] != 0x01)
            {
                logger.LogInformation("Wrong message header: {0}", ByteUtils.ArrayToHexString(header));
                return false;
            }

            var blocks = (header[2] << 8) | header[3];
            if (blocks > MAX_AES_BLOCKS)
            {
                logger.LogInformation("DATA too big. AesBlockCount: {0}", blocks);
                return false;
            }

            dataSegmentLength = blocks * 16;
            return true;
        }

        public override string ToString()
        {
            return $"EncryptedMessage: ConnID: {ConnectionID} Length: {NonencryptedHeader.Length + Encrypted.Length}";
        }
    }
}
