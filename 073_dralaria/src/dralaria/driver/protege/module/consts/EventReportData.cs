/*
 * Defines the XML shape of panel event reports for XmlSerializer: a single EventReportData element
 * of flat fields, and an ArrayOfEventReportData root that holds any number of them. Deserializing
 * fills each property from the element of the name given in its attribute. An absent element
 * leaves the property at its default, so 0, false, null or DateTime.MinValue can mean either a
 * real value or a missing element. Elements the contract does not name are skipped rather than
 * rejected. Neither class declares a constructor, so the implicit parameterless one that
 * XmlSerializer needs is always there.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace dralaria.driver.protege.module.consts
{
    /// <summary>
    /// XmlSerializer contract for one panel event report. The element names are given explicitly,
    /// so renaming a property does not change the XML it maps to.
    /// </summary>
    [System.Xml.Serialization.XmlRoot("EventReportData")]
    public class EventReportData
    {

        /// <summary>
        /// Boolean elements are read as xsd:boolean, so "true", "false", "1" and "0" are accepted
        /// and any other text makes the whole report fail to deserialize.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Archived")]
        public bool Archived { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("WorkStationForwarding")]
        public bool WorkStationForwarding { get; set; }

        /// <summary>
        /// Integer elements are 32-bit: a value such as 3000000000 is outside the range of int and
        /// fails the whole document, not just this field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FloorPlan1")]
        public int FloorPlan1 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("AckFloorPlan")]
        public int AckFloorPlan { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Camera1")]
        public int Camera1 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Camera2")]
        public int Camera2 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("EventID")]
        public int EventID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ControllerID")]
        public int ControllerID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("SiteID")]
        public int SiteID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("EventTypeID")]
        public int EventTypeID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("AckEventTypeID")]
        public int AckEventTypeID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("AckEventID")]
        public int AckEventID { get; set; }

        /// <summary>
        /// Record1 to Record6 come with matching RecordName1 to RecordName6, but only RecordIndex1
        /// to RecordIndex5 and RecordType1 to RecordType3 exist, so a sixth index or a fourth type
        /// in the XML is skipped.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Record1")]
        public int Record1 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Record2")]
        public int Record2 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Record3")]
        public int Record3 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Record4")]
        public int Record4 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Record5")]
        public int Record5 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Record6")]
        public int Record6 { get; set; }

        /// <summary>
        /// Typed as object because these elements carry no fixed type in this contract;
        /// XmlSerializer then keeps whatever content arrives without converting it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RecordName1")]
        public object RecordName1 { get; set; }

        /// <summary>
        /// As with RecordName1, readers get the raw content: with no xsi:type attribute
        /// XmlSerializer hands back an array of XML nodes, not a string.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RecordName2")]
        public object RecordName2 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("RecordName3")]
        public object RecordName3 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("RecordName4")]
        public object RecordName4 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("RecordName5")]
        public object RecordName5 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("RecordName6")]
        public object RecordName6 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("RecordIndex1")]
        public int RecordIndex1 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("RecordIndex2")]
        public int RecordIndex2 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("RecordIndex3")]
        public int RecordIndex3 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("RecordIndex4")]
        public int RecordIndex4 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("RecordIndex5")]
        public int RecordIndex5 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("InstructionsID")]
        public int InstructionsID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("AlarmPriority")]
        public int AlarmPriority { get; set; }

        /// <summary>
        /// AlarmPriority and AlarmActualPriority are separate elements read independently; nothing
        /// here derives one from the other.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("AlarmActualPriority")]
        public int AlarmActualPriority { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("AlarmDef")]
        public int AlarmDef { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("UserID")]
        public int UserID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("DoorID")]
        public int DoorID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("OperatorID")]
        public int OperatorID { get; set; }

        /// <summary>
        /// The ID fields are numeric references only; the matching names arrive in separate
        /// elements such as Operator, Comments and Instructions, with no link enforced between
        /// them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CommentsID")]
        public int CommentsID { get; set; }

        /// <summary>
        /// Field, Logged and AcknowledgedTime are required DateTime values, so an element that is
        /// present but empty fails to deserialize.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Field")]
        public DateTime Field { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Logged")]
        public DateTime Logged { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("AcknowledgedTime")]
        public DateTime AcknowledgedTime { get; set; }

        /// <summary>
        /// Desc is the only field the driver turns into event text.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Desc")]
        public string Desc { get; set; }

        /// <summary>
        /// String elements become null when missing and an empty string when present but empty, so
        /// &lt;Desc2/&gt; and a missing Desc2 read differently.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Desc2")]
        public string Desc2 { get; set; }

        /// <summary>
        /// Names typed as object, unlike DoorName and DoorName2, must be cast or inspected before
        /// use as text.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("UserName")]
        public object UserName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ControllerName")]
        public object ControllerName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ControllerName2")]
        public object ControllerName2 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("DoorName")]
        public string DoorName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("DoorName2")]
        public string DoorName2 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Alarm")]
        public bool Alarm { get; set; }

        /// <summary>
        /// Acknowledged and AcknowledgedTime are also independent: a report can say true with
        /// AcknowledgedTime missing, which then reads as DateTime.MinValue.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Acknowledged")]
        public bool Acknowledged { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Comments")]
        public object Comments { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Operator")]
        public object Operator { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Instructions")]
        public object Instructions { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Instructions2")]
        public object Instructions2 { get; set; }

        /// <summary>
        /// Colours are plain integers here; no conversion to a colour type happens during
        /// deserialization.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("TextColour")]
        public int TextColour { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("BackColour")]
        public int BackColour { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Offline")]
        public bool Offline { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ControllerEventTypeID")]
        public int ControllerEventTypeID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("RecordType1")]
        public int RecordType1 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("RecordType2")]
        public int RecordType2 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("RecordType3")]
        public int RecordType3 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("FamilyNumber")]
        public int FamilyNumber { get; set; }

        /// <summary>
        /// CardNumber is an int, so a card number above 2147483647 cannot be represented and fails
        /// the read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CardNumber")]
        public int CardNumber { get; set; }

        /// <summary>
        /// EventDeleted is only a flag in the data; a report marked deleted still deserializes into
        /// the list like any other.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("EventDeleted")]
        public bool EventDeleted { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("CredentialTypeID")]
        public int CredentialTypeID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("CredentialString")]
        public object CredentialString { get; set; }

        /// <summary>
        /// LoggedTimeUtcOffset is kept as untyped content, so Logged itself carries no offset from
        /// this element; combining the two is left to the reader.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("LoggedTimeUtcOffset")]
        public object LoggedTimeUtcOffset { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("AlarmSound")]
        public int AlarmSound { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("AutoCameraPopup")]
        public bool AutoCameraPopup { get; set; }
    }

    /// <summary>
    /// Matches the root name XmlSerializer gives a bare list of EventReportData, so a document
    /// written for that list reads into this class too.
    /// </summary>
    [System.Xml.Serialization.XmlRoot("ArrayOfEventReportData")]
    public class ArrayOfEventReportData
    {

        /// <summary>
        /// The entries sit directly under the root with no wrapper element; with no entries the list
        /// stays empty.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("EventReportData")]
        public List<EventReportData> EventReportData { get; set; } = new();
    }

}
