/*
 * XML model of a reply carrying a success flag and the APB configuration GUID.
 */
using System.Xml.Serialization;

namespace dralaria.driver.elsys.module.api.models;

public class GetAPBGUIDResp
{
    [XmlElement]
    public bool Result;
    [XmlElement]
    public Guid APBConfigGUID;
}
