using Microsoft.Extensions.Logging;
using System.Text;
using System.Xml.Linq;

namespace dralaria.driver.vanderbilt.module.impl.Message
{
    /// <summary>
    /// A FleXML request in one DATA message, framed as the panel's replies are: an ASCII header
    /// element ended by a zero byte, then XML_LEN bytes of XML. Data1_4 holds the payload size and
    /// Data5_8[0] is 1, the first (and only) chunk.
    /// </summary>
    internal class FleXMLCommandMessage : ToPanelMessage
    {
        internal FleXMLCommandMessage(ILogger logger, XElement command, string username, string password,
            uint sessionId, uint sptSeq, uint rctSeq, uint sptAccountCode, uint rctId)
            : base(logger, MessageID.DATA, sessionId, sptSeq, rctSeq, sptAccountCode, rctId, null)
        {
            Xml = new XElement("FLEXML_REQUEST", command);
            var xml = Encoding.ASCII.GetBytes(Xml.ToString(SaveOptions.DisableFormatting));
            var header = Encoding.ASCII.GetBytes(new XElement("FLEXML_HEADER",
                new XAttribute("USERNAME", username),
                new XAttribute("PASSWORD", password),
                new XAttribute("XML_COMPRESS", 0),
                new XAttribute("XML_LEN", xml.Length)).ToString(SaveOptions.DisableFormatting));
            DATA = [.. header, 0, .. xml];
            Data = [.. ByteUtils.ConvertUInt32ToByteArray((uint)DATA.Length), 1, 0, 0, 0];
        }

        internal XElement Xml { get; }
    }
}
