/*
 * Holds one door's online status read from an XML node: the door id as text plus five integer
 * codes for type, communication, door, battery and tamper state. The constructor passes the node
 * straight to Parse, which fills the private fields behind the read-only properties.
 */
using System;
using System.Xml;

namespace dralaria.driver.salto.module.api.salto_models;

internal class OnlineDoorStatus
{
    internal const string TAG_DOOR_ID = "DoorID";
    internal const string TAG_DOOR_TYPE = "DoorType";
    internal const string TAG_COMM_STATUS = "CommStatus";
    internal const string TAG_DOOR_STATUS = "DoorStatus";
    internal const string TAG_BATTERY_STATUS = "BatteryStatus";
    internal const string TAG_TAMPER_STATUS = "TamperStatus";

    private string _doorId;
    internal string DoorId => _doorId;

    private int _doorType;
    internal int DoorType => _doorType;

    private int _commStatus;
    internal int CommStatus => _commStatus;

    private int _doorStatus;
    internal int DoorStatus => _doorStatus;

    private int _batteryStatus;
    internal int BatteryStatus => _batteryStatus;

    private int _tamperStatus;
    internal int TamperStatus => _tamperStatus;

    internal OnlineDoorStatus(XmlNode node)
    {
        Parse(node);
    }

    /// <summary>
    /// Walks only the direct children and matches each one by exact, case-sensitive name. Unknown
    /// children are skipped, and a missing tag leaves its field at the prior value, which is 0 or
    /// null on a new object.
    /// </summary>
    internal void Parse(XmlNode node)
    {
        foreach (XmlNode definitionNode in node.ChildNodes)
        {
            switch (definitionNode.Name)
            {
                case TAG_DOOR_ID:
                    _doorId = definitionNode.InnerText;
                    break;
                case TAG_DOOR_TYPE:
                    // Int32.Parse throws FormatException on empty or non-numeric text, which stops
                    // the loop and leaves later tags unparsed.
                    _doorType = Int32.Parse(definitionNode.InnerText);
                    break;
                case TAG_COMM_STATUS:
                    _commStatus = Int32.Parse(definitionNode.InnerText);
                    break;
                case TAG_DOOR_STATUS:
                    _doorStatus = Int32.Parse(definitionNode.InnerText);
                    break;
                case TAG_BATTERY_STATUS:
                    _batteryStatus = Int32.Parse(definitionNode.InnerText);
                    break;
                case TAG_TAMPER_STATUS:
                    _tamperStatus = Int32.Parse(definitionNode.InnerText);
                    break;
            }
        }
    }
}
