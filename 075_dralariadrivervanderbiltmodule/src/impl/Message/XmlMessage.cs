/*
 * Pairs a decrypted RawMessage with the XML document carried in its payload. TryParse extracts and
 * parses the XML, and ToString prints it.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Text;
using System.Xml.Linq;

namespace dralaria.driver.vanderbilt.module.impl.Message
{
    internal class XmlMessage
    {
        private readonly ILogger _logger;
        private XmlMessage(RawMessage rawMessage, XElement xml, ILogger logger)
        {
            BaseMessage = rawMessage;
            Xml = xml;
            _logger = logger;
        }

        internal RawMessage BaseMessage { get; private set; }
        internal XElement Xml { get; private set; }

        internal static bool TryParse(ILogger logger, RawMessage rawMessage, out XmlMessage result)
        {
            result = null;
            try
            {
                // The XML starts at decrypted offset 48 and ends at the first zero byte after it,
                // and is read as ASCII. If there is no zero byte, IndexOf returns -1, the length
                // goes negative and GetString throws. That case and any XML syntax error are
                // logged, and false is returned with result left null.
                var xmlSectionStartIdx = 48;
                var xmlSectionEndIdx = Array.IndexOf(rawMessage.Decrypted, (byte)0, xmlSectionStartIdx);
                var xmlElement = XElement.Parse(Encoding.ASCII.GetString(rawMessage.Decrypted, xmlSectionStartIdx, xmlSectionEndIdx - xmlSectionStartIdx));
                result = new XmlMessage(rawMessage, xmlElement, logger);
                return true;
            }
            catch (Exception ex)
            {
                logger.LogInformation("Failed to parse xmlmessage. Ex: {0}", ex.ToString());
                return false;
            }
        }

        public override string ToString()
        {
            return "XmlMessage: " + Xml.ToString();
        }
    }
}
