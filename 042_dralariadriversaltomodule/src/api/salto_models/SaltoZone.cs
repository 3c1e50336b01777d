/*
 * Models a zone with an id, name, description and the ids of its member doors. ParseXml reads
 * these from child elements and from the door membership list. GetSaltoParameters writes them
 * back, with one nested membership element per door id. GetParameters gives a key/value view
 * without the doors.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace dralaria.driver.salto.module.api.salto_models;

internal class SaltoZone : SaltoObject
{
    internal string SaltoDescription { get; set; }
    internal override string SaltoElementName => "SaltoDBZone";
    internal override string SaltoIdParamName => "ExtZoneID";
    internal override string SaltoType => "AX_SALTO_ZONE";

    private List<string> doorSaltoIds;

    public SaltoZone()
    {
        this.doorSaltoIds = new List<string>();
    }

    protected override void ParseXml(XmlNode node)
    {
        SaltoId = node.SelectSingleNode(SaltoIdParamName)?.InnerText;
        SaltoName = node.SelectSingleNode("Name")?.InnerText;
        SaltoDescription = node.SelectSingleNode("Description")?.InnerText;
        // The XPath comes from Utils.GetInnerNodeName, built from the same list and member element
        // names that getDoorsElement writes.
        var doorList = node.SelectNodes(Utils.GetInnerNodeName("SaltoDB.MembershipList.Door_Zone", "SaltoDB.Membership.Door_Zone"));
        // When doorList is null, the comparison with doorList?.Count is false and the loop ends.
        // Ids are appended without clearing, so a second parse adds to the earlier ones, and a
        // member without ExtDoorID adds null.
        for (int i = 0; i < doorList?.Count; i++)
        {
            doorSaltoIds.Add(doorList[i]?.SelectSingleNode("ExtDoorID")?.InnerText);
        }
    }

    internal override IEnumerable<XElement> GetSaltoParameters()
    {
        var retVal = new XElement(SaltoElementName,
            new XElement("ExtZoneID", SaltoId),
            new XElement("Name", SaltoName),
            new XElement("Description", SaltoDescription),
            getDoorsElement()
            ).Elements();

        return retVal;
    }

    private XElement getDoorsElement()
    {
        var retVal = new XElement("SaltoDB.MembershipList.Door_Zone");
        foreach (var saltoId in doorSaltoIds)
        {
            retVal.Add(new XElement("SaltoDB.Membership.Door_Zone",
                new XElement("ExtDoorID", saltoId)));
        }

        return retVal;
    }

    internal Dictionary<string, object> GetParameters()
    {
        return new Dictionary<string, object>()
        {
            {"zone_id", SaltoId },
            {"zone_name", SaltoName },
            {"zone_description", SaltoDescription },
        };
    }
}
