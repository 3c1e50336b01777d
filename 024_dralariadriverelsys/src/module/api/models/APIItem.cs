/*
 * Describes an API-side model by id, name, address and InternalType; only InternalType lacks
 * XmlIgnore.
 */
using System.Xml.Serialization;

namespace dralaria.driver.elsys.module.api.models;

interface APIItem
{
    [XmlIgnore]
    int APIID
    {
        get;
    }
    
    [XmlIgnore]
    string APIName
    {
        get;
    }
    
    [XmlIgnore]
    int APIAddr
    {
        get;
    }
    
    string InternalType
    {
        get;
    }
}
