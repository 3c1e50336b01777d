/*
 * Exception for replies that cannot be parsed. It keeps the XML element that was being read.
 */
using System.Xml.Linq;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands;

internal class InvalidReplyException : Exception
{
    internal InvalidReplyException(XElement xml) :
        base()
    {
        Xml = xml;
    }

    internal InvalidReplyException(string message, XElement xml) :
        base(message)
    {
        Xml = xml;
    }

    internal InvalidReplyException(string message, XElement xml, Exception inner) :
        base(message, inner)
    {
        Xml = xml;
    }

    internal XElement Xml { get; private set; }

    public override string ToString()
    {
        // Appends the stored XML on a new line after the usual exception text, which includes any
        // inner exception.
        return base.ToString() + Environment.NewLine + Xml.ToString();
    }
}
