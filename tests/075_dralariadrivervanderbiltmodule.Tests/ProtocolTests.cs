/*
 * Checks the panel protocol at three levels: framing and encryption of a FleXML command and its
 * parsing back, reply classes filled from XML, and the state rules of area and zone items. parse
 * reads a received buffer the way the driver does. The first 16 bytes are an unencrypted header
 * that must verify and must state a length equal to the buffer size minus 64. Only then does
 * RawMessage.TryParse decrypt and check the rest under the key.
 */
using System.Xml.Linq;
using dralaria.driver.vanderbilt.module.impl;
using dralaria.driver.vanderbilt.module.impl.FleXMLCommands;
using dralaria.driver.vanderbilt.module.impl.items;
using dralaria.driver.vanderbilt.module.impl.Message;
using dralaria.primitives.poco;
using Microsoft.Extensions.Logging.Abstractions;

namespace dralaria.driver.vanderbilt.module.tests;

public class ProtocolTests
{
    /// <summary>
    /// One 32-byte key, shared by ToByteArray and parse, so the round trip uses the same key.
    /// </summary>
    private static readonly byte[] Key = Enumerable.Range(1, 32).Select(i => (byte)i).ToArray();

    /// <summary>
    /// Returns false on any failed check instead of throwing, so the refusal cases can assert
    /// False.
    /// </summary>
    private static bool parse(byte[] bytes, byte[]? key, out RawMessage message)
    {
        message = null!;
        var header = bytes[..16];
        // && stops at the first failure: the length is compared only after the header verifies,
        // and the body is parsed only when both hold.
        return EncryptedMessage.VerifyNonEncryptedHeaderSection(NullLogger.Instance, header, out var length)
               && length == bytes.Length - 64
               && RawMessage.TryParse(NullLogger.Instance, new EncryptedMessage(header, bytes[16..], NullLogger.Instance), key!, out message);
    }

    [Fact]
    public void A_message_is_framed_hashed_and_encrypted_under_its_key()
    {
        // The five numeric fields must come back unchanged after parsing, including uint.MaxValue
        // in the third.
        var command = new FleXMLCommandMessage(NullLogger.Instance, new XElement("CMD_GET_PANEL_SUMMARY"), "admin", "secret",
            2000000001, 7, 4294967295, 1234, 1);
        var bytes = command.ToByteArray(Key);
        Assert.Equal([0x46, 0x01], bytes[..2]);
        // Beyond the 64 counted bytes, the rest is a whole number of 16-byte blocks.
        Assert.Equal(0, (bytes.Length - 64) % 16);

        Assert.True(parse(bytes, Key, out var message));
        Assert.Equal((2000000001u, 7u, 4294967295u, 1234u, 1u, MessageID.DATA), (message.ConnectionID, message.SptSeqNo, message.RctSeqNo,
            message.SptAccountCode, message.RctIdentifier, message.MessageId));
        // The payload: a header with the login and the XML's length, a zero byte, the XML.
        var size = (int)ByteUtils.ConvertArrayToUInt32(message.Data1_4, 0);
        Assert.Equal(1, message.Data5_8[0]);
        // The ASCII header ends at the first zero byte. Its XML_LEN equals the payload size minus
        // the header and that zero byte, so it is the length of the XML that follows.
        var zero = Array.IndexOf(message.DATA, (byte)0);
        var header = XElement.Parse(System.Text.Encoding.ASCII.GetString(message.DATA, 0, zero));
        Assert.Equal("secret", (string?)header.Attribute("PASSWORD"));
        Assert.Equal(size - zero - 1, (int)header.Attribute("XML_LEN")!);

        // Another key, a changed byte or another magic are refused.
        Assert.False(parse(bytes, null, out _));
        var changed = (byte[])bytes.Clone();
        // Flipping one bit at offset 9, inside the 16-byte header, makes the parse fail.
        changed[9] ^= 1;
        Assert.False(parse(changed, Key, out _));
        changed = (byte[])bytes.Clone();
        // A different first byte is rejected by the header check.
        changed[0] = 0x47;
        Assert.False(parse(changed, Key, out _));
    }

