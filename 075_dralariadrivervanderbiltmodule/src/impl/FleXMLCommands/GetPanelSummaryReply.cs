/*
 * Parses the panel summary reply. It looks up the REPLY_GET_PANEL_SUMMARY element as a direct
 * child of the XML it is given and reads RESULT into the inherited _result field. It then reads
 * ENG_MODE from the PANEL_SUMMARY child. Any failure in that last step is rethrown as
 * InvalidReplyException, carrying the full XML and the original error.
 */
using System;
using System.Xml.Linq;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands;

public class GetPanelSummaryReply : BaseReply
{ 
    public GetPanelSummaryReply()
    {
    }

    protected override string startTag => "REPLY_GET_PANEL_SUMMARY";
    public int EngMode { get; private set; }

    protected override void fillInternal(XElement xml)
    {
        // <REPLY_GET_PANEL_SUMMARY RESULT="0"> <PANEL_SUMMARY ENG_MODE="0"/> </REPLY_GET_PANEL_SUMMARY>

        XElement x = xml.Element(startTag);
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
            // <PANEL_SUMMARY ENG_MODE="0"/>
            XElement panelSummary = x.Element("PANEL_SUMMARY")!;
            // Missing PANEL_SUMMARY or ENG_MODE, or text that is not an integer, ends up in the
            // catch below.
            EngMode = int.Parse(panelSummary.Attribute("ENG_MODE")!.Value);
        }
        catch (Exception e)
        {
            throw new InvalidReplyException(string.Empty, xml, e);
        }

    }
    
}
