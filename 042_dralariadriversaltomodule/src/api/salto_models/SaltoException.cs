/*
 * Carries an error code and message that are parsed from, or written as, an Exception XML element.
 * CodeDesc views the same integer as ExceptionDescriptor, and IsException tests whether a command
 * answer's parameter node has that element name.
 */
using System;
using System.Security;
using System.Xml;

namespace dralaria.driver.salto.module.api.salto_models;

public record SaltoException
{
    public const string NODE_NAME = "Exception";
    private const string TAG_CODE = "Code";
    private const string TAG_MSG = "Message";

    private int _code;
    private string _message;

    public int Code { get => _code; set => _code = value; }
    public ExceptionDescriptor CodeDesc { get => (ExceptionDescriptor)_code; set => _code = (int)value; }
    public string Message { get => _message; set => _message = value; }

    public SaltoException() { }

    public SaltoException(XmlNode node)
    {
        Parse(node);
    }
    public XmlNode GetXmlNode(XmlDocument xmlDoc)
    {
        XmlNode retVal = xmlDoc.CreateElement(NODE_NAME);
        // Only the message is escaped with SecurityElement.Escape; the code is an integer and
        // needs no escaping.
        retVal.InnerXml = string.Format("<{0}>{1}</{0}><{2}>{3}</{2}>",
            TAG_CODE, this.Code,
            TAG_MSG, SecurityElement.Escape(this.Message));

        return retVal;
    }
    public void Parse(XmlNode node)
    {
        foreach (XmlNode definitionNode in node.ChildNodes)
        {
            if (definitionNode.Name == TAG_CODE)
            {
                // On non-numeric text TryParse sets _code to 0 instead of throwing.
                Int32.TryParse(definitionNode.InnerText, out _code);
            }
            else if (definitionNode.Name == TAG_MSG)
            {
                _message = definitionNode.InnerText;
            }
        }
    }
    public static bool IsException(CommandArgs answer)
    {
        return answer.CmdParam.Name == SaltoException.NODE_NAME;
    }

    public override string ToString()
    {
        // An undefined code prints as its number in the Desc part.
        return string.Format("Code: {0} Desc: {1} Message:{2}", _code, this.CodeDesc.ToString(), _message);
    }

}
