/*
 * Describes the XML layout of a device configuration document for XmlSerializer. A property marked
 * XmlAttribute maps to an attribute, and one marked XmlElement maps to a child element. An
 * XmlElement list becomes repeated sibling elements with no wrapper, so counts travel separately
 * in "length" attributes. Inputs, Outputs, Cameras and Interfaces group these parts. Every child
 * object and list is created up front, so an element absent from the input leaves an empty default
 * rather than null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace dralaria.driver.peridect_plus.module.api.models;

/// <summary>
/// A single pin entry, reused by Pins and by all three preposition lists, so any change here
/// reaches each of them.
/// </summary>
[XmlRoot("pin")]
public class Pin {
  [XmlAttribute("dev")]
  public int Dev { get; set; }
  [XmlAttribute("description")]
  public string Description { get; set; } = string.Empty;
  [XmlElement("pinData")]
  public PinData PinData { get; set; } = new PinData();
}

/// <summary>
/// The pin and LMInput children are collected into separate lists in document order. Length is read
/// and written as given and is never derived from either list's count, so the caller keeps them
/// consistent.
/// </summary>
[XmlRoot("pins")]
public class Pins {
  [XmlAttribute("length")]
  public int Length { get; set; }
  [XmlElement("pin")]
  public List<Pin> Pin { get; set; } = new List<Pin>();
  [XmlElement("LMInput")]
  public List<LMInput> LMInput { get; set; } = new List<LMInput>();
}

[XmlRoot("inputs")]
public class Inputs {
  [XmlElement("pins")]
  public Pins Pins { get; set; } = new Pins();
}

/// <summary>
/// Timeout is a double parsed in XML number syntax, with a dot as the decimal separator regardless
/// of culture. Inverted accepts true, false, 1 or 0.
/// </summary>
[XmlRoot("timing")]
public class Timing {
  [XmlAttribute("type")]
  public string Type { get; set; } = string.Empty;
  [XmlAttribute("inverted")]
  public bool Inverted { get; set; }
  [XmlAttribute("timeout")]
  public double Timeout { get; set; }
}

[XmlRoot("timings")]
public class Timings {
  [XmlAttribute("length")]
  public int Length { get; set; }
  [XmlElement("timing")]
  public List<Timing> Timing { get; set; } = new List<Timing>();
}

/// <summary>
/// Because all three children start non-null, serializing a new Outputs still writes pins, logicals
/// and timings elements, with empty lists and zero lengths.
/// </summary>
[XmlRoot("outputs")]
public class Outputs {
  [XmlElement("pins")]
  public Pins Pins { get; set; } = new Pins();

  [XmlElement("logicals")]
  public Logicals Logicals { get; set; } = new Logicals();

  [XmlElement("timings")]
  public Timings Timings { get; set; } = new Timings();
}

/// <summary>
/// Data is kept as raw text and HexMode is only a stored flag; nothing here converts Data.
/// </summary>
[XmlRoot("homePinData")]
public class HomePinData {
  [XmlAttribute("hexMode")]
  public bool HexMode { get; set; }
  [XmlAttribute("description")]
  public string Description { get; set; } = string.Empty;
  [XmlAttribute("data")]
  public string Data { get; set; } = string.Empty;
}

/// <summary>
/// PrepositionsPrealarm, PrepositionsAlarm1 and PrepositionsAlarm2 differ only in element name, so
/// a change to one must be repeated in the other two.
/// </summary>
[XmlRoot("prepositionsPrealarm")]
public class PrepositionsPrealarm {
  [XmlAttribute("length")]
  public int Length { get; set; }
  [XmlElement("pin")]
  public List<Pin> Pin { get; set; } = new List<Pin>();
}

[XmlRoot("prepositionsAlarm1")]
public class PrepositionsAlarm1 {
  [XmlAttribute("length")]
  public int Length { get; set; }
  [XmlElement("pin")]
  public List<Pin> Pin { get; set; } = new List<Pin>();
}

[XmlRoot("prepositionsAlarm2")]
public class PrepositionsAlarm2 {
  [XmlAttribute("length")]
  public int Length { get; set; }
  [XmlElement("pin")]
  public List<Pin> Pin { get; set; } = new List<Pin>();
}

[XmlRoot("cameras")]
public class Cameras {
  [XmlElement("devices")]
  public Devices Devices { get; set; } = new Devices();

  [XmlElement("prepositionsPrealarm")]
  public PrepositionsPrealarm PrepositionsPrealarm { get; set; } = new PrepositionsPrealarm();
  [XmlElement("prepositionsAlarm1")]
  public PrepositionsAlarm1 PrepositionsAlarm1 { get; set; } = new PrepositionsAlarm1();
  [XmlElement("prepositionsAlarm2")]
  public PrepositionsAlarm2 PrepositionsAlarm2 { get; set; } = new PrepositionsAlarm2();
}

/// <summary>
/// One integer per interface attribute; an absent attribute stays 0, and a non-integer value makes
/// deserialization fail.
/// </summary>
[XmlRoot("speed")]
public class Speed {
  [XmlAttribute("lm1")]
  public int Lm1 { get; set; }
  [XmlAttribute("lm2")]
  public int Lm2 { get; set; }
  [XmlAttribute("modbus_rtu")]
  public int ModbusRtu { get; set; }
  [XmlAttribute("pelco_d")]
  public int PelcoD { get; set; }
  [XmlAttribute("pelco_p")]
  public int PelcoP { get; set; }
  [XmlAttribute("osrd")]
  public int Osrd { get; set; }
  [XmlAttribute("service")]
  public int Service { get; set; }
}

/// <summary>
/// Unlike Speed, this set has modbus_tcp and eval entries but no pelco or osrd ones.
/// </summary>
[XmlRoot("pollInterval")]
public class PollInterval {
  [XmlAttribute("lm1")]
  public int Lm1 { get; set; }
  [XmlAttribute("lm2")]
  public int Lm2 { get; set; }
  [XmlAttribute("modbus_rtu")]
  public int ModbusRtu { get; set; }
  [XmlAttribute("modbus_tcp")]
  public int ModbusTcp { get; set; }
  [XmlAttribute("eval")]
  public int Eval { get; set; }
}

/// <summary>
/// Integer per-interface timeouts, unlike the double Timing.Timeout.
/// </summary>
[XmlRoot("timeout")]
public class Timeout {
  [XmlAttribute("lm1")]
  public int Lm1 { get; set; }
  [XmlAttribute("lm2")]
  public int Lm2 { get; set; }
  [XmlAttribute("modbus_rtu")]
  public int ModbusRtu { get; set; }
  [XmlAttribute("modbus_tcp")]
  public int ModbusTcp { get; set; }
}

[XmlRoot("interfaces")]
public class Interfaces {
  [XmlElement("speed")]
  public Speed Speed { get; set; } = new Speed();

  [XmlElement("pollInterval")]
  public PollInterval PollInterval { get; set; } = new PollInterval();

  [XmlElement("timeout")]
  public Timeout Timeout { get; set; } = new Timeout();
}

/// <summary>
/// Each int child's text is parsed as an integer and appended in order.
/// </summary>
[XmlRoot("globalValues")]
public class GlobalValues {
  [XmlAttribute("length")]
  public int Length { get; set; }
  [XmlElement("int")]
  public List<int> Int { get; set; } = new List<int>();
}

/// <summary>
/// Int and short children both land in int lists. TextOutput holds a Values of its own, so the
/// structure can nest; building a default stops because the TextOutput list starts empty.
/// </summary>
[XmlRoot("values")]
public class Values {
  [XmlAttribute("length")]
  public int Length { get; set; }
  [XmlElement("int")]
  public List<int> Int { get; set; } = new List<int>();
  [XmlElement("short")]
  public List<int> Short { get; set; } = new List<int>();
  [XmlElement("textOutput")]
  public List<TextOutput> TextOutput { get; set; } = new List<TextOutput>();
}

/// <summary>
/// The element and class names LMConfig and lmConfig differ only in letter case, and XML names are
/// case-sensitive.
/// </summary>
[XmlRoot("LMConfig")]
public class LMConfig {
  [XmlElement("globalValues")]
  public GlobalValues GlobalValues { get; set; } = new GlobalValues();
  [XmlElement("values")]
  public Values Values { get; set; } = new Values();
  /// <summary>
  /// Read from element text, not an attribute.
  /// </summary>
  [XmlElement("protocol")]
  public string Protocol { get; set; } = string.Empty;
}

[XmlRoot("lmConfig")]
public class LmConfig {
  [XmlAttribute("length")]
  public int Length { get; set; }
  [XmlElement("LMConfig")]
  public List<LMConfig> LMConfig { get; set; } = new List<LMConfig>();
}

[XmlRoot("status")]
public class Status {
  [XmlElement("values")]
  public Values Values { get; set; } = new Values();
}

/// <summary>
/// Four integer attributes; any absent one stays 0.
/// </summary>
[XmlRoot("DSConfig")]
public class DSConfig {
  [XmlAttribute("sn")]
  public int Sn { get; set; }
  [XmlAttribute("address")]
  public int Address { get; set; }
  [XmlAttribute("option1")]
  public int Option1 { get; set; }
  [XmlAttribute("option2")]
  public int Option2 { get; set; }
}

[XmlRoot("ds")]
public class Ds {
  [XmlAttribute("length")]
  public int Length { get; set; }
  [XmlElement("DSConfig")]
  public List<DSConfig> DSConfig { get; set; } = new List<DSConfig>();
}

/// <summary>
/// LMDSConfig and LmDsConfig mirror the LMConfig and LmConfig pair: an outer list with a length,
/// holding per-entry ds blocks.
/// </summary>
[XmlRoot("LMDSConfig")]
public class LMDSConfig {
  [XmlElement("ds")]
  public Ds Ds { get; set; } = new Ds();
}

[XmlRoot("lmDsConfig")]
public class LmDsConfig {
  [XmlAttribute("length")]
  public int Length { get; set; }
  [XmlElement("LMDSConfig")]
  public List<LMDSConfig> LMDSConfig { get; set; } = new List<LMDSConfig>();
}

[XmlRoot("textOutput")]
public class TextOutput {
  [XmlAttribute("hexMode")]
  public bool HexMode { get; set; }
  [XmlAttribute("description")]
  public string Description { get; set; } = string.Empty;
  [XmlAttribute("data")]
  public string Data { get; set; } = string.Empty;
  [XmlElement("values")]
  public Values Values { get; set; } = new Values();
}

/// <summary>
/// Here Pin is an integer attribute, not a Pin object.
/// </summary>
[XmlRoot("LMInput")]
public class LMInput {
  [XmlAttribute("address")]
  public int Address { get; set; }
  [XmlAttribute("pin")]
  public int Pin { get; set; }
  [XmlAttribute("description")]
  public string Description { get; set; } = string.Empty;
}

[XmlRoot("lmInputs")]
public class LmInputs {
  [XmlElement("pins")]
  public Pins Pins { get; set; } = new Pins();
}



/// <summary>
/// Mask is kept as a plain string with no parsing.
/// </summary>
[XmlRoot("logical2")]
public class Logical2 {
  [XmlAttribute("mask")]
  public string Mask { get; set; } = string.Empty;
}

[XmlRoot("logicals2")]
public class Logicals2 {
  [XmlAttribute("length")]
  public int Length { get; set; }
  [XmlElement("logical2")]
  public List<Logical2> Logical2 { get; set; } = new List<Logical2>();
}

/// <summary>
/// Same shape as Logicals2; only the root element name differs.
/// </summary>
[XmlRoot("outputLogicals2")]
public class OutputLogicals2 {
  [XmlAttribute("length")]
  public int Length { get; set; }
  [XmlElement("logical2")]
  public List<Logical2> Logical2 { get; set; } = new List<Logical2>();
}
