/*
 * XML model of how many control commands are active and the status of each one by ID.
 */
using System.Xml.Serialization;

namespace dralaria.driver.elsys.module.api.models;

public class ControlCmdsResult
{
    [XmlElement]
    public int ActiveCmdsCount;
    [XmlArrayItem("ControlCmd")]
    public List<ControlCmd> ControlCmds = [];

    public class ControlCmd
    {
        [XmlElement]
        public int ID;
        [XmlElement]
        public int Status;
    }
}
