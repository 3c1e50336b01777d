/*
 * Response body that can carry any of the API's reply sections: device info and states, connection
 * changes, date and time, system configuration, replies to changes and control commands, events
 * and hardware parameters.
 */
using System.Xml.Serialization;

namespace dralaria.driver.elsys.module.api.models;

public class CommonResponseBody : ResponseBody
{
    [XmlArrayItem("DevItem")]
    public List<InfoDevItem> DevicesInfo = [];
    [XmlArrayItem("ID")]
    public List<int> ConnectedDevices = [];
    [XmlArrayItem("ID")]
    public List<int> DisconnectedDevices = [];
    [XmlArrayItem("ID")]
    public List<int> ConnectedMBNets = [];
    [XmlArrayItem("ID")]
    public List<int> DisconnectedMBNets = [];
    /// <summary>
    /// Each section is preallocated, so a reply that lacks it deserializes to default values, such
    /// as Result false, rather than null.
    /// </summary>
    [XmlElement]
    public DateTimeResponse SetDateTimeResponse = new();
    [XmlElement]
    public DateTimeResponse GetDateTimeResponse = new();
    [XmlElement("GetSysConfigResponse")]
    public SysConfigResponse GetSysConfig = new();
    [XmlElement]
    public ChangeResponse ChangesResponse = new();
    [XmlElement]
    public ChangeResults ChangesResults = new();
    [XmlElement]
    public ControlCmdsResp ControlCmdsResponse = new();
    [XmlElement]
    public ControlCmdsResult ControlCmdsResults = new();
    [XmlElement]
    public GetAPBGUIDResp GetAPBGUIDResponse = new();
    [XmlArrayItem("Event")]
    public List<Event> Events = [];
    [XmlArrayItem("DevItem")]
    public List<DevItem> DevStates = [];
    [XmlArrayItem("DevItem")]
    public List<HWDevItem> NumericalHWParams = [];
}
