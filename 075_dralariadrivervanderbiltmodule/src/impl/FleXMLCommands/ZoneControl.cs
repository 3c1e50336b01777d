/*
 * Sends a control action to one zone and parses the per-zone outcomes. The command writes ZONE_ID
 * and ACTION on CMD_ZONE_CONTROL. The reply first runs the base fill, then reads each ZONE_CONTROL
 * child under REPLY_ZONE_CONTROL into its nested ZoneControl, each with its own RESULT. Errors in
 * that loop become InvalidReplyException, carrying the XML.
 */
using System.Xml.Linq;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands;

// <CMD_ZONE_CONTROL ACTION="1" ZONE_ID="6"/>

internal class ZoneControl : BaseCommand
{
    internal ZoneControl(int zoneId, int action)
    {
        ZoneId = zoneId;
        Action = action;
    }

    protected override string CommandName => "CMD_ZONE_CONTROL";
    
    internal int ZoneId { get; private set; }
    
    internal int Action { get; private set; }

    internal override XElement ToXElement()
    {
        XElement x = new XElement(CommandName);

        x.Add(new XAttribute("ZONE_ID", ZoneId));
        // ZONE_ID is added before ACTION, so it comes first in the emitted element.
        x.Add(new XAttribute("ACTION", Action));

        return x;
    }
}

public class ZoneControlReply : BaseReply
{
    // <REPLY_ZONE_CONTROL RESULT="0">
    //   <ZONE_CONTROL RESULT="0" ZONE_ID="2"/>
    // </REPLY_ZONE_CONTROL>
 
    public ZoneControlReply()
    {
    }

    /// <summary>
    /// Rebuilt on each fill. A reply with no ZONE_CONTROL children yields an empty list.
    /// </summary>
    public List<ZoneControl> Results;

    protected override string startTag => "REPLY_ZONE_CONTROL";

    protected override void fillInternal(XElement xml)
    {
        // Base parsing runs before the per-zone children are read.
        base.fillInternal(xml);
        
        XElement x = xml.Element(startTag);
        
        // try fill results
        try
        {
            Results = new List<ZoneControl>();

            // Each child carries its own RESULT, separate from the RESULT on the enclosing
            // element.
            foreach (XElement zs in x.Elements("ZONE_CONTROL"))
            {
                ZoneControl s = new ZoneControl();

                s.ZoneId = int.Parse(zs.Attribute("ZONE_ID")!.Value);
                s.Result = int.Parse(zs.Attribute("RESULT")!.Value);

                Results.Add(s);
            }
        }
        catch (Exception e)
        {
            throw new InvalidReplyException(string.Empty, xml, e);
        }
    }
    
    /// <summary>
    /// Inside this reply the nested name hides the outer ZoneControl command class, so Results
    /// holds these entries.
    /// </summary>
    public class ZoneControl
    {
        public int ZoneId;
        public int Result;
        
        public ZoneControl() { }
    }
}
