/*
 * XML model of the reply flag for a control command request.
 */
using System.Xml.Serialization;

namespace dralaria.driver.elsys.module.api.models;

public class ControlCmdsResp
{
    [XmlElement]
    public bool Result;
}
