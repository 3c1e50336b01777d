/*
 * XML serializer model for an "acrc" document. Its blackbox root carries any of four parts: a list
 * of alarms, details of one alarm, a list of devices, or an error element. The alarms list and the
 * detail's profile counts and cameras repeat. Timestamps travel as string attributes and are
 * parsed into DateTime properties marked XmlIgnore. They are written back in a fixed pattern with
 * milliseconds and no zone offset, so an offset present on input does not survive a round trip.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace dralaria.driver.telnemex.module.models
{
    [XmlRoot(ElementName = "acrc")]
    public class Acrc
    {
        [XmlElement(ElementName = "blackbox")]
        public Blackbox Blackbox { get; set; }
    }

    [XmlRoot(ElementName = "blackbox")]
    public class Blackbox
    {
        [XmlElement(ElementName = "alarms")]
        public Alarms Alarms { get; set; }

        [XmlElement(ElementName = "alarminfo")]
        public Alarminfo Alarminfo { get; set; }

        [XmlElement(ElementName = "devices")]
        public Devices Devices { get; set; }

        [XmlElement(ElementName = "error")]
        public Error Error { get; set; }

        /// <summary>
        /// Version attribute kept as raw text, not parsed.
        /// </summary>
        [XmlAttribute(AttributeName = "version")]
        public string Version { get; set; }
    }

    [XmlRoot(ElementName = "alarms")]
    public class Alarms
    {
        [XmlElement(ElementName = "alarm")]
        public List<Alarm> Alarm { get; set; }
    }

    [XmlRoot(ElementName = "alarm")]
    public class Alarm
    {
        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Excluded from XML; TimeString below reads and writes the attribute in its place.
        /// </summary>
        [XmlIgnore]
        public DateTime Time { get; set; }
        [XmlAttribute(AttributeName = "time")]
        public string TimeString
        {
            get => Time.ToString("yyyy-MM-ddTHH:mm:ss.fff");
            // The parsed clock reading is kept but always marked Local: text with an offset is
            // first converted to local time by Parse, and text without one keeps its reading, now
            // labelled Local.
            set => Time = new DateTime(DateTime.Parse(value).Ticks, DateTimeKind.Local);
        }

        [XmlAttribute(AttributeName = "devicename")]
        public string Devicename { get; set; }

        [XmlAttribute(AttributeName = "deviceid")]
        public string DeviceId { get; set; }
    }

    [XmlRoot(ElementName = "alarminfo")]
    public class Alarminfo
    {
        [XmlElement(ElementName = "profile")]
        public Profile Profile { get; set; }

        [XmlElement(ElementName = "videoinfo")]
        public Videoinfo Videoinfo { get; set; }

        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Integer attribute: text that is not an integer makes deserialization fail.
        /// </summary>
        [XmlAttribute(AttributeName = "level")]
        public int Level { get; set; }

        [XmlAttribute(AttributeName = "type")]
        public string Type { get; set; }
    }

    [XmlRoot(ElementName = "profile")]
    public class Profile
    {
        [XmlElement(ElementName = "count")]
        public List<Count> Count { get; set; }
    }

    [XmlRoot(ElementName = "count")]
    public class Count
    {
        [XmlIgnore]
        public DateTime Time { get; set; }
        [XmlAttribute(AttributeName = "time")]
        public string TimeString
        {
            get => Time.ToString("yyyy-MM-ddTHH:mm:ss.fff");
            // Unlike Alarm, the kind is left as Parse returns it: Unspecified without an offset,
            // Local with one.
            set => Time = DateTime.Parse(value);
        }

        /// <summary>
        /// One sample in the profile, giving gamma and neutron readings at its time.
        /// </summary>
        [XmlAttribute(AttributeName = "gamma")]
        public int Gamma { get; set; }

        [XmlAttribute(AttributeName = "neutron")]
        public int Neutron { get; set; }
    }

    [XmlRoot(ElementName = "videoinfo")]
    public class Videoinfo
    {
        [XmlElement(ElementName = "camera")]
        public List<Camera> Camera { get; set; }
    }

    [XmlRoot(ElementName = "camera")]
    public class Camera
    {
        /// <summary>
        /// Camera id with a frame count, listed under the alarm's video details.
        /// </summary>
        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }

        [XmlAttribute(AttributeName = "frames")]
        public int Frames { get; set; }
    }

    [XmlRoot(ElementName = "devices")]
    public class Devices
    {
        [XmlElement(ElementName = "device")]
        public List<Device> Device { get; set; }
    }

    [XmlRoot(ElementName = "device")]
    public class Device
    {
        [XmlElement(ElementName = "name")]
        public string Name { get; set; }

        [XmlElement(ElementName = "status")]
        public int Status { get; set; }

        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }

        [XmlAttribute(AttributeName = "type")]
        public string Type { get; set; }
        /// <summary>
        /// Integer elements such as status and error code stay 0 when absent from the XML.
        /// </summary>
        [XmlElement(ElementName = "errorcode")]
        public int Errorcode { get; set; }
        [XmlElement(ElementName = "errormessage")]
        public string Errormessage { get; set; }
    }

    /// <summary>
    /// Read by ServerException, which copies its code, source and message.
    /// </summary>
    [XmlRoot(ElementName = "error")]
    public class Error
    {
        [XmlAttribute(AttributeName = "source")]
        public string Source { get; set; }

        [XmlAttribute(AttributeName = "code")]
        public int Code { get; set; }

        [XmlAttribute(AttributeName = "message")]
        public string Message { get; set; }
    }
}
