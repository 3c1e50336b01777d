/*
 * Describes the device configuration document as XML-serializable classes. Config is the root, and
 * each nested element maps to a property whose attribute sets its XML element or attribute name.
 * The same objects also go through System.Text.Json, which drops every member marked JsonIgnore,
 * so JSON output carries only part of what the XML holds. Every reference and list property starts
 * non-null, so a document that omits an element still yields empty objects rather than nulls.
 * Repeated children sit directly under their parent, and each wrapper keeps a separate length
 * attribute.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.peridect_plus.module.api.models;


/// <summary>
/// XmlRoot names the element only when Config is serialized as the document root; inside Configs
/// the XmlElement on that list sets the name instead.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute(ElementName="config")]
public class Config {
    /// <summary>
    /// JSON leaves this out, along with logicals, cameras, interfaces, LmConfig, Status,
    /// LmDsConfig, textOutput and both logicals2 blocks. XmlSerializer ignores JsonIgnore, so these
    /// still round-trip through XML.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName="devices")]
    [JsonIgnore]
    public Devices Devices {get;set;} = new();

    [System.Xml.Serialization.XmlElementAttribute(ElementName="sensors")]
    public Sensors Sensors {get;set;} = new();

    [System.Xml.Serialization.XmlElementAttribute(ElementName="logicals")]
    [JsonIgnore]
    public Logicals Logicals {get;set;} = new();

    [System.Xml.Serialization.XmlElementAttribute(ElementName="inputs")]
    public Inputs Inputs {get;set;} = new();

    [System.Xml.Serialization.XmlElementAttribute(ElementName="outputs")]
    public Outputs Outputs {get;set;} = new();

    [System.Xml.Serialization.XmlElementAttribute(ElementName="cameras")]
    [JsonIgnore]
    public Cameras Cameras {get;set;} = new();

    [System.Xml.Serialization.XmlElementAttribute(ElementName="interfaces")]
    [JsonIgnore]
    public Interfaces Interfaces {get;set;} = new();

    /// <summary>
    /// Mode is plain text that is not checked against any set of names, and a missing element
    /// leaves it empty.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName="mode")]
    public string Mode {get;set;} = string.Empty;

    [System.Xml.Serialization.XmlElementAttribute(ElementName="lmConfig")]
    [JsonIgnore]
    public LmConfig LmConfig {get;set;} = new();

    [System.Xml.Serialization.XmlElementAttribute(ElementName="status")]
    [JsonIgnore]
    public Status Status {get;set;} = new();

    [System.Xml.Serialization.XmlElementAttribute(ElementName="lmDsConfig")]
    [JsonIgnore]
    public LmDsConfig LmDsConfig {get;set;} = new();

    /// <summary>
    /// Version, addr1, addr2, tw_prealarm, pre_act, tw_alarm and timestamp are attributes of the
    /// config element, while mode, logChanges and forceRefreshOutputs are child elements.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="version")]
    public string Version {get;set;} = string.Empty;

    [System.Xml.Serialization.XmlElementAttribute(ElementName="textOutput")]
    [JsonIgnore]
    public TextOutput TextOutput {get;set;} = new();

    [System.Xml.Serialization.XmlElementAttribute(ElementName="lmInputs")]
    public LmInputs LmInputs {get;set;} = new();

    [System.Xml.Serialization.XmlElementAttribute(ElementName="logicals2")]
    [JsonIgnore]
    public Logicals2 Logicals2 {get;set;} = new();

    [System.Xml.Serialization.XmlElementAttribute(ElementName="outputLogicals2")]
    [JsonIgnore]
    public OutputLogicals2 OutputLogicals2 {get;set;} = new();

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="addr1")]
    public int Addr1 {get;set;}

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="addr2")]
    public int Addr2 {get;set;}

    /// <summary>
    /// XmlSerializer reads doubles in invariant form, so a value such as 2.5 must use a dot, and
    /// 2,5 fails deserialization.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="tw_prealarm")]
    public double TwPrealarm {get;set;}

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="pre_act")]
    public int PreAct {get;set;}

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="tw_alarm")]
    public double TwAlarm {get;set;}

    /// <summary>
    /// An absent logChanges element leaves 0, and an absent forceRefreshOutputs element leaves
    /// false.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName="logChanges")]
    public int LogChanges {get;set;}

    [System.Xml.Serialization.XmlElementAttribute(ElementName="forceRefreshOutputs")]
    public bool ForceRefreshOutputs {get;set;}

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="timestamp")]
    public int Timestamp {get;set;}
}


/// <summary>
/// Configs holds nested Config objects, so the model recurses through Sensors.Configs. Default
/// construction still ends because this list starts empty.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute(ElementName="configs")]
public class Configs {
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="length")]
    public int Length {get;set;}

    /// <summary>
    /// There is no wrapper element, so each config child of configs becomes one list entry. The
    /// length attribute is read on its own and is not checked against Count.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("config")]
    public List<Config> Config { get; set; } = [];
}


[System.Xml.Serialization.XmlRootAttribute(ElementName="device")]
public class Device {
    [System.Xml.Serialization.XmlElementAttribute(ElementName="homePinData")]
    public HomePinData HomePinData {get;set;} = new();

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="description")]
    public string Description {get;set;} = string.Empty;

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="protocol")]
    public string Protocol {get;set;} = string.Empty;

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="address")]
    public string Address {get;set;} = string.Empty;

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="username")]
    public string Username {get;set;} = string.Empty;

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="password")]
    public string Password {get;set;} = string.Empty;

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="profile")]
    public string Profile {get;set;} = string.Empty;

    /// <summary>
    /// A missing homeTimeout leaves 0, and this model does not fix its unit.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="homeTimeout")]
    public int HomeTimeout {get;set;}
}


[System.Xml.Serialization.XmlRootAttribute(ElementName="devices")]
public class Devices {
    [System.Xml.Serialization.XmlElementAttribute(ElementName="device")]
    public List<Device> Device {get;set;} = [];

    /// <summary>
    /// Length is stored exactly as read, and nothing here keeps it equal to Device.Count. Code that
    /// adds or removes devices must set it itself before writing XML.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="length")]
    public int Length {get;set;}
}


[System.Xml.Serialization.XmlRootAttribute(ElementName="circuit")]
public class Circuit {
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="description")]
    public string Description { get; set; } = string.Empty;

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="addr1")]
    public int Addr1 { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="addr2")]
    public int Addr2 { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ref_circuit")]
    public int RefCircuit { get; set; }

    /// <summary>
    /// Boolean attributes follow xs:boolean, so true, false, 1 and 0 are accepted, and any other
    /// text fails deserialization.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="flag_cyclic")]
    public bool FlagCyclic { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="flag_master")]
    public bool FlagMaster { get; set; }
}


[System.Xml.Serialization.XmlRootAttribute(ElementName="circuits")]
public class Circuits {
    [System.Xml.Serialization.XmlElementAttribute(ElementName="circuit")]
    public List<Circuit> Circuit {get;set;} = [];

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="length")]
    public int Length {get;set;}
}


[System.Xml.Serialization.XmlRootAttribute(ElementName="agregate")]
public class Agregate {
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="first")]
    public int First { get; set; }

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="last")]
    public int Last { get; set; }
}


/// <summary>
/// The three agregate wrappers share one shape and differ only in element name. Each list entry is
/// an agregate element with first and last integer attributes.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute(ElementName="agregatePrealarm")]
public class AgregatePrealarm {
    [System.Xml.Serialization.XmlElementAttribute(ElementName="agregate")]
    public List<Agregate> Agregate {get;set;} = [];

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="length")]
    public int Length {get;set;}
}


[System.Xml.Serialization.XmlRootAttribute(ElementName="agregateAlarm1")]
public class AgregateAlarm1 {
    [System.Xml.Serialization.XmlElementAttribute(ElementName="agregate")]
    public List<Agregate> Agregate {get;set;} = [];

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="length")]
    public int Length {get;set;}
}


[System.Xml.Serialization.XmlRootAttribute(ElementName="agregateAlarm2")]
public class AgregateAlarm2 {
    [System.Xml.Serialization.XmlElementAttribute(ElementName="agregate")]
    public List<Agregate> Agregate {get;set;} = [];

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="length")]
    public int Length {get;set;}
}


[System.Xml.Serialization.XmlRootAttribute(ElementName="readdressing")]
public class Readdressing {
    /// <summary>
    /// Each short element holds one integer as text. The values are int despite the element name,
    /// so 70000 still loads, while text that is not an integer fails.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(ElementName="short")]
    public List<int> Short {get;set;} = [];

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="length")]
    public int Length {get;set;}
}


/// <summary>
/// Flags is a whole integer element with no bits decoded here. Circuits and the three agregate
/// lists go to JSON, while configs and readdressing are dropped.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute(ElementName="sensors")]
public class Sensors {
    [System.Xml.Serialization.XmlElementAttribute(ElementName="circuits")]
    public Circuits Circuits {get;set;} = new();

    [System.Xml.Serialization.XmlElementAttribute(ElementName="flags")]
    public int Flags {get;set;}

    [System.Xml.Serialization.XmlElementAttribute(ElementName="configs")]
    [JsonIgnore]
    public Configs Configs {get;set;} = new();

    [System.Xml.Serialization.XmlElementAttribute(ElementName="agregatePrealarm")]
    public AgregatePrealarm AgregatePrealarm {get;set;} = new();

    [System.Xml.Serialization.XmlElementAttribute(ElementName="agregateAlarm1")]
    public AgregateAlarm1 AgregateAlarm1 {get;set;} = new();

    [System.Xml.Serialization.XmlElementAttribute(ElementName="agregateAlarm2")]
    public AgregateAlarm2 AgregateAlarm2 {get;set;} = new();

    [System.Xml.Serialization.XmlElementAttribute(ElementName="readdressing")]
    [JsonIgnore]
    public Readdressing Readdressing {get;set;} = new();
}


/// <summary>
/// Each logical is a flat element with three string attributes and no children.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute(ElementName="logical")]
public class Logical {
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="description")]
    public string Description {get;set;} = string.Empty;

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="operation")]
    public string Operation {get;set;} = string.Empty;

    /// <summary>
    /// Operation and mask stay as raw strings, and no parsing or validation happens in this model.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="mask")]
    public string Mask {get;set;} = string.Empty;
}


[System.Xml.Serialization.XmlRootAttribute(ElementName="logicals")]
public class Logicals {
    [System.Xml.Serialization.XmlElementAttribute(ElementName="logical")]
    public List<Logical> Logical {get;set;} = [];

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="length")]
    public int Length {get;set;}
}


/// <summary>
/// Data is kept as text whatever HexMode holds, and this class does no conversion between forms.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute(ElementName="pinData")]
public class PinData {
    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="data")]
    public string Data {get;set;} = string.Empty;

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="hexMode")]
    public bool HexMode {get;set;}

    [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="description")]
    public string Description {get;set;} = string.Empty;
}