    [Fact]
    public void Replies_are_read_only_from_their_own_well_formed_element()
    {
        var zones = new GetZoneStatusReply();
        zones.Fill(XElement.Parse("""
            <FLEXML_REPLY><REPLY_GET_ZONE_STATUS RESULT="0">
              <ZONE_STATUS ZONE_ID="3" ZONE_NAME="Door" AREA_ID="2" AREA_NAME="Garage" STATUS="5" PROC_STATE="1" MODIFIED="0"/>
            </REPLY_GET_ZONE_STATUS></FLEXML_REPLY>
            """));
        // Every ZONE_STATUS attribute is read into its number; the third case below lacks
        // PROC_STATE and MODIFIED and therefore throws.
        Assert.Equal((3, 2, 5, 1), (zones.ZoneStatuses[0].ZoneId, zones.ZoneStatuses[0].AreaId, zones.ZoneStatuses[0].Status, zones.ZoneStatuses[0].ProcState));

        var areas = new GetAreaStatusReply();
        areas.Fill(XElement.Parse("""<FLEXML_REPLY><REPLY_GET_AREA_STATUS RESULT="2"><AREA_STATUS AREA_ID="1" AREA_NAME="House" MODE="0"/></REPLY_GET_AREA_STATUS></FLEXML_REPLY>"""));
        // A non-zero RESULT is stored on the reply, not thrown.
        Assert.Equal(2, areas.Result);
        // An attribute missing from AREA_STATUS leaves its value null instead of failing the fill.
        Assert.Null(areas.AreaStatuses[0].NotReadySet);

        Assert.Throws<InvalidReplyException>(() => new GetZoneStatusReply().Fill(XElement.Parse(
            """<FLEXML_REPLY><REPLY_GET_ZONE_STATUS RESULT="0"><ZONE_STATUS ZONE_ID="3" ZONE_NAME="Door" AREA_ID="2" AREA_NAME="Garage" STATUS="5"/></REPLY_GET_ZONE_STATUS></FLEXML_REPLY>""")));
        // The root element must be FLEXML_REPLY.
        Assert.Throws<InvalidReplyException>(() => new ClearAllAlertsReply().Fill(XElement.Parse("""<REPLY><REPLY_CLEAR_ALL_ALERTS RESULT="0"/></REPLY>""")));
        // The reply's child must be its own element; another reply's element throws.
        Assert.Throws<InvalidReplyException>(() => new ClearAllAlertsReply().Fill(XElement.Parse("""<FLEXML_REPLY><REPLY_SET_CLOCK RESULT="0"/></FLEXML_REPLY>""")));
    }

    [Fact]
    public void Zone_and_area_states_follow_mode_arming_and_readiness()
    {
        var area = new AreaItem("a", new IxrarenSettings<object>(new Dictionary<string, object> { ["_area_id"] = 1 }), "House");
        var zone = new ZoneItem("z", new IxrarenSettings<object>(new Dictionary<string, object> { ["_zone_id"] = 1 }), "Door");
        area.AddChild(zone);

        // UpdateState returns true only when the state changes, so the same values a second time
        // return false.
        Assert.True(zone.UpdateState(0, 1));
        Assert.Equal(["ACTUATED"], zone.GetActualStates());
        Assert.False(zone.UpdateState(0, 1));

        // Unset with an open zone is not ready; a full set arms the normal zones.
        area.UpdateState(0, 1);
        Assert.Equal(["NOT_READY_SET"], area.GetActualStates());
        Assert.True(zone.UpdateState(0, 0));
        // Changing the area's mode returns the zones whose state changed with it, here the zone
        // that is now armed.
        var (_, changed) = area.UpdateState(3, 0);
        Assert.Equal(["FULL_SET"], area.GetActualStates());
        Assert.Equal([zone], changed);
        Assert.Equal(["ARM"], zone.GetActualStates());

        // Alerts of the area's zones join its mode; a lost link clears both.
        Assert.True(area.UpdateChildState([5, 4]));
        Assert.Equal(["FULL_SET", "ZONE_ALARM", "ZONE_TAMPER"], area.GetActualStates());
        // Losing the link sets the area to UNKNOWN and each zone to LINK_LOST.
        area.UpdateLinkState(LinkState.LINK_LOST);
        Assert.Equal(["UNKNOWN"], area.GetActualStates());
        Assert.Equal(["LINK_LOST"], zone.GetActualStates());

        // A link restored and lost again clears the state set in between.
        area.UpdateLinkState(LinkState.LINK_SET);
        area.UpdateState(3, 0);
        area.UpdateLinkState(LinkState.LINK_LOST);
        Assert.Equal(["UNKNOWN"], area.GetActualStates());
    }
}
