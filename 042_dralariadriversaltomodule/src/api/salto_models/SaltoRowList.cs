/*
 * A list of rows that Parser fills from Row children and GetParams writes back inside a RowList
 * element.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace dralaria.driver.salto.module.api.salto_models;

public class SaltoRowList
{
    public const string TAG_ROW_LIST = "RowList";

    private List<SaltoRow> _rows = new List<SaltoRow>();
    public List<SaltoRow> Rows => _rows;

    /// <summary>
    /// An empty list still yields &lt;RowList&gt;&lt;/RowList&gt;, and each row's fields are
    /// wrapped in their own Row element.
    /// </summary>
    public string GetParams()
    {
        StringBuilder retVal = new StringBuilder();
        retVal.AppendFormat("<{0}>", TAG_ROW_LIST);

        foreach(SaltoRow row in _rows)
            retVal.AppendFormat("<{0}>{1}</{0}>", SaltoRow.TAG_ROW, row.GetParams());

        retVal.AppendFormat("</{0}>", TAG_ROW_LIST);
        return retVal.ToString();
    }

    public void Parser(XmlNode node)
    {
        // Replaces the existing rows; children with any other name are skipped.
        _rows.Clear();
        foreach (XmlNode childNode in node.ChildNodes)
        {
            if (childNode.Name == SaltoRow.TAG_ROW)
            {
                SaltoRow row = new SaltoRow();
                row.Parse(childNode);
                _rows.Add(row);
            }
        }
    }
}
