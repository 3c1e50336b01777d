/*
 * XML model of the reply to a changes request: success flag, error code and busy state. It also
 * holds accepted changes with their command counts and rejected change IDs, both serialized as
 * Change items.
 */
using System.Xml.Serialization;

namespace dralaria.driver.elsys.module.api.models;

public sealed class ChangeResponse
{
    [XmlElement]
    public bool Result;
    [XmlElement]
    public int ErrCode;
    [XmlElement]
    public bool Busy;
    [XmlArrayItem("Change")]
    public List<AppendChange> AppendChanges = [];
    [XmlArrayItem("Change")]
    public List<ResponseChange> RejectedChanges = [];

    public class ResponseChange
    {
        [XmlElement]
        public int ID;
    }

    public sealed class AppendChange : ResponseChange
    {
        [XmlElement]
        public int CmdCount;
    }
}
