/*
 * A door variant written under the SaltoDBHotelSuite element; its parsing, id tag and type all
 * come from SaltoDoor.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace dralaria.driver.salto.module.api.salto_models;

internal class SaltoSuite : SaltoDoor
{
    public SaltoSuite() : base() { }

    internal override string SaltoElementName => "SaltoDBHotelSuite";

    internal override IEnumerable<XElement> GetSaltoParameters()
    {
        // The literal ExtDoorID equals the inherited SaltoIdParamName, so this output matches what
        // ParseXml reads.
        var retVal = new XElement(SaltoElementName,
            new XElement("ExtDoorID", SaltoId),
            new XElement("Name", SaltoName),
            new XElement("Description", _description),
            new XElement(TAG_OPEN_TIME, _openTime),
            new XElement(TAG_OPEN_TIME_ADA, _openTimeADA),
            new XElement(TAG_AUDIT, _writeLog)
            ).Elements();

        return retVal;
    }
}
