/*
 * Maps the XML that the device exchanges over the wire. Alarm is the incoming message, carrying
 * state, level, timing, sigma window data, the current service modes and the summed counts. KRP is
 * the outgoing message, holding the server id and an optional mode command.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Dorreza.run.Protocol
{
    /// <summary>
    /// MessageChannel frames each Alarm on the wire by BEGIN_TAG and END_TAG lines, so these lines
    /// must match the element name exactly.
    /// </summary>
    [XmlRoot("Alarm")]
    public class Alarm
    {
        /// <summary>
        /// The receiver compares whole lines against these strings, so each tag must stand alone on
        /// its own line.
        /// </summary>
        internal const string BEGIN_TAG = "<Alarm>";
        internal const string END_TAG = "</Alarm>";

        [XmlElement("ID")]
        public string Id { get; set; }

        [XmlElement("Device", Form = XmlSchemaForm.Unqualified)]
        public string Device { get; set; }

        [XmlElement("State")]
        public string State { get; set; }

        [XmlElement("Alarm_level")]
        public int Level { get; set; }

        [XmlElement("DetNumber")]
        public int DetNumber { get; set; }

        /// <summary>
        /// Time values stay strings and are passed through as text, for example AlarmMax in the
        /// alarm-finished text.
        /// </summary>
        [XmlElement("Time")]
        public TimeInfo Time { get; set; }

        [XmlElement("Win")]
        public WinInfo Win { get; set; }

        [XmlElement("Service")]
        public Command Service { get; set; }

        [XmlElement("SummCounts")] 
        public string SummCounts { get; set; }
    }

    public class TimeInfo
    {
        [XmlElement("Alarm1")]
        public string Level1 { get; set; }

        [XmlElement("Alarm2")]
        public string Level2 { get; set; }

        [XmlElement("Alarm3")]
        public string Level3 { get; set; }

        [XmlElement("AlarmEnd")]
        public string End { get; set; }

        [XmlElement("AlarmMax")]
        public string Max { get; set; }
    }

    public class WinInfo
    {
        /// <summary>
        /// Kept as text. An empty value leaves the max-value row out of the display.
        /// </summary>
        [XmlElement("SigmaDMax")]
        public string DeltaMax { get; set; }

        [XmlElement("Name")]
        public string Name { get; set; }

        [XmlElement("Sigma")]
        public double Value { get; set; }
    }

    public class Command
    {
        /// <summary>
        /// XmlSerializer calls the ShouldSerialize methods, so a null mode leaves out its element
        /// instead of writing an empty one.
        /// </summary>
        [XmlElement("TestK")]
        public int? TestK { get; set; }
        public bool ShouldSerializeTestK() => this.TestK is not null;
        
        [XmlElement("Sound")]
        public int? Sound { get; set; }
        public bool ShouldSerializeSound() => this.Sound is not null;

        [XmlElement("Blink")]
        public int? Blink { get; set; }
        public bool ShouldSerializeBlink() => this.Blink is not null;

        /// <summary>
        /// Each factory sets exactly one mode, so a command sent with it carries a single element.
        /// </summary>
        internal static Command Create(TestKMode mode) => new() { TestK = (int)mode };
        internal static Command Create(SoundMode mode) => new() { Sound = (int)mode };
        internal static Command Create(BlinkMode mode) => new() { Blink = (int)mode };
    }

    /// <summary>
    /// Sent with Command left null as the periodic heartbeat, and with a Command set to change a
    /// mode.
    /// </summary>
    [XmlRoot("KRP")]
    public class KRP
    {
        [XmlElement("ID")]
        public string Id { get; set; }

        [XmlElement("Command")]
        public Command Command { get; set; }
    }
}
