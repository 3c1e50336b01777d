/*
 * XML model of the progress of submitted changes: queue usage and counts, command positions,
 * expected finish time, status of each change, and the lines or networks that reported errors.
 */
using System.Xml.Serialization;

namespace dralaria.driver.elsys.module.api.models;

public class ChangeResults
{
    [XmlElement]
    public int ChangesMemUsage;
    [XmlElement]
    public int ChangesCount;
    [XmlElement]
    public int MaxChangesCount;
    [XmlElement]
    public int SumCmdPos;
    [XmlElement]
    public int SumCmdCount;
    [XmlElement]
    public int ExpectedFinishTime;
    [XmlArrayItem("Change")]
    public List<ChangeResult> Changes = [];
    [XmlArrayItem("ErrLine")]
    public List<ErrLine> ErrLines = [];
    /// <summary>
    /// hexBinary makes the serializer read this element as hex text into raw bytes. An absent
    /// element leaves the empty array.
    /// </summary>
    [XmlElement(DataType = "hexBinary")]
    public byte[] ErrMBNets = [];

    public class ChangeResult
    {
        [XmlElement]
        public int ID;
        [XmlElement]
        public CmdStatuses Status;
        [XmlElement]
        public int CmdPos;
        [XmlElement]
        public int CmdCount;
    }

    public class ErrLine
    {
        [XmlElement]
        public int LineID;
        [XmlElement(DataType = "hexBinary")]
        public byte[] ErrDevices = [];
    }
}
