/*
 * Queries the status of a zone and parses the answer. GetZoneStatus emits CMD_GET_ZONE_STATUS with
 * a ZONE_ID attribute. The reply requires a REPLY_GET_ZONE_STATUS child and a numeric RESULT,
 * which goes into the inherited _result. Each ZONE_STATUS child then becomes a ZoneStatus with
 * ids, names and two numeric state codes. Parse failures inside the loop are wrapped in
 * InvalidReplyException, which holds the whole XML.
 */
using System.Xml.Linq;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands;

internal class GetZoneStatus : BaseCommand
{
    internal GetZoneStatus(int zoneId)
    {
        ZoneId = zoneId;
    }

    protected override string CommandName => "CMD_GET_ZONE_STATUS";
    internal int ZoneId { get; private set; }

    internal override XElement ToXElement()
    {

        XElement x = new XElement(CommandName);

        // For example, zone 6 gives ZONE_ID="6".
        x.Add(new XAttribute("ZONE_ID", ZoneId));

        return x;
    }
}

public class GetZoneStatusReply : BaseReply
{ 
    public GetZoneStatusReply()
    {
    }
    
    public List<ZoneStatus> ZoneStatuses { get; private set; }

    protected override string startTag => "REPLY_GET_ZONE_STATUS";

    protected override void fillInternal(XElement xml)
    {
        // <REPLY_GET_ZONE_STATUS RESULT="0">
        //     <ZONE_STATUS ZONE_ID="1" ZONE_NAME="Door" AREA_ID="1" AREA_NAME="House" STATUS="0" PROC_STATE="0" MODIFIED="0"/> 
        // </REPLY_GET_ZONE_STATUS>
        
        XElement x = xml.Element(startTag);
        // A reply without the expected element fails at once, with the tag name as the message.
        if (x == null)
        {
            throw new InvalidReplyException(startTag, xml);
        }

        if (!int.TryParse(x.Attribute("RESULT")!.Value, out _result))
        {
            throw new InvalidReplyException("RESULT", xml);
        }

        try
        {
            ZoneStatuses = new List<ZoneStatus>();

            // Every ZONE_STATUS child adds one entry, so a reply may list several zones.
            foreach (XElement zs in x.Elements("ZONE_STATUS"))
            {
                ZoneStatus s = new ZoneStatus();

                s.ZoneId = int.Parse(zs.Attribute("ZONE_ID")!.Value);
                s.ZoneName = zs.Attribute("ZONE_NAME")!.Value;

                s.AreaId = int.Parse(zs.Attribute("AREA_ID")!.Value);
                s.AreaName = zs.Attribute("AREA_NAME")!.Value;
                
                // STATUS and PROC_STATE are kept as raw integers, and the MODIFIED attribute shown
                // in the sample is not read.
                s.Status = int.Parse(zs.Attribute("STATUS")!.Value);
                s.ProcState = int.Parse(zs.Attribute("PROC_STATE")!.Value);

                ZoneStatuses.Add(s);
            }
        }
        catch (Exception e)
        {
            throw new InvalidReplyException(string.Empty, xml, e);
        }
       
    }


    /// <summary>
    /// Values parsed from one ZONE_STATUS element.
    /// </summary>
    public class ZoneStatus
    {
        public int ZoneId { get; set; }
        public string ZoneName { get; set; }
        public int AreaId { get; set; }
        public string AreaName { get; set; }
        public int Status { get; set; }
        public int ProcState { get; set; }
    }
}
