/*
 * Holds one row as a map from field name to text, read from a node's children and written back as
 * a flat XML fragment.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace dralaria.driver.salto.module.api.salto_models;

public class SaltoRow
{
    public const string TAG_ROW = "Row";

    private Dictionary<string, string> _dict = new Dictionary<string, string>();
    public Dictionary<string,string> Fields => _dict;
    public bool IsEmptry => _dict.Count == 0;

    public string GetParams()
    {
        StringBuilder retVal = new StringBuilder();
        foreach (KeyValuePair<string, string> field in _dict)
        {
            // Values are escaped, fields come out in dictionary enumeration order, and an empty
            // row gives an empty string.
            retVal.AppendFormat("<{0}>{1}</{0}>", field.Key, System.Security.SecurityElement.Escape(field.Value));
        }
        return retVal.ToString();
    }
    /// <summary>
    /// Clears old fields first; a repeated child name keeps the last value, so
    /// &lt;A&gt;1&lt;/A&gt;&lt;A&gt;2&lt;/A&gt; gives A = 2.
    /// </summary>
    public void Parse(XmlNode node)
    {
        _dict.Clear();
        foreach (XmlNode childNode in node)
        {
            if (_dict.ContainsKey(childNode.Name))
            {
                _dict[childNode.Name] = childNode.InnerText;
            }
            else
            {
                _dict.Add(childNode.Name, childNode.InnerText);
            }
        }
    }
}
