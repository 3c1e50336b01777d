/*
 * Base for XML-backed objects: subclasses supply the element and id tag names, a type string,
 * parsing and output, and TryParse wraps the parse.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace dralaria.driver.salto.module.api.salto_models;

internal abstract class SaltoObject
{
    internal string SaltoId { get; set; }
    internal string SaltoName { get; set; }
    internal abstract string SaltoElementName { get; }
    internal abstract string SaltoIdParamName { get; }
    internal abstract string SaltoType { get; }

    protected abstract void ParseXml(XmlNode node);
    internal abstract IEnumerable<XElement> GetSaltoParameters();

    /// <summary>
    /// Returns false for a null node or for an XPathException raised while parsing; any other
    /// exception, such as FormatException, still propagates.
    /// </summary>
    internal bool TryParse(XmlNode node)
    {
        if (node == null)
        {
            return false;
        }

        try
        {
            ParseXml(node);
        }
        catch (System.Xml.XPath.XPathException)
        {
            return false;
        }

        return true;
    }
}
