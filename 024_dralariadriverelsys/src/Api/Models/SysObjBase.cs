using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

public abstract class SysObjBase : APIItem
{
    /// <summary>
    /// Objects ID. It can be card ID, time block ID etc.
    /// </summary>
    [XmlElement]
    public int ID;

    /// <summary>
    /// APIID and APIName are read-only views over the serialized ID and Name.
    /// </summary>
    public int APIID => ID;

    public string APIName => Name;

    /// <summary>
    /// Optional name of the object.
    /// </summary>
    [XmlElement]
    public string Name = "";

    /// <summary>
    /// Example output: "Door (5:12)" for Name "Door", ID 5, APIAddr 12.
    /// </summary>
    public override string ToString() => $"{Name} ({ID}:{APIAddr})";

    public abstract int APIAddr { get; }

    public abstract string InternalType { get; }
}
